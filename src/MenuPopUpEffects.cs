using UnityEngine;
using System.Collections;

/// <summary>
/// Pops the menu UI in and out by its scale.
/// </summary>
public class MenuPopUpEffects : MonoBehaviour
{
	public float mf_popTime = 0.5f;

	// The menu takes the given state once the pop is over.
	public IEnumerator OnEntryAnimation (e_MenuState _state, float _delay)
	{
		yield return new WaitForSeconds (_delay);

		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.one, "time", mf_popTime, "easetype", iTween.EaseType.easeOutBack));

		yield return new WaitForSeconds (mf_popTime);

		StaticVariables.enum_MenuState = _state;
	}

	public IEnumerator OnExitAnimation (float _delay)
	{
		yield return new WaitForSeconds (_delay);

		iTween.ScaleTo (gameObject, iTween.Hash ("scale", Vector3.zero, "time", mf_popTime, "easetype", iTween.EaseType.easeOutBack));
	}
}
