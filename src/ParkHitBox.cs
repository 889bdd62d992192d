using UnityEngine;

public class ParkHitBox : MonoBehaviour {
	/// <summary>
	/// True while a collider tagged Car or Trailer is inside.
	/// </summary>
	public bool isTriggerd;
	private int inside;

	void OnTriggerEnter(Collider other) {
		if (other.CompareTag("Car") || other.CompareTag("Trailer"))
			isTriggerd = ++inside > 0;
	}

	void OnTriggerExit(Collider other) {
		if (other.CompareTag("Car") || other.CompareTag("Trailer"))
			isTriggerd = --inside > 0;
	}
}
