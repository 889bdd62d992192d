// Stand-in for the UI, event and scene parts of Unity that the scripts call.
namespace UnityEngine.UI {
	public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.EventSystems {
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
	public class PointerEventData { }
}

namespace UnityEngine.SceneManagement {
	public record struct Scene(string name);
	public static class SceneManager {
		static Scene active;
		public static void LoadScene(string sceneName) => active = new(sceneName);
		public static Scene GetActiveScene() => active;
	}
}
