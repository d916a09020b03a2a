using UnityEngine;

/// <summary>
/// Slides its UI object to a local position.
/// </summary>
public class SlideUI : MonoBehaviour
{
	public void SetSlideValue (float _speed, float _time, Vector3 _position)
	{
		iTween.MoveTo (gameObject, iTween.Hash ("position", _position, "islocal", true, "time", _time / _speed, "easetype", iTween.EaseType.easeOutBack));
	}
}
