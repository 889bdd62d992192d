/*
 * Publishes itself as instance at Awake and shows or hides the spot finder, camera help and gear
 * arrows.
 */
using UnityEngine;

public class GameHud : MonoBehaviour {
	public static GameHud instance;
	public ParkTimer parkTimer;
	public GameObject spotfinder, cameraHelp;
	public GameObject[] gearShiftArrows;

	void Awake() {
		instance = this;
	}

	public void SetSpotfinder(bool show) {
		spotfinder.SetActive(show);
	}

	public void ToggleCameraHelp(bool show) {
		cameraHelp.SetActive(show);
	}

	public void SetGearShiftArrow(int gear) {
		// Only the arrow whose index equals gear is shown, so -1 or any out-of-range gear hides
		// them all.
		for (int i = 0; i < gearShiftArrows.Length; i++)
			gearShiftArrows[i].SetActive(i == gear);
	}

	public void DisableGearShiftArrow() {
		SetGearShiftArrow(-1);
	}
}
