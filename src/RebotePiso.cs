using UnityEngine;

public class RebotePiso : MonoBehaviour {
	public GameObject piso;
	private float fx;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter2D(Collider2D other) {
		other.GetComponent<Animator> ().SetBool ("piso", true);

		// The floor's tilt in radians; fx keeps its previous value when it is 0. Tilted by 0.2, fx = -6.
		float angulo = 2 * Mathf.Atan (piso.transform.localRotation.z / piso.transform.localRotation.w);
		if (angulo > 0) {
			if( angulo < 1.5707964f){
				fx = -1 * angulo * 30;
				}
				}

				if (angulo > -3) {
			if( angulo < 0){
				fx = -1 * angulo * 30;
				}
				}

		// Assumes the entering collider has both an Animator and a Rigidbody2D.
		other.GetComponent<Rigidbody2D> ().velocity = new Vector3 (fx, 5, 0);
			}
}
