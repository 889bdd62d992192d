/*
 * Copies a blocker object's world position into this renderer's shared material before each
 * render, in both edit and play mode.
 */
using UnityEngine;

[RequireComponent(typeof(GameObject))]
[ExecuteInEditMode]
public class WaveDynamicBlocker : MonoBehaviour {
	public GameObject BlockingObject;
	private Transform BlockingObjectTrans;
	private Material mat;

	void Start() {
		BlockingObjectTrans = BlockingObject.transform;

		if(mat == null) {
			// The material is shared, so every renderer using it sees the same blocker position.
			mat = GetComponent<Renderer>().sharedMaterial;
		}
	}

	void OnWillRenderObject() {
		mat.SetVector("_WorldBlockerPosition", BlockingObjectTrans.position);
	}
}
