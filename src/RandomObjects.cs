/*
 * Disables every object in allObjects at Start, then enables one chosen at random, so one object
 * shows per load.
 */
using UnityEngine;

public class RandomObjects : MonoBehaviour {
	public GameObject[] allObjects;
	private int randomNum;
	// Use this for initialization
	void Start () {
		ActiveteObjects ();

	}
	void ActiveteObjects()
	{
		for(int i =0; i< allObjects.Length;i++)
		{
			allObjects [i].SetActive (false);
		}
		// The integer Random.Range excludes its max, so with 4 objects the index is 0 to 3.
		randomNum=Random.Range(0,allObjects.Length);
		print ("random car is "+randomNum);
		allObjects [randomNum].SetActive (true);
	}
}
