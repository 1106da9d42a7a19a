using UnityEngine;

public class Rebote : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
			// Any left click anywhere relaunches this object. It needs a Rigidbody2D.
			if (Input.GetMouseButtonDown (0)) {
				gameObject.GetComponent<Rigidbody2D> ().velocity = new Vector3 (5, 10,0);
				}
	}
}
