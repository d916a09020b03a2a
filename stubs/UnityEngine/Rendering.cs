// Stand-in for Unity's rendering, physics and audio components: data only, nothing is drawn;
// what an AudioSource plays is written to the console.
namespace UnityEngine
{
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = new Color (1, 1, 1, 1);
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Material
	{
		public Vector2 mainTextureOffset;

		// The game only offsets its main texture.
		public void SetTextureOffset (string name, Vector2 offset) { mainTextureOffset = offset; }
	}

	public class RectTransform
	{
		public Vector2 pivot, anchoredPosition;
	}

	public class BoxCollider : Component
	{
		public bool enabled = true;
	}

	public struct RaycastHit
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;

		public void Play () { Debug.Log ("Sound " + name + " plays " + clip.name + (loop ? " (loop)" : "")); }
		public void PlayOneShot (AudioClip clip) { Debug.Log ("Sound " + name + " plays " + clip.name); }
	}
}
