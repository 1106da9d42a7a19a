using UnityEngine;

/// <summary>
/// Spawns one random prefab every frame at a random x between -2 and 2, at this object's height.
/// </summary>
public class Generador : MonoBehaviour {
	public GameObject[] figura;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
		Instantiate (figura [Random.Range (0, figura.Length)], new Vector3 (Random.Range (-2f, 2f), transform.position.y, 0), Quaternion.identity);
	}
}
