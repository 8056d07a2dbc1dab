using UnityEngine;

public class bombas : MonoBehaviour
{
    private world worldcontrol;
    public int puntosvida;


    // Start is called before the first frame update
    void Start()
    {
        GameObject controladorDeEscena = GameObject.FindGameObjectWithTag("controlescena");
        worldcontrol = controladorDeEscena.GetComponent<world>();
    }

    /// <summary>
    /// Destroys the bomb and subtracts puntosvida from world health; needs a scene object tagged
    /// "controlescena" carrying world.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            Debug.Log("contacto");
            Destroy(this.gameObject);
            // Runs after Destroy because Destroy only takes effect at the end of the frame.
            worldcontrol.quitavida(puntosvida);

        }
    }

    // Update is called once per frame
    void Update()
    {
    }
}
