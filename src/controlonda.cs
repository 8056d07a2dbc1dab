using UnityEngine;
using UnityEngine.UI;

public class controlonda : MonoBehaviour
{
    public Slider sliderobject;
    public float slidervalue;
    public float speed;
    private float angle;
    private Vector3 temp;
    private float todegrees = 0.03141593f;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        slidervalue = sliderobject.value;
        temp = this.transform.position;
        // Amplitude is |slider| + 0.25, so the wave never goes flat even at slider 0; e.g. slider
        // 0.75 swings y between -1 and 1.
        temp.y = (Mathf.Abs(slidervalue) + 0.25f) * Mathf.Sin(angle);
        // angle grows by speed radians per second, so speed 2 gives one full cycle about every
        // 3.14 s.
        angle += speed * Time.deltaTime;
        this.transform.position = new Vector3(transform.position.x, temp.y, transform.position.z);
    }
}
