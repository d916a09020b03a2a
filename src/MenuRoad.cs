using UnityEngine;

public class MenuRoad : MonoBehaviour
{
	public GameObject road;
	public float speed;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Translate moves along the road's own axes, while the check below reads local z.
		road.transform.Translate (Vector3.left * speed * Time.deltaTime);
		// At z 114 the road snaps back, which loops the motion endlessly.
		if (road.transform.localPosition.z >= 114f) {
			road.transform.localPosition = new Vector3 (-15.0f, -28.0f, 72.0f);

		}
	}
}
