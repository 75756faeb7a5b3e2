// Stand-in for the third-party vehicle controller: speed in km/h rises while UIManager.race is not
// 0 (backwards for race -1), falls with UIManager.brake and slowly without throttle, and is capped
// by the gear that ShiftUp/ShiftDown move. It moves its object along its forward axis. No physics.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
    public float speed;
    int gear;

    public void ShiftUp() { if (gear < 6) gear++; }
    public void ShiftDown() { if (gear > 0) gear--; }

    void Update()
    {
        float topSpeed = 20 * (gear + 1);
        if (UIManager.race != 0)
            speed = Mathf.Clamp(speed + UIManager.race * 10 * Time.deltaTime, -topSpeed, topSpeed);
        float slowing = (UIManager.brake ? 40 : 2) * Time.deltaTime;
        if (UIManager.brake || UIManager.race == 0)
            speed = speed > 0 ? Mathf.Clamp(speed - slowing, 0, speed) : Mathf.Clamp(speed + slowing, speed, 0);
        transform.position += transform.TransformDirection(Vector3.forward) * (speed / 3.6f * Time.deltaTime);
    }
}
