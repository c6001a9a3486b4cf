using UnityEngine;

public class CameraBackground : MonoBehaviour
{

    public Camera cam;


    //Change colors in editor
    public Color color1 = Color.red;
    public Color color2 = Color.blue;

    //Time Colors ping pong
    public float duration = 3f;

    // Start is called before the first frame update
    void Start() {
        cam = GetComponent<Camera>();

        cam.clearFlags = CameraClearFlags.SolidColor;
    }

    // Update is called once per frame
    void Update() {
        // Runs 0 to 1 and back again; with duration 3, at 4.5 s t is 0.5. duration must be above
        // zero.
        float t = Mathf.PingPong(Time.time, duration) / duration;
        cam.backgroundColor = Color.Lerp(color1, color2, t);
    }
}
