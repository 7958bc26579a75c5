/*
 * The main camera's follow: it follows the Pivot-tagged target as SmoothFollowCS does, at the
 * distance and the height (FirstHeightVal) that are set for each vehicle.
 */
using UnityEngine;

public class SmoothFollowOld : SmoothFollowCS {

	public float FirstHeightVal {
		get { return height; }
		set { height = value; }
	}
}
