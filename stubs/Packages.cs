// Stand-ins for outside packages that no registry serves: the debug-drawing add-on,
// the vehicle input controller, the video ad service (a video counts as watched at once) and two
// namespaces named only in usings.
using System;
using UnityEngine;
using N = System.Numerics;

public static class DebugExtension {
	public static void DrawArrow(Vector3 position, Vector3 direction, Color color) {
		Vector3 tip = position + direction, back = tip + direction * -0.25f;
		Vector3 side = N.Vector3.Cross(direction, N.Vector3.UnitY) * 0.25f;
		Debug.DrawLine(position, tip, color);
		Debug.DrawLine(tip, back + side, color);
		Debug.DrawLine(tip, back + side * -1, color);
	}

	// Corner i lies on the + side of x, y, z where bit 1, 2, 4 of i is set.
	public static void DebugLocalCube(Matrix4x4 space, Vector3 size, Color color) {
		Vector3 Corner(int i) => space.MultiplyPoint3x4(new N.Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2 & 1) - 0.5f) * size);
		for (int i = 0; i < 8; i++)
			for (int bit = 1; bit < 8; bit <<= 1)
				if ((i & bit) == 0) Debug.DrawLine(Corner(i), Corner(i | bit), color);
	}
}

public class AxisCarController : MonoBehaviour {
	public int inputGear;
}

namespace WelbeVel {
	public class VideoAdHandler : MonoBehaviour {
		public void ShowAdvertisement(Action onWatched) => onWatched();
	}
}

namespace DG.Tweening { }
namespace CnControls { }
