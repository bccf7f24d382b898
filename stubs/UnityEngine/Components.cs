// Stands in for the Unity engine: what the renderer, the sound and the camera hold. Nothing is drawn and no sound is played.
namespace UnityEngine {
	public class Material : Object {
	}

	public class Renderer : Component {
		public Material material;
	}

	public class GUIText : Component {
		public string text;
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying never turns false here, unlike Unity, where it does once the clip ends.
		/// </summary>
		public void Play () {
			isPlaying = true;
		}
	}

	// an orthographic camera that fills the screen
	public class Camera : Component {
		public float orthographicSize;
		public int pixelWidth { get { return Screen.currentResolution.width; } }
		public int pixelHeight { get { return Screen.currentResolution.height; } }

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			var unitsPerPixel = orthographicSize * 2 / pixelHeight;
			var p = transform.position;
			return new Vector3(p.x + (point.x - pixelWidth / 2f) * unitsPerPixel, p.y + (point.y - pixelHeight / 2f) * unitsPerPixel, p.z + point.z);
		}
	}
}
