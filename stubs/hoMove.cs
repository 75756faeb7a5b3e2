// Stand-in for the waypoint mover of the traffic cars: empty; only `enabled` is used.
using UnityEngine;

public class hoMove : MonoBehaviour { }
