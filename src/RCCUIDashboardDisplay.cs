/*
 * Copies the values from the RCCDashboardInputs on the same object into three text labels every
 * frame, rounding each one to a whole number.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RCCDashboardInputs))]
public class RCCUIDashboardDisplay : MonoBehaviour {

	private RCCDashboardInputs inputs;
	public Text RPMLabel;
	public Text KMHLabel;
	public Text GearLabel;

	void Start () {
		inputs = GetComponent<RCCDashboardInputs>();
	}

	void Update () {
		RPMLabel.text = inputs.RPM.ToString("0");
		KMHLabel.text = inputs.KMH.ToString("0");
		// Gear counts from zero, so gear 0 shows as 1 and gear 2 shows as 3. Any negative gear
		// shows R.
		GearLabel.text = inputs.Gear>=0 ? (inputs.Gear+1).ToString("0") : "R";
	}

}
