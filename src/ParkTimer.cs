using UnityEngine;

public class ParkTimer : MonoBehaviour {
	public float parkTime = 3f;
	private float timeLeft;

	/// <summary>
	/// ParkSpot calls this every physics step, so a running countdown goes on.
	/// </summary>
	public void StartTimer() {
		if (timeLeft <= 0)
			timeLeft = parkTime;
	}

	void Update() {
		if (timeLeft > 0 && (timeLeft -= Time.deltaTime) <= 0)
			GameManager.instance.GameOver(GameManager.GameOverType.Parked);
	}

	public void WrongParking() {
		timeLeft = 0;
	}

	// Hiding the timer stops it, so a broken parking starts over.
	void OnDisable() {
		WrongParking();
	}
}
