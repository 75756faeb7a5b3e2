using UnityEngine;

public class RotationScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Turns 1 degree per frame around Y, so speed depends on frame rate: 60 fps gives 60
        // degrees per second.
        gameObject.transform.Rotate(0, 1f, 0);
    }
}
