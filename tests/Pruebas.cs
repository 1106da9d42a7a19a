/*
 * xUnit tests that drive the scripts through the stub scene. Each test places objects with Poner,
 * sets their public fields, advances frames with Jugar, then checks the positions of objects whose
 * names end in "(Clone)". Fields are set before the first Scene.Step because that is the step that
 * calls Start. The scene, clock and schedule are static, so the constructor resets them for every
 * test.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Pruebas {
	public Pruebas () {
		Scene.Clear ();
	}

	static T Poner<T> (float x, float y, float z = 0) where T : Component, new () {
		return new GameObject ("Objeto") { transform = { position = new Vector3 (x, y, z) } }.AddComponent<T> ();
	}

	static GameObject[] Figuras (string nombre = "a") => new[] { new GameObject (nombre) };

	/// <summary>
	/// The empty default suffix matches every clone. Passing "g0" keeps only the clones of figures
	/// named g0.
	/// </summary>
	static Vector3[] Clones (string nombre = "") {
		return Scene.objects.Where (o => o.name.EndsWith (nombre + "(Clone)")).Select (o => o.transform.position).ToArray ();
	}

	/// <summary>
	/// The count is the total number of clones in the scene, not the number made in this call.
	/// </summary>
	static int Jugar (int cuadros, float duracion = 0.25f) {
		for (int i = 0; i < cuadros; i++) {
			Scene.Step (duracion);
		}
		return Clones ().Length;
	}

	[Fact]
	public void GeneradorCreaUnaFiguraPorCuadro () {
		Poner<Generador> (9, 3).figura = Figuras ();
		// The object sits at (9, 3), yet clones are expected at x between -2 and 2, with y copied
		// from it and z = 0.
		Assert.Equal (3, Jugar (3));
		Assert.All (Clones (), p => { Assert.InRange (p.x, -2, 2); Assert.Equal ((3f, 0f), (p.y, p.z)); });
	}

	[Fact]
	public void GeneradorGlobalPorCuadroFijaOSorteaCadaEje () {
		GeneradorGlobal generador = Poner<GeneradorGlobal> (0, 0);
		generador.figuras = Figuras ();
		generador.useUpdate = generador.usePosx = true;
		generador.posx = 7;
		generador.maxy = 1;
		generador.miny = 3;
		Assert.Equal (20, Jugar (20));
		Assert.All (Clones (), p => { Assert.InRange (p.y, 1, 3); Assert.Equal ((7f, 0f), (p.x, p.z)); });
	}

	[Fact]
	public void GeneradorGlobalSeReprogramaConSuTiempoOAlAzar () {
		GeneradorGlobal generador = Poner<GeneradorGlobal> (0, 0);
		generador.figuras = Figuras ();
		generador.useTiempo = true;
		generador.tiempo = 0.5f;
		// With 0.25 s frames and tiempo 0.5, the expected totals 1, 1, 2, 2, 3 mean one clone on
		// the first frame and then one every second frame.
		Assert.Equal (new[] { 1, 1, 2, 2, 3 }, Enumerable.Range (0, 5).Select (i => Jugar (1)));
		Scene.Clear ();
		Poner<GeneradorGlobal> (0, 0).figuras = Figuras ();
		for (int cuadro = 0, ultimo = 0, antes = 0; cuadro < 40; cuadro++) {
			// The left-hand antes is read before the assignment, so this compares the old count
			// with the new one and sets ultimo to the frame whose count grew. The check allows at
			// most four 0.25 s frames between clones.
			ultimo = antes < (antes = Jugar (1)) ? cuadro : ultimo;
			Assert.InRange (cuadro - ultimo, 0, 4);
		}
	}

	[Fact]
	public void GeneradorTiempoAcortaSuTiempoHastaBajarDeUno () {
		GeneradorTiempo generador = Poner<GeneradorTiempo> (9, 3);
		generador.figura = Figuras ();
		generador.tiempo = 1.02f;
		// 21 frames of 0.125 s cover 2.625 s. Three clones are expected, with tiempo lowered from
		// 1.02 to 0.988.
		Assert.Equal (3, Jugar (21, 0.125f));
		Assert.Equal (0.988f, generador.tiempo, 0.0001f);
		Assert.All (Clones (), p => { Assert.InRange (p.x, -2, 2); Assert.Equal ((3f, 1f), (p.y, p.z)); });
	}

	[Fact]
	public void GeneradorTiempoXCreaVariasCadaIntervalo () {
		GeneradorTiempoX generador = Poner<GeneradorTiempoX> (3, 9, 4);
		generador.figura = Figuras ();
		generador.tiempo = 0.5f;
		generador.numInstancias = 2.5f;
		Assert.Equal (0, Jugar (2));
		Assert.Equal (6, Jugar (3));
		// x and z are expected to stay those of the generator, while y is expected to be one of
		// the whole values from -1 to 5.
		Assert.All (Clones (), p => { Assert.Equal ((3f, 4f), (p.x, p.z)); Assert.Contains (p.y, new float[] { -1, 0, 1, 2, 3, 4, 5 }); });
	}

	[Fact]
	public void GenerarCreaUnaFiguraCercaDeSuX () {
		Generar generar = Poner<Generar> (5, 3);
		generar.figura = Figuras ();
		// Calls GenerarObjetos directly instead of waiting for a frame.
		generar.gameObject.SendMessage ("GenerarObjetos");
		Vector3 p = Assert.Single (Clones ());
		Assert.InRange (p.x, 3, 7);
		Assert.Equal ((3f, 0f), (p.y, p.z));
	}

	[Theory]
	[InlineData (117.1875, true)]
	[InlineData (0, false)]
	public void RitmoMusicaGeneraSegunElEspectro (double frecuencia, bool suena) {
		Poner<RitmoMusica> (0, 0).generadores = Enumerable.Range (0, 7).Select (i => {
			Generar generar = Poner<Generar> (0, 0);
			generar.figura = Figuras ("g" + i);
			return generar.gameObject;
		}).ToArray ();
		// Plays 9600 samples at 48000 Hz, which is 0.2 s. A frequency of 0 gives all-zero samples,
		// because sin(0) = 0.
		AudioListener.Play (Enumerable.Range (0, 9600).Select (i => (float) System.Math.Sin (System.Math.Tau * frecuencia * i / 48000)).ToArray (), 48000);
		// Ten 0.02 s frames cover the whole 0.2 s clip.
		Assert.Equal (suena, Jugar (10, 0.02f) > 0);
		// Every clone is expected to come from the first generator's figure.
		Assert.Equal (Clones ().Length, Clones ("g0").Length);
	}

	[Fact]
	public void ReboteSaltaConElClic () {
		Rigidbody2D cuerpo = Poner<Rebote> (0, 0).gameObject.AddComponent<Rigidbody2D> ();
		cuerpo.velocity = new Vector3 (1, 2, 0);
		Jugar (1);
		Assert.Equal (new Vector3 (1, 2, 0), cuerpo.velocity);
		Input.PressMouseButton (0);
		Jugar (1);
		// The velocity is expected to be unchanged until a frame sees the click, then to become
		// (5, 10, 0).
		Assert.Equal (new Vector3 (5, 10, 0), cuerpo.velocity);
	}

	[Fact]
	public void RebotePisoEmpujaSegunLaInclinacion () {
		RebotePiso piso = Poner<RebotePiso> (0, 0);
		piso.piso = piso.gameObject;
		Rigidbody2D cuerpo = Poner<Rigidbody2D> (0, 0);
		Animator animador = cuerpo.gameObject.AddComponent<Animator> ();
		Collider2D colisionador = cuerpo.gameObject.AddComponent<Collider2D> ();
		foreach ((float angulo, float vx) in new[] { (0.2f, -6f), (-0.1f, 3f), (0f, 3f) }) {
			// The angle is halved when it is turned into a quaternion. Tilts of 0.2, -0.1 and 0
			// are expected to give x speeds of -6, 3 and 3, with y = 5 every time.
			piso.transform.localRotation = new Quaternion { z = System.MathF.Sin (angulo / 2), w = System.MathF.Cos (angulo / 2) };
			piso.gameObject.SendMessage ("OnTriggerEnter2D", colisionador);
			Assert.Equal (new Vector3 (vx, 5, 0), cuerpo.velocity);
		}
		Assert.True (animador.GetBool ("piso"));
	}
}
