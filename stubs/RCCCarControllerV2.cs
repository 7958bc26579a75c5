/*
 * Stand-in for the car-controller asset's vehicle, which is not part of this project: it holds
 * the one member the scripts set, whether the vehicle is steered by the on-screen wheel.
 */
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool steeringWheelControl;
}
