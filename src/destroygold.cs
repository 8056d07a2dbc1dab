using UnityEngine;

public class destroygold : MonoBehaviour
{
    private world worldcontrol;
    public int puntos;


    // Start is called before the first frame update
    void Start()
    {
        GameObject controladorDeEscena = GameObject.FindGameObjectWithTag("controlescena");

        worldcontrol = controladorDeEscena.GetComponent<world>();
    }

    /// <summary>
    /// Destroys the gold and adds puntos to the score; needs an object tagged "controlescena" with
    /// world.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("contacto");
            Destroy(this.gameObject);
            worldcontrol.Addpoints(puntos);

        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
