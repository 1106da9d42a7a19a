using UnityEngine;

public class Generar : MonoBehaviour {
	public GameObject[] figura;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	/// <summary>
	/// RitmoMusica calls this by name through SendMessage. x spreads ±2 around the local position,
	/// while y uses the world position.
	/// </summary>
	void GenerarObjetos (){
	Instantiate (figura [Random.Range (0, figura.Length)],new Vector3 (Random.Range (transform.localPosition.x-2, transform.localPosition.x+2), transform.position.y,0), Quaternion.identity);

	}

}
