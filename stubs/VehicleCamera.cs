// Stand-in for the third-party vehicle camera: a press of the camera button (UIManager.cameraPressed)
// moves Switch to the next of its four views; view 0 follows the target, view N sits at
// cameraSwitchView[N-1].
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    public Transform target;
    public Transform[] cameraSwitchView = new Transform[3];
    public int Switch;

    void Update()
    {
        if (UIManager.cameraPressed)
        {
            Switch = (Switch + 1) % 4;
            UIManager.cameraPressed = false;
        }
        var view = Switch == 0 ? target : cameraSwitchView[Switch - 1];
        if (view) transform.position = view.position;
    }
}
