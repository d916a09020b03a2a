// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): data
// only, nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public float fillAmount = 1;
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
		public bool raycastTarget = true;
		public RectTransform rectTransform = new RectTransform ();

		// Takes the alpha at once.
		public void CrossFadeAlpha (float alpha, float duration, bool ignoreTimeScale) { color.a = alpha; }
	}

	public class Text : Component
	{
		public string text = "";
	}

	public class Button : Component
	{
		public bool interactable = true;

		public bool IsInteractable () { return interactable; }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown (PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp (PointerEventData eventData);
	}
}
