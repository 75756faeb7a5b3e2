using UnityEngine;


/// <summary>
/// Holds the green and yellow durations; nothing in this class reads or changes them.
/// </summary>
public class TSTrafficLightGroupManager : MonoBehaviour
{
	// The green light time
	public float greenLightTime = 25f;
	// The yellow light time
	public float yellowLightTime = 5f;
}
