/*
 * Moves its object forward along its own z axis by mf_speed units a second while StartCar has been
 * called without a later StopCar; GameManager starts it when level data is set and stops it on a
 * win or fail. The first enabled instance is kept in staticscript.
 */
using UnityEngine;

/// <summary>
/// The player's car: it drives forward while started.
/// </summary>
public class PlayerManager : MonoBehaviour
{
	public static PlayerManager staticscript;

	public float mf_speed;

	private bool mb_carMoving;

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

	void Update ()
	{
		if (mb_carMoving)
		{
			transform.Translate (Vector3.forward * mf_speed * Time.deltaTime);
		}
	}

	public void StartCar ()
	{
		mb_carMoving = true;
	}

	public void StopCar ()
	{
		mb_carMoving = false;
	}
}
