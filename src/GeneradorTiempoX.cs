/*
 * Starts a coroutine in Start that, forever and every tiempo seconds, spawns numInstancias random
 * prefabs from figura at this object's x and z. Each spawn gets a random integer y from -1 to 5.
 */
using UnityEngine;
using System.Collections;

public class GeneradorTiempoX : MonoBehaviour {
	public GameObject[] figura;
	public float intervaloTiempo;
	public float tiempo;
	public float numInstancias;

	// Use this for initialization
	void Start () {
		StartCoroutine (GenerarCadaTiempo ());

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	IEnumerator GenerarCadaTiempo(){
		while (true) {
						yield return new WaitForSeconds (tiempo);
						Generador ();
				}
		
	}
	void Generador (){
		for (int i = 0; i < numInstancias; i++) {
			Instantiate (figura [Random.Range (0, figura.Length)], new Vector3 (transform.position.x,Random.Range(-1,6), transform.position.z), Quaternion.identity);
				}
			
	}
}
