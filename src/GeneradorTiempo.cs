using UnityEngine;

public class GeneradorTiempo : MonoBehaviour {
	public GameObject[] figura;
	public float tiempo;

	// Use this for initialization
	void Start () {
		Generador ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Generador (){
		Instantiate (figura [Random.Range (0, figura.Length)], new Vector3 (Random.Range (-2f, 2f), transform.position.y , 1), Quaternion.identity);

		// The interval shrinks by 0.016 per spawn until it falls below 1. A start of 2 takes 63
		// spawns to reach 0.992.
		if (tiempo >= 1.0f) {
						tiempo = tiempo - 0.016f;
				}
		Invoke ("Generador", tiempo);
	}
}
