/*
 * Holds the car's AxisCarController, reached through GameManager.currentCar.
 */
using UnityEngine;

public class Car : MonoBehaviour {
	public AxisCarController axisCarController;
}
