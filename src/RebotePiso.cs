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

		// fx keeps its previous value when z is exactly 0. With z = 0.2, fx = -6.
		if (piso.transform.localRotation.z > 0) {
			if( piso.transform.localRotation.z < 1.5707964f){
				fx = -1 * piso.transform.localRotation.z * 30;
				}
				}

				if (piso.transform.localRotation.z > -3) {
			if( piso.transform.localRotation.z < 0){
				fx = -1 * piso.transform.localRotation.z * 30;
				}
				}

		// Assumes the entering collider has both an Animator and a Rigidbody2D.
		other.GetComponent<Rigidbody2D> ().velocity = new Vector3 (fx, 5, 0);
			}
}
