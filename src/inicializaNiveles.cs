/*
 * Sets up a train level when the scene starts. Start resets the per-run values kept in g's fields,
 * hides guide and bumper visuals, and lays out the wagon icons on the canvas by difficulty. It
 * then calls defineNivel5 for level 5 and defineNivel6 for any other level. Both level paths set
 * the timer, speed and power limits and camera limits, and make w00 the only entry in the train
 * list. They then place the locomotive at an origin marker and wagons w01 to w03 at markers taken
 * from g.lvagones. Every scene object is looked up by name, so renaming one in the scene breaks
 * this setup.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class inicializaNiveles : MonoBehaviour {
	private funciones f;
	/// <summary>
	/// Scratch vectors shared by several methods; each method writes them before reading, so no
	/// value carries between calls.
	/// </summary>
	private Vector3 auxV3;
	private Vector3 auxVr;

	/// <summary>
	/// Header shown in mensaje1I; texto2 and texto3 are filled only by the level 6 path.
	/// </summary>
	private string texto1;
	private string texto2;
	private string texto3;

	/// <summary>
	/// Sprites for the canvas wagon icons, chosen per slot by difficulty and wagon order; w09 is
	/// used only for difficulty 2 on level 5.
	/// </summary>
	public Sprite w00;
	public Sprite w01;
	public Sprite w02;
	public Sprite w03;
	public Sprite w09;

	GameObject panelresumen;

	void Awake () {
	}

	/// <summary>
	/// Order matters here: shared state and canvas layout come first, then the level setup reads
	/// g.dificultad, which may have just been forced to 1.
	/// </summary>
	public virtual void Start () {
		texto1 = "Misioa:";
		f = (funciones)GameObject.Find("SCRIPTS").GetComponent(typeof(funciones));

		g.bifurcacionEntrada = GameObject.Find("guiaBifurcacionEntrada");
		g.bifurcacionSalida = GameObject.Find("guiaBifurcacionSalida");
		g.efectometa = GameObject.Find("efectoMeta");
		// The entry guide starts hidden and the exit guide starts shown.
		g.bifurcacionEntrada.SetActive(false);
		g.bifurcacionSalida.SetActive(true);
		g.guiderecha = GameObject.Find("GUIderecha");
		g.guiizquierda = GameObject.Find("GUIizquierda");
		g.guiderecha.SetActive(false);
		g.guiizquierda.SetActive(false);

		// Resets per-run values before the level setup runs; crono is zeroed here and then
		// overwritten by the chosen level, except on level 5 with a difficulty outside 1 to 3.
		g.parcialPuntos = 0;
		g.moveSpeed = 0.0f;
		g.aceleracion = false;
		g.frenada = false;
		g.dragFrontal = 0.2f;
		g.juego = 0;
		g.crono = 0;
		g.miError = 0;
		g.direccion = 1;
		g.saltoColision = false;
		g.verBoing = false;
		g.engancheF = false;
		g.engancheT = false;

		// Level 6 always runs at difficulty 1, so it gets the single-icon canvas layout below.
		if (g.nivelActual == 6) {
			g.dificultad = 1;
		}

		// At difficulty 1 only vagon1 stays visible, showing the w00 sprite and shifted 80 units
		// left; the other three icons are hidden.
		if (g.dificultad == 1) {
			GameObject.Find("vagon0").SetActive(false);
			GameObject.Find("vagon1").GetComponent<Image>().overrideSprite = 
			w00;
			auxV3 = GameObject.Find("vagon1").transform.position;
			auxV3.x = auxV3.x - 80;
			GameObject.Find("vagon1").transform.position = auxV3;
			GameObject.Find("vagon2").SetActive(false);
			GameObject.Find("vagon3").SetActive(false);
		}

		// At difficulty 2 three icons stay visible, each shifted 80 units left, and vagon3 is
		// hidden; at difficulty 3 all four keep their scene positions.
		if (g.dificultad == 2) {
			GameObject.Find("vagon0").GetComponent<Image>().overrideSprite = 
			w00;
			GameObject.Find("vagon1").GetComponent<Image>().overrideSprite = 
			w01;
			GameObject.Find("vagon2").GetComponent<Image>().overrideSprite = 
			w02;
			auxV3 = GameObject.Find("vagon0").transform.position;
			auxV3.x = auxV3.x - 80;
			GameObject.Find("vagon0").transform.position = auxV3;
			auxV3 = GameObject.Find("vagon1").transform.position;
			auxV3.x = auxV3.x - 80;
			GameObject.Find("vagon1").transform.position = auxV3;
			auxV3 = GameObject.Find("vagon2").transform.position;
			auxV3.x = auxV3.x - 80;
			GameObject.Find("vagon2").transform.position = auxV3;
			GameObject.Find("vagon3").SetActive(false);
		}

		string icad;
		// Hides the boing renderer under tope10 through tope57, 48 objects in all; if any of them
		// is missing, Find returns null and the loop throws.
		for (int ii = 10; ii < 58; ii++) {
			icad = ii.ToString();
			icad = "tope" + icad + "/boing";
			GameObject.Find(icad).GetComponent<Renderer>().enabled = false;
		}

		//NIVEL 5
		if (g.nivelActual == 5) {
			defineNivel5();
		}
		else
		{
			// Any level number other than 5 takes this path.
			defineNivel6();
		}
	}

	public virtual void defineNivel5 () {
		texto1 = "Misioa:";
		// texto1 must be set before this call, because textosSegunDificultad writes it into
		// mensaje1I.
		textosSegunDificultad ();

		// Lower difficulty gives more time: 100, 75 or 50; any other value leaves crono at the 0
		// set in Start.
		switch (g.dificultad) {
		case 1:
			g.crono = 100;
			break;
		case 2:
			g.crono = 75;
			break;
		case 3:
			g.crono = 50;
			break;
		}

		GameObject.Find("textTime").GetComponent<Text>().text = g.crono.ToString();

		g.moveSpeedMax = 10.0f;
		g.potMax = 25000;
		// With potMax 25000 this gives 25000 / 50 = 500.
		g.incremento = (int)(g.potMax/50.0f);

		g.camaraLimX = 3.5f;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		g.camaraLimAtras = -6.0f;
		g.camaraLimAlante = 6.0f;
		// The camera pivot starts at the side limit, the lower limit and the rear limit, giving
		// (3.5, 1.5, -6).
		Vector3 vv3 = new Vector3(g.camaraLimX,g.camaraLimInf,g.camaraLimAtras);
		GameObject.Find("pivotCamara").transform.localPosition = vv3;

		// Five slots with only w00 filled and iTrenes at 0, so both pilot lookups below resolve to
		// children of w00.
		g.trenes = new string[] {"w00","","","",""};
		g.iTrenes = 0;
		GameObject.Find("w00").GetComponent<Rigidbody>().isKinematic = true;

		g.piloto = GameObject.Find(g.trenes[0] + "/pilotoF");
		g.pilotoT = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");

		inicializaLocomotora ();
		posicionaMeta ();

		posicionaVagonesCanvasNivel5 ();
		posicionaVagonesEscenario ();
	}

	public virtual void defineNivel6()
	{
		// Level 6 has no origin or goal text; texto3 lists the wagon towns and texto2 is a fixed
		// line.
		texto1 = "Bidaiatu libreki";
		texto2 = "Euskadin zehar libreki bidaiatu";

		// Each suffix is "en" and becomes "n" when the town name ends in a lowercase vowel; for
		// example, a name ending in "a" gets "n" and one ending in "k" gets "en". An uppercase
		// final vowel still gets "en", and an empty name makes Substring throw.
		string correccion1 = "en";
		string correccion2 = "en";
		string correccion3 = "en";
		string ultimaLetra;
		ultimaLetra = g.localidadFin [g.lvagones [1]].Substring (g.localidadFin[g.lvagones[1]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion1 = "n";}
		ultimaLetra = g.localidadFin [g.lvagones [2]].Substring (g.localidadFin[g.lvagones[2]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion2 = "n";}
		ultimaLetra = g.localidadFin [g.lvagones [3]].Substring (g.localidadFin[g.lvagones[3]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion3 = "n";}

		texto3 = "\n Badaude bagoiak: " + g.localidadFin [g.lvagones [1]] + correccion1 + ", " + g.localidadFin [g.lvagones [2]] + correccion2 + " eta " + g.localidadFin [g.lvagones [3]] + correccion3;

		// The timer is set very high and its label is moved to local y 1000 instead of being
		// hidden.
		g.crono = 90000;
		Vector3 auxRect;
		auxRect = GameObject.Find("textTime").transform.localPosition;
		auxRect.y = 1000f;
		GameObject.Find("textTime").transform.localPosition = auxRect;

		g.moveSpeedMax = 10.0f;
		g.potMax = 25000;
		g.incremento = (int)(g.potMax/50.0f);

		g.camaraLimX = 3.5f;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		g.camaraLimAtras = -6.0f;
		g.camaraLimAlante = 6.0f;
		auxRect = new Vector3(g.camaraLimX,g.camaraLimInf,g.camaraLimAtras);
		GameObject.Find("pivotCamara").transform.localPosition = auxRect;

		g.trenes = new string[] {"w00","","","",""};
		g.iTrenes = 0;
		GameObject.Find("w00").GetComponent<Rigidbody>().isKinematic = true;

		g.piloto = GameObject.Find(g.trenes[0] + "/pilotoF");
		g.pilotoT = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");

		// No posicionaMeta call is made here, so level 6 places no goal marker and leaves
		// efectometa where it is in the scene.
		inicializaLocomotora ();

		posicionaVagonesCanvasNivel6 ();
		posicionaVagonesEscenario ();

		// texto3 goes into the second message box and texto2 into the third.
		GameObject.Find("mensaje1I").GetComponent<Text>().text = texto1;
		GameObject.Find("mensaje2I").GetComponent<Text>().text = texto3;
		GameObject.Find("mensaje3I").GetComponent<Text>().text = texto2;
	}

	public virtual void inicializaLocomotora()
	{
		string miOrigen2;
		int iauxOrigen;
		// Random.value lies in 0 to 1, so rounding gives 0 or 1, and the locomotive's yaw is
		// flipped by 180 degrees or left as it is.
		int signo = (int)Mathf.Round (UnityEngine.Random.value);
		// Marker names use 100 plus the index; for example, origen 7 finds "or_107".
		iauxOrigen = 100 + g.origen;
		miOrigen2 = "or_" + iauxOrigen.ToString ();

		auxV3 = GameObject.Find(miOrigen2).transform.position;
		auxVr = GameObject.Find(miOrigen2).transform.eulerAngles;

		GameObject.Find("w00").transform.position = auxV3;
		auxVr.y = auxVr.y + signo*180.0f;
		GameObject.Find("w00").transform.eulerAngles = auxVr;
	}

	public virtual void posicionaMeta ()
	{
		int iauxDestino;
		// For example, destino 7 gives miDestino "de_107", which is stored in g for use elsewhere.
		iauxDestino = 100 + g.destino;
		g.miDestino = "de_" + iauxDestino.ToString ();
		auxV3 = GameObject.Find(g.miDestino).transform.position;
		// The goal effect hovers 5 units above the marker and is shown only at difficulty 1.
		g.efectometa.transform.position = auxV3 + new Vector3(0.0f,5.0f,0.0f);
		if(g.dificultad > 1) {g.efectometa.SetActive(false);}

		GameObject.Find("gizmoChicaSaludando").transform.position = auxV3;
		GameObject.Find("gizmoChicaSaludando").transform.rotation = GameObject.Find(g.miDestino).transform.rotation;

		// Destinations 7 and 82 map to 107 and 182; for these two, the waving figure's local
		// height is raised to 9.
		if ((iauxDestino == 107) || (iauxDestino == 182)) {
			auxV3 = GameObject.Find("chicaSaludando").transform.localPosition;
			auxV3.y = 9.0f;
			GameObject.Find("chicaSaludando").transform.localPosition = auxV3;
		}
	}

	public virtual void posicionaVagonesCanvasNivel5 ()
	{
		// Difficulty 1 keeps the layout Start already applied.
		if (g.dificultad == 1) {return;}
		// Difficulty 2 shows w00 in the first slot and w09 in the next two.
		if (g.dificultad == 2) {
			GameObject.Find("vagon0").GetComponent<Image>().overrideSprite = 
			w00;
			GameObject.Find("vagon1").GetComponent<Image>().overrideSprite = 
			w09;
			GameObject.Find("vagon2").GetComponent<Image>().overrideSprite = 
			w09;
			return;
		}

		// Drops the first character of the order entry and parses the rest; for example, "w02"
		// gives 2 and the w02 sprite. A value outside 0 to 3 leaves the slot's sprite unchanged,
		// and a non-numeric remainder throws FormatException.
		int aux0 = int.Parse(g.ordenVagones[0].Substring(1));
		switch (aux0) {
		case 0:
			GameObject.Find("vagon0").GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			GameObject.Find("vagon0").GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			GameObject.Find("vagon0").GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			GameObject.Find("vagon0").GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

		int aux1 = int.Parse(g.ordenVagones[1].Substring(1));
		switch (aux1) {
		case 0:
			GameObject.Find("vagon1").GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			GameObject.Find("vagon1").GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			GameObject.Find("vagon1").GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			GameObject.Find("vagon1").GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

		int aux2 = int.Parse(g.ordenVagones[2].Substring(1));
		switch (aux2) {
		case 0:
			GameObject.Find("vagon2").GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			GameObject.Find("vagon2").GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			GameObject.Find("vagon2").GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			GameObject.Find("vagon2").GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

		// All four slots are set here because Start hides vagon3 only at difficulties 1 and 2.
		int aux3 = int.Parse(g.ordenVagones[3].Substring(1));
		switch (aux3) {
		case 0:
			GameObject.Find("vagon3").GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			GameObject.Find("vagon3").GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			GameObject.Find("vagon3").GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			GameObject.Find("vagon3").GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

	}

	public virtual void posicionaVagonesCanvasNivel6()
	{
	}

	/// <summary>
	/// Places wagons w01 to w03 at the markers for lvagones[1] to lvagones[3]; lvagones[0] is not
	/// used. Each wagon sits 1 unit above its marker, and its rotation is the marker's plus 90
	/// degrees on x and on y. For example, lvagones[1] = 12 uses "de_112".
	/// </summary>
	public virtual void posicionaVagonesEscenario ()
	{
		int iauxVagonIni;
		string miVagonIni;

		iauxVagonIni = 100 + g.lvagones[1];
		miVagonIni = "de_" + iauxVagonIni.ToString ();
		GameObject.Find("w01").transform.position = GameObject.Find(miVagonIni).transform.position + new Vector3(0.0f,1.0f,0.0f);
		auxV3 = GameObject.Find(miVagonIni).transform.eulerAngles;
		auxV3.x = auxV3.x + 90.0f;
		auxV3.y = auxV3.y + 90.0f;
		GameObject.Find("w01").transform.eulerAngles = auxV3;

		iauxVagonIni = 100 + g.lvagones[2];
		miVagonIni = "de_" + iauxVagonIni.ToString ();
		GameObject.Find("w02").transform.position = GameObject.Find(miVagonIni).transform.position + new Vector3(0.0f,1.0f,0.0f);
		auxV3 = GameObject.Find(miVagonIni).transform.eulerAngles;
		auxV3.x = auxV3.x + 90.0f;
		auxV3.y = auxV3.y + 90.0f;
		GameObject.Find("w02").transform.eulerAngles = auxV3;

		iauxVagonIni = 100 + g.lvagones[3];
		miVagonIni = "de_" + iauxVagonIni.ToString ();
		GameObject.Find("w03").transform.position = GameObject.Find(miVagonIni).transform.position + new Vector3(0.0f,1.0f,0.0f);
		auxV3 = GameObject.Find(miVagonIni).transform.eulerAngles;
		auxV3.x = auxV3.x + 90.0f;
		auxV3.y = auxV3.y + 90.0f;
		GameObject.Find("w03").transform.eulerAngles = auxV3;
	}

	public virtual void textosSegunDificultad ()
	{
		string stextFin;
		string correccion1 = "en";
		string correccion2 = "en";
		string correccion3 = "en";
		string ultimaLetra;
		// Same vowel rule as in defineNivel6: "n" after a lowercase final vowel, otherwise "en";
		// an empty town name throws.
		ultimaLetra = g.localidadFin [g.lvagones [1]].Substring (g.localidadFin[g.lvagones[1]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion1 = "n";}
		ultimaLetra = g.localidadFin [g.lvagones [2]].Substring (g.localidadFin[g.lvagones[2]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion2 = "n";}
		ultimaLetra = g.localidadFin [g.lvagones [3]].Substring(g.localidadFin[g.lvagones[3]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion3 = "n";}

		// The text lists the origin from localidadIni, then the destination and the wagon towns,
		// both from localidadFin.
		stextFin = "Jatorria: " + g.localidadIni [g.origen];
		stextFin = stextFin + "\nHelmuga: " + g.localidadFin [g.destino];
		stextFin = stextFin + "\n\n Badaude bagoiak: " + g.localidadFin [g.lvagones [1]] + correccion1 + ", " + g.localidadFin [g.lvagones [2]] + correccion2 + " eta " + g.localidadFin [g.lvagones [3]] + correccion3;
		GameObject.Find("mensaje1I").GetComponent<Text>().text = texto1;
		GameObject.Find("mensaje2I").GetComponent<Text>().text = stextFin;
		// The third message depends on difficulty 1, 2 or 3; any other value leaves mensaje3I with
		// its previous text.
		if (g.dificultad == 1) {
			GameObject.Find("mensaje3I").GetComponent<Text>().text = "Bagoiak hartzea ez da beharrezkoa";
			return;
		}
		if (g.dificultad == 2) {
			GameObject.Find("mensaje3I").GetComponent<Text>().text = "Bagoiak ordenan jartzea ez da beharrezkoa";
			return;
		}
		if (g.dificultad == 3) {
			GameObject.Find("mensaje3I").GetComponent<Text>().text = "Helmugara heltzeko derrigorrezko ordena";
			return;
		}
	}
}
