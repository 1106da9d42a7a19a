/*
 * Spawns a random prefab from figuras, setting each axis of the spawn position either to a fixed
 * value or to a random value between its two bounds. With useUpdate set, Update spawns one object
 * every frame. Otherwise Start calls Generador once, and Generador keeps rescheduling itself,
 * waiting tiempo seconds or a random 0 to 1 seconds between spawns.
 */
using UnityEngine;

public class GeneradorGlobal : MonoBehaviour {
	public GameObject[] figuras;

	public bool useUpdate;
	public bool usePosx; 
	public float posx;
	public float maxx;
	public float minx;
	public bool usePosy; 
	public float posy;
	public float maxy;
	public float miny;
	public bool usePosz; 
	public float posz;
	public float maxz;
	public float minz;
	public bool useTiempo;
	public float tiempo;

	// Use this for initialization
	void Start () {

		// When useUpdate is false, this call starts the self-rescheduling chain, and Update spawns
		// nothing.
		if (!useUpdate) {
			Generador ();
		}
	
	}
	
	// Update is called once per frame
	void Update () {

			if (useUpdate) {
				Vector3 posicion = new Vector3 (0f, 0f, 0f);

				if (usePosx) {
					posicion.x = posx;
				} else {
					posicion.x = Random.Range (maxx, minx);
					}

				if( usePosy){
					posicion.y = posy;
				}else{ 
					posicion.y = Random.Range (maxy, miny);
					}

				if (usePosz) {
					posicion.z = posz;
				} else {
					posicion.z = Random.Range (maxz, minz);
					}

				Instantiate (figuras [Random.Range (0, figuras.Length)], posicion, Quaternion.identity);
				} 
		



	}

	void Generador (){
		Vector3 posicion = new Vector3 (0f, 0f, 0f);

		if (usePosx) {
			posicion.x = posx;
		} else {
			posicion.x = Random.Range (maxx, minx);
		}
		
		if( usePosy){
			posicion.y = posy;
		}else{ 
			posicion.y = Random.Range (maxy, miny);
		}
		
		if (usePosz) {
			posicion.z = posz;
		} else {
			posicion.z = Random.Range (maxz, minz);
		}
		
		Instantiate (figuras [Random.Range (0, figuras.Length)], posicion, Quaternion.identity);

		if (useTiempo) {

			// Invoke finds the method by its name string, so renaming Generador silently stops the
			// chain.
			Invoke ("Generador", tiempo);

				} else {

				Invoke ("Generador", Random.value);
					}
				
	}
}
