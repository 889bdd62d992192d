/*
 * Hands out one shared component of type T, creating an object named after T on first use.
 */
using UnityEngine;

public static class Singleton<T> where T : Component {
	private static T _instance;

	public static T instance {
		get {
			if (_instance == null)
				_instance = new GameObject(typeof(T).Name).AddComponent<T>();
			return _instance;
		}
	}
}
