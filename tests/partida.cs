// Test helper: one run of the game through the example host, with its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class partida
{
	public readonly StringWriter salida = new StringWriter();
	readonly anfitrion host;
	public readonly string prefs;

	public partida(string perfil = null, string web = null, string archivo = null)
	{
		// Each run gets its own temp file unless archivo reuses an earlier run's, which is how
		// tests check what a run saved.
		prefs = archivo ?? Path.Combine(Path.GetTempPath(), "prefs" + Guid.NewGuid() + ".txt");
		// ',' separates fields and ';' separates records, so "idordenador,S,123" is stored as
		// "idordenador\tS\t123".
		if (perfil != null) File.WriteAllText(prefs, perfil.Replace(',', '\t').Replace(';', '\n'));
		// These settings are process-wide, and a null web removes any host left by an earlier run.
		// That is why the assembly turns off test parallelization.
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefs);
		Environment.SetEnvironmentVariable("UNITY_WEB_HOST", web);
		host = new anfitrion(salida);
		host.arranca();
	}

	public partida haz(params string[] lineas)
	{
		foreach (string l in lineas) host.ejecuta(l);
		// The check runs after the whole batch, and its message lists every error the engine
		// recorded.
		Assert.True(motor.errores.Count == 0, string.Join("\n", motor.errores));
		return this;
	}

	// el nombre tecleado y el boton de entrar: queda en menuIni
	public partida entra(string nombre = "ana") => haz("leeNombre " + nombre, "controlUsuario", "frames 1");

	// una mision elegida en menuJuego: escena2 cargada, aun sin Start
	public static partida mision(int dificultad, int ambito = 1, string perfil = null, string web = null) =>
		new partida(perfil, web).entra().haz("eligeMenu 2", "frames 1", "eligeDificultad " + dificultad, "eligeAmbito " + ambito);

	// mision en marcha con el tren quieto en (0,0,0) mirando a +z
	public static partida enJuego(int dificultad = 1, params string[] suelos)
	{
		partida p = mision(dificultad).haz("frames 1");
		obj("w00").transform.eulerAngles = Vector3.zero;
		foreach (string s in suelos) suelo(s);
		return p.haz("empiezaFinalizaJuego", "frames 1");
	}

	/// <summary>
	/// Last() picks the newest object when several share a name.
	/// </summary>
	public static GameObject obj(string nombre) => motor.objetos.Last(o => o.name == nombre);
	public static string texto(string nombre) => obj(nombre).GetComponent<Text>().text;
	public static Rigidbody cuerpo(string nombre) => obj(nombre).GetComponent<Rigidbody>();

	// una caja de suelo (o de choque) puesta por la prueba
	public static GameObject caja(string nombre, float x, float y, float z, float largo = 1, int capa = 0)
	{
		GameObject go = GameObject.Find(nombre);
		go.transform.position = new Vector3(x, y, z);
		go.layer = capa;
		go.AddComponent<BoxCollider>().size = new Vector3(1, 1, largo);
		return go;
	}

	// un coche en la via, mirando a +z, con su caja de 4 de largo
	public static GameObject coche(string nombre, float z)
	{
		GameObject go = caja(nombre, 0, 0, z, 4);
		go.transform.eulerAngles = Vector3.zero;
		return go;
	}

	// suelo bajo un punto del tren: su cara de arriba queda 0.1 por debajo
	public static GameObject suelo(string nombre, float z = 0, float largo = 1) => caja(nombre, 0, -0.6f, z, largo);

	public static string servidor()
	{
		// Port 0 lets the system pick a free port. The listener is stopped so the server can bind
		// that port.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		string puerto = ((IPEndPoint)l.LocalEndpoint).Port.ToString();
		l.Stop();
		// Main never returns, so the server runs in the background for the rest of the test
		// process.
		Task.Run(() => servidorTopTen.Main(new[] { puerto }));
		string url = "http://127.0.0.1:" + puerto;
		using HttpClient c = new HttpClient();
		// Poll for up to 50 × 100 ms, about 5 s, until top.txt answers.
		for (int i = 0; i < 50; i++)
		{
			try { c.GetStringAsync(url + "/top.txt").Wait(); return url; }
			catch (AggregateException) { Thread.Sleep(100); }
		}
		throw new Exception("top ten server did not start");
	}
}
