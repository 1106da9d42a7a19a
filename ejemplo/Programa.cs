// The host's part: builds a scene with every script of src/, plays the 16-bit mono WAV file named on
// the command line, clicks once, drops the ball on the tilted floor once and prints what happened.
using System.IO;
using System.Linq;
using UnityEngine;
using static System.MemoryExtensions;

// Returns two new objects named with the prefix plus "Cubo" and "Esfera". Their constructor
// already adds them to Scene.objects, so they exist in the scene, but their names never end in
// "(Clone)" and the final listing skips them.
GameObject[] Figuras (string nombre) => new[] { new GameObject (nombre + "Cubo"), new GameObject (nombre + "Esfera") };

T Poner<T> (string nombre, float x, float y) where T : Component, new () {
	// The object initializer sets the position on the new object's existing transform before the
	// component is attached.
	return new GameObject (nombre) { transform = { position = new Vector3 (x, y, 0) } }.AddComponent<T> ();
}

Poner<Generador> ("Generador", 0, 5).figura = Figuras ("Generador");
GeneradorGlobal cadaCuadro = Poner<GeneradorGlobal> ("GeneradorGlobal", 0, 0);
cadaCuadro.figuras = Figuras ("Global");
cadaCuadro.useUpdate = cadaCuadro.usePosy = true;
cadaCuadro.posy = 6;
cadaCuadro.maxx = 3;
GeneradorGlobal conTiempo = Poner<GeneradorGlobal> ("GeneradorGlobalTiempo", 0, 0);
conTiempo.figuras = Figuras ("GlobalTiempo");
conTiempo.useTiempo = true;
conTiempo.tiempo = 0.25f;
conTiempo.maxz = 1;
GeneradorTiempo tiempo = Poner<GeneradorTiempo> ("GeneradorTiempo", 0, 4);
tiempo.figura = Figuras ("Tiempo");
tiempo.tiempo = 0.5f;
GeneradorTiempoX tiempoX = Poner<GeneradorTiempoX> ("GeneradorTiempoX", 3, 0);
tiempoX.figura = Figuras ("TiempoX");
tiempoX.tiempo = 0.5f;
tiempoX.numInstancias = 2.5f;
// Builds seven Generar objects at x = i - 3, from -3 to 3, all at y = 2, and hands their
// GameObjects to RitmoMusica.
Poner<RitmoMusica> ("RitmoMusica", 0, 0).generadores = Enumerable.Range (0, 7).Select (i => {
	Generar generar = Poner<Generar> ("Generar" + i, i - 3, 2);
	generar.figura = Figuras ("Generar" + i);
	return generar.gameObject;
}).ToArray ();
GameObject pelota = Poner<Rebote> ("Pelota", 0, 1).gameObject;
Rigidbody2D cuerpo = pelota.AddComponent<Rigidbody2D> ();
Animator animador = pelota.AddComponent<Animator> ();
Collider2D colisionador = pelota.AddComponent<Collider2D> ();
RebotePiso piso = Poner<RebotePiso> ("Piso", 0, -1);
piso.piso = piso.gameObject;
// Writes a rotation about z as a quaternion, with z = sin(θ/2) and w = cos(θ/2); 0.1 is the half
// angle, so the floor leans 0.2 rad.
piso.transform.localRotation = new Quaternion { z = System.MathF.Sin (0.1f), w = System.MathF.Cos (0.1f) };

byte[] wav = File.ReadAllBytes (args [0]);
// The 8 skips the "data" tag and its 4-byte size field. The rate is read at byte 24, where a
// canonical header keeps it.
int datos = wav.AsSpan ().IndexOf ("data"u8) + 8, frecuencia = System.BitConverter.ToInt32 (wav, 24);
// Each 16-bit sample takes two bytes, so an odd trailing byte is dropped.
float[] muestras = new float[(wav.Length - datos) / 2];
for (int i = 0; i < muestras.Length; i++) {
	// Dividing by 32768 maps -32768..32767 onto [-1, 1).
	muestras [i] = System.BitConverter.ToInt16 (wav, datos + 2 * i) / 32768f;
}
AudioListener.Play (muestras, frecuencia);
// Runs one 60 fps frame per 1/60 s of audio, so 96000 samples at 48000 Hz give 120 frames.
for (int cuadro = 0; cuadro < muestras.Length * 60 / frecuencia; cuadro++) {
	if (cuadro == 10) {
		// Scene.Step clears the press at the end of the frame, so only frame 10 sees the click.
		Input.PressMouseButton (0);
	}
	if (cuadro == 20) {
		System.Console.WriteLine ($"Pelota tras el clic: {cuerpo.velocity}");
		piso.gameObject.SendMessage ("OnTriggerEnter2D", colisionador);
	}
	Scene.Step (1 / 60f);
}
foreach (GameObject objeto in Scene.objects.Where (o => o.name.EndsWith ("(Clone)"))) {
	System.Console.WriteLine ($"{objeto.name} {objeto.transform.position}");
}
System.Console.WriteLine ($"Pelota tras el piso: {cuerpo.velocity}, piso {animador.GetBool ("piso")}");
