using UnityEngine;

public class scrollbackground : MonoBehaviour
{

    public float speed;


    // Update is called once per frame
    void Update()
    {
        // Time.time stops advancing while timeScale is 0, so the scroll freezes on game over.
        Vector2 offset = new Vector2(Time.time * speed, 0);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
