/*
 * Stand-in for the tank asset's driven wheel, which is not part of this project: it holds the one
 * member the scripts set, whether the wheel brakes.
 */
using UnityEngine;

public class Drive_Wheel : MonoBehaviour
{
	public bool breakCHeck;
}
