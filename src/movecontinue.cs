using UnityEngine;

public class movecontinue : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Moves along its local right axis at a constant speed, with no acceleration.
        transform.Translate(Vector3.right * speed * Time.deltaTime);
    }
}
