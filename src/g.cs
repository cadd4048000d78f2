/*
 * Static fields shared by every game script and kept across scene loads, through which scripts
 * pass the player, scores, the current mission, and driving and camera state to one another.
 * Fields with no initializer start at 0, false or null, so any code that reads them first must
 * handle those values. The two station-name arrays are the only data fixed here.
 */
using UnityEngine;

// estado compartido del juego: lo que los scripts leen y escriben entre escenas
public static class g {
	// usuario y puntos
	public static string idOrdenador, userNombre = "", userNombreGuardado;
	/// <summary>
	/// The total score shown to the player is puntosp plus puntosm; for example, the greeting test
	/// shows 60 + 1500 = 1560.
	/// </summary>
	public static int nivelMax, nivelActual, neneNumber, puntosp, puntosm, parcialPuntos, dificultad, coefDif;
	public static bool cambioDificultad;

	// top ten y preguntas
	public static string[] topten, preguntas, respuestas;
	public static string cadenaTopTen;
	public static int minimoParaTopTen, indicep, indicer, hayPregunta, respondidoA, correcta;
	public static bool internet;

	// mision
	public static int ambito, origen, destino;
	public static int[] lvagones = new int[4];
	/// <summary>
	/// trenes lists the names of the coupled cars in convoy order, and iTrenes is the index of the
	/// last filled slot; vagonControl shifts the entries up to add a car at the front.
	/// </summary>
	public static string[] ordenVagones, trenes;
	/// <summary>
	/// juego is 1 while playing, 0 while paused and 9 after a finished mission; miError holds why
	/// play stopped, such as 1 after a buffer collision.
	/// </summary>
	public static int iTrenes, juego, miError;
	public static string miDestino, nombreVagonTopado;
	public static float crono;

	// conduccion
	public static float potencia, potMax, moveSpeed, moveSpeedMax, dragFrontal, retardo;
	public static int incremento, direccion, sentidoGiro, anguloFinal;
	public static bool aceleracion, frenada, engancheF, engancheT, estoyEnCambiador, saltoColision, verBoing;
	public static bool[] vagonesEnCruce;

	// camaras
	public static int camaraActual, camaraX, camaraZ, velCambio;
	public static float camaraLimX, camaraLimSup, camaraLimInf, camaraLimAtras, camaraLimAlante;
	public static bool cambioCamaraX, cambioCamaraZ;
	public static string cambioEje;

	// objetos de la escena
	public static GameObject bifurcacionEntrada, bifurcacionSalida, efectometa, guiderecha, guiizquierda, mensajeayuda, piloto, pilotoT;

	// estaciones: origenes 0-10 y destinos 0-83 (Araba 0-6, Bizkaia 7-39, Gipuzkoa 40-83)
	public static string[] localidadIni = {"Gasteiz", "Agurain", "Amurrio", "Laudio", "Bilbo", "Durango", "Bermeo", "Balmaseda", "Donostia", "Irun", "Zumarraga"};
	/// <summary>
	/// Scene objects for stations are named from these indices plus 100, as in "de_" + (100 +
	/// destino).
	/// </summary>
	public static string[] localidadFin = {
		"Gasteiz", "Agurain", "Alegria-Dulantzi", "Amurrio", "Laudio", "Luiaondo", "Izarra",
		"Bilbo", "Basauri", "Arrigorriaga", "Urduña", "Barakaldo", "Sestao", "Portugalete", "Santurtzi", "Muskiz", "Zalla",
		"Balmaseda", "Güeñes", "Sodupe", "Erandio", "Leioa", "Getxo", "Berango", "Sopela", "Urduliz", "Plentzia",
		"Lezama", "Zamudio", "Derio", "Amorebieta", "Durango", "Berriz", "Ermua", "Gernika", "Bermeo", "Mundaka",
		"Lemoa", "Galdakao", "Etxebarri",
		"Donostia", "Irun", "Pasaia", "Errenteria", "Oiartzun", "Lezo", "Hondarribia", "Hernani", "Urnieta", "Andoain",
		"Billabona", "Zizurkil", "Anoeta", "Tolosa", "Alegia", "Ikaztegieta", "Legorreta", "Itsasondo", "Ordizia", "Beasain",
		"Ormaiztegi", "Zumarraga", "Urretxu", "Legazpi", "Brinkola", "Zegama", "Lasarte-Oria", "Usurbil", "Orio", "Zarautz",
		"Zumaia", "Deba", "Itziar", "Mendaro", "Azpeitia", "Azkoitia", "Zestoa", "Arrasate", "Aretxabaleta", "Eskoriatza",
		"Leintz Gatzaga", "Oñati", "Altzola", "Maltzaga"};
}
