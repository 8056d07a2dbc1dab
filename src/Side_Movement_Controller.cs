using UnityEngine;


/// <summary>
/// Moves right at a speed that grows with time since Start; with desmult 40, speed rises by 1
/// unit/s every 40 seconds.
/// </summary>
public class Side_Movement_Controller : MonoBehaviour
{

    public float baseSpeed;
    public float ActualSpeed;
    public float tiempoTranscurrido;
    public float desmult = 40f;

    // Start is called before the first frame update
    void Start()
    {
        ActualSpeed = baseSpeed;
        tiempoTranscurrido = 0f;
       
    }

    // Update is called once per frame
    void Update()
    {
        this.transform.Translate(Vector3.right * ActualSpeed * Time.deltaTime);
        tiempoTranscurrido += Time.deltaTime;
        // Example: baseSpeed 5, 20 s elapsed, desmult 40 gives 5 + 0.5 = 5.5.
        ActualSpeed = baseSpeed + tiempoTranscurrido / desmult;
    }
}
