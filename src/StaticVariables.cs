/*
 * Holds game-wide flags and counters in static fields, which persist across scene loads and are
 * shared by other scripts.
 */
using UnityEngine;

public class StaticVariables
{
	public static bool isHorseMoving=false;
	public static bool ReamaingDistance=false;
	public static bool isTouch=false;
	public static bool isTouchScreen=false;
	public static bool game_Pause=false;
	public static bool ControlsChanged=false;
	public static bool soundsEnabled = true;
	public static bool ArrowToggle=false;
	public static bool isHorseAnimatingJumporRearUp=false;
	/// <summary>
	/// When true, SmoothFollowCS stops re-finding its target by the Pivot tag.
	/// </summary>
	public static bool PivotChange=false;
    public static int ColliderCounter = 0;
	public static bool CheckPointNow=false;
	
	public static int AlterAd=0;
	public static int DogId=1;
	public static int MaxLevels=10;
	public static int CarrotCount=0;
	public static int levelId=1;
	public static int CarId=1;//This value tells which car is selected
	public static int controllercounter=0;
	public static int LookAtIndex=0;
	public static string LevelsPrefs = "UnlockedLevels";
	public static string MoreAppsLink="MoreAppsLink",
	RateUsLink = "RateUsLink";
	public static bool ConditionChangedNeed=false;
	/// <summary>
	/// LOOKAT switches which target lookAt faces on level 10.
	/// </summary>
	public static bool LOOKAT=false;

	public static int Mode=0;
	/// <summary>
	/// Restores the per-run flags and counters to their defaults; levelId, CarId, Mode,
	/// soundsEnabled and the remaining fields keep their values.
	/// </summary>
	public static void reset()
	{
		AlterAd=0;
		CheckPointNow =false;
		ArrowToggle=false;
		isHorseMoving=false;
		isHorseAnimatingJumporRearUp=false;
		ControlsChanged=false;
		PivotChange=false;
		CarrotCount=0;
		LookAtIndex=0;
		controllercounter=0;	
		LOOKAT=false;
		ConditionChangedNeed=false;
	}


}
