using UnityEngine;

/// <summary>
/// Slides the menu's buttons off screen.
/// </summary>
public class MenuButtonSlideHandler : MonoBehaviour
{
	public static MenuButtonSlideHandler staticscript;

	[Header ("Menu Buttons")]
	public SlideUI[] script_menuButtons;
	// How far a button moves to leave the screen.
	public Vector3 mv_slideOut;

	void OnEnable ()
	{
		if (staticscript == null) 
		{
			staticscript = this;
		}
	}

	void OnDisable ()
	{
		if (staticscript != null) 
		{
			staticscript = null;
		}
	}

	// Each button takes its own time, in the order of script_menuButtons.
	public void OutMenuButton (float _time1, float _time2, float _time3, float _time4)
	{
		float[] t_times = { _time1, _time2, _time3, _time4 };
		for (int i = 0; i < script_menuButtons.Length; i++)
		{
			script_menuButtons [i].SetSlideValue (1, t_times [i], script_menuButtons [i].transform.localPosition + mv_slideOut);
		}
	}
}
