/*
 * Each physics step reads 1024 spectrum bins of channel 0 from the audio listener. When chosen
 * bins pass fixed thresholds, it sends GenerarObjetos by name to the matching spawners, such as
 * Generar, so the music drives spawning. Bins 0, 9 and 16 each trigger two spawners.
 */
using UnityEngine;

public class RitmoMusica : MonoBehaviour {
	/// <summary>
	/// Must hold at least seven objects, because indices 0 to 6 are used by position.
	/// </summary>
	public GameObject[] generadores;

	private float[] espectro;
	private bool ent;
	private float intervalo;
	private float inicio;

	// Use this for initialization
	void Start () 
	{
		ent = true;
		intervalo = 0.0005f;
		inicio = .1f;
	}
	void FixedUpdate () 
	{
		espectro = AudioListener.GetSpectrumData (1024, 0, FFTWindow.Hanning);

		if (espectro [5] > 0.17f) 
		{
			generadores [0].SendMessage ("GenerarObjetos");
		}	
		if (espectro [0] > 0.05f) 
		{
			generadores [1].SendMessage ("GenerarObjetos");
		}	
		if (espectro [9] > 0.1f) 
		{
			generadores [2].SendMessage ("GenerarObjetos");
		}	
		if (espectro [0] > 0.05f) 
		{
			generadores [3].SendMessage ("GenerarObjetos");
		}	
		if (espectro [9] > 0.1f) 
		{
			generadores [4].SendMessage ("GenerarObjetos");
		}
		if (espectro [16] > 0.06f) 
		{
			generadores [5].SendMessage ("GenerarObjetos");
		}
		if (espectro [16] > 0.06f) 
		{
			generadores [6].SendMessage ("GenerarObjetos");
		}		
	}
}
