using UnityEngine;
using UnityEngine.UI;
using System;

[System.Serializable]
public class inicializaNiveles : MonoBehaviour {
	private funciones f;
	private Vector3 auxV3;
	private Vector3 auxVr;

	private string texto1;
	private string texto2;
	private string texto3;

	public Sprite w00;
	public Sprite w01;
	public Sprite w02;
	public Sprite w03;
	public Sprite w09;

	GameObject panelresumen;

	void Awake () {
	}

	public virtual void Start () {
		texto1 = "Misioa:";
		f = ((funciones)(UnityEngine.GameObject.Find(((string)("SCRIPTS"))).GetComponent(typeof(funciones))));

		g.bifurcacionEntrada = UnityEngine.GameObject.Find(((string)("guiaBifurcacionEntrada")));
		g.bifurcacionSalida = UnityEngine.GameObject.Find(((string)("guiaBifurcacionSalida")));
		g.efectometa = UnityEngine.GameObject.Find(((string)("efectoMeta")));
		g.bifurcacionEntrada.SetActive(false);
		g.bifurcacionSalida.SetActive(true);
		g.guiderecha = UnityEngine.GameObject.Find(((string)("GUIderecha")));
		g.guiizquierda = UnityEngine.GameObject.Find(((string)("GUIizquierda")));
		g.guiderecha.SetActive(false);
		g.guiizquierda.SetActive(false);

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

		if (g.nivelActual == 6) {
			g.dificultad = 1;
		}

		if (g.dificultad == 1) {
			UnityEngine.GameObject.Find(((string)("vagon0"))).SetActive(false);
			UnityEngine.GameObject.Find(((string)("vagon1"))).GetComponent<Image>().overrideSprite = 
			w00;
			auxV3 = UnityEngine.GameObject.Find(((string)("vagon1"))).transform.position;
			auxV3.x = auxV3.x - 80;
			UnityEngine.GameObject.Find(((string)("vagon1"))).transform.position = auxV3;
			UnityEngine.GameObject.Find(((string)("vagon2"))).SetActive(false);
			UnityEngine.GameObject.Find(((string)("vagon3"))).SetActive(false);
		}

		if (g.dificultad == 2) {
			UnityEngine.GameObject.Find(((string)("vagon0"))).GetComponent<Image>().overrideSprite = 
			w00;
			UnityEngine.GameObject.Find(((string)("vagon1"))).GetComponent<Image>().overrideSprite = 
			w01;
			UnityEngine.GameObject.Find(((string)("vagon2"))).GetComponent<Image>().overrideSprite = 
			w02;
			auxV3 = UnityEngine.GameObject.Find(((string)("vagon0"))).transform.position;
			auxV3.x = auxV3.x - 80;
			UnityEngine.GameObject.Find(((string)("vagon0"))).transform.position = auxV3;
			auxV3 = UnityEngine.GameObject.Find(((string)("vagon1"))).transform.position;
			auxV3.x = auxV3.x - 80;
			UnityEngine.GameObject.Find(((string)("vagon1"))).transform.position = auxV3;
			auxV3 = UnityEngine.GameObject.Find(((string)("vagon2"))).transform.position;
			auxV3.x = auxV3.x - 80;
			UnityEngine.GameObject.Find(((string)("vagon2"))).transform.position = auxV3;
			UnityEngine.GameObject.Find(((string)("vagon3"))).SetActive(false);
		}

		string icad;
		for (int ii = 10; ii < 58; ii++) {
			icad = ii.ToString();
			icad = "tope" + icad + "/boing";
			UnityEngine.GameObject.Find(icad).GetComponent<Renderer>().enabled = false;
		}

		//NIVEL 5
		if (g.nivelActual == 5) {
			defineNivel5();
		}
		else
		{
			defineNivel6();
		}
	}

	public virtual void defineNivel5 () {
		texto1 = "Misioa:";
		textosSegunDificultad ();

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

		UnityEngine.GameObject.Find(((string)("textTime"))).GetComponent<Text>().text = g.crono.ToString();

		g.moveSpeedMax = 10.0f;
		g.potMax = 25000;
		g.incremento = (int)(((int)(g.potMax))/50.0f);

		g.camaraLimX = 3.5f;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		g.camaraLimAtras = -6.0f;
		g.camaraLimAlante = 6.0f;
		Vector3 vv3 = new Vector3(g.camaraLimX,g.camaraLimInf,g.camaraLimAtras);
		UnityEngine.GameObject.Find(((string)("pivotCamara"))).transform.localPosition = vv3;

		g.trenes = new string[] {"w00","","","",""};
		g.iTrenes = 0;
		UnityEngine.GameObject.Find(((string)("w00"))).GetComponent<Rigidbody>().isKinematic = true;

		g.piloto = UnityEngine.GameObject.Find(((string)(g.trenes[0] + "/pilotoF")));
		g.pilotoT = UnityEngine.GameObject.Find(((string)(g.trenes[g.iTrenes] + "/pilotoT")));

		inicializaLocomotora ();
		posicionaMeta ();

		posicionaVagonesCanvasNivel5 ();
		posicionaVagonesEscenario ();
	}

	public virtual void defineNivel6()
	{
		texto1 = "Bidaiatu libreki";
		texto2 = "Euskadin zehar libreki bidaiatu";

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

		g.crono = 90000;
		Vector3 auxRect;
		auxRect = UnityEngine.GameObject.Find(((string)("textTime"))).transform.localPosition;
		auxRect.y = 1000f;
		UnityEngine.GameObject.Find(((string)("textTime"))).transform.localPosition = auxRect;

		g.moveSpeedMax = 10.0f;
		g.potMax = 25000;
		g.incremento = (int)(((int)(g.potMax))/50.0f);

		g.camaraLimX = 3.5f;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		g.camaraLimAtras = -6.0f;
		g.camaraLimAlante = 6.0f;
		auxRect = new Vector3(g.camaraLimX,g.camaraLimInf,g.camaraLimAtras);
		UnityEngine.GameObject.Find(((string)("pivotCamara"))).transform.localPosition = auxRect;

		g.trenes = new string[] {"w00","","","",""};
		g.iTrenes = 0;
		UnityEngine.GameObject.Find(((string)("w00"))).GetComponent<Rigidbody>().isKinematic = true;

		g.piloto = UnityEngine.GameObject.Find(((string)(g.trenes[0] + "/pilotoF")));
		g.pilotoT = UnityEngine.GameObject.Find(((string)(g.trenes[g.iTrenes] + "/pilotoT")));

		inicializaLocomotora ();

		posicionaVagonesCanvasNivel6 ();
		posicionaVagonesEscenario ();

		UnityEngine.GameObject.Find(((string)("mensaje1I"))).GetComponent<Text>().text = texto1;
		UnityEngine.GameObject.Find(((string)("mensaje2I"))).GetComponent<Text>().text = texto3;
		UnityEngine.GameObject.Find(((string)("mensaje3I"))).GetComponent<Text>().text = texto2;
	}

	public virtual void inicializaLocomotora()
	{
		string miOrigen2;
		int iauxOrigen;
		int signo = (int)Mathf.Round (UnityEngine.Random.value);
		iauxOrigen = 100 + g.origen;
		miOrigen2 = "or_" + iauxOrigen.ToString ();

		auxV3 = UnityEngine.GameObject.Find(((string)(miOrigen2))).transform.position;
		auxVr = UnityEngine.GameObject.Find(((string)(miOrigen2))).transform.eulerAngles;

		UnityEngine.GameObject.Find(((string)("w00"))).transform.position = auxV3;
		auxVr.y = auxVr.y + signo*180.0f;
		UnityEngine.GameObject.Find(((string)("w00"))).transform.eulerAngles = auxVr;
	}

	public virtual void posicionaMeta ()
	{
		int iauxDestino;
		iauxDestino = 100 + g.destino;
		g.miDestino = "de_" + iauxDestino.ToString ();
		auxV3 = UnityEngine.GameObject.Find(((string)(g.miDestino))).transform.position;
		g.efectometa.transform.position = auxV3 + new Vector3(0.0f,5.0f,0.0f);
		if(g.dificultad > 1) {g.efectometa.SetActive(false);}

		UnityEngine.GameObject.Find(((string)("gizmoChicaSaludando"))).transform.position = auxV3;
		UnityEngine.GameObject.Find(((string)("gizmoChicaSaludando"))).transform.rotation = UnityEngine.GameObject.Find(((string)(g.miDestino))).transform.rotation;

		if ((iauxDestino == 107) || (iauxDestino == 182)) {
			auxV3 = UnityEngine.GameObject.Find(((string)("chicaSaludando"))).transform.localPosition;
			auxV3.y = 9.0f;
			UnityEngine.GameObject.Find(((string)("chicaSaludando"))).transform.localPosition = auxV3;
		}
	}

	public virtual void posicionaVagonesCanvasNivel5 ()
	{
		if (g.dificultad == 1) {return;}
		if (g.dificultad == 2) {
			UnityEngine.GameObject.Find(((string)("vagon0"))).GetComponent<Image>().overrideSprite = 
			w00;
			UnityEngine.GameObject.Find(((string)("vagon1"))).GetComponent<Image>().overrideSprite = 
			w09;
			UnityEngine.GameObject.Find(((string)("vagon2"))).GetComponent<Image>().overrideSprite = 
			w09;
			return;
		}

		int aux0 = int.Parse(g.ordenVagones[0].Substring(1));
		switch (aux0) {
		case 0:
			UnityEngine.GameObject.Find(((string)("vagon0"))).GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			UnityEngine.GameObject.Find(((string)("vagon0"))).GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			UnityEngine.GameObject.Find(((string)("vagon0"))).GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			UnityEngine.GameObject.Find(((string)("vagon0"))).GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

		int aux1 = int.Parse(g.ordenVagones[1].Substring(1));
		switch (aux1) {
		case 0:
			UnityEngine.GameObject.Find(((string)("vagon1"))).GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			UnityEngine.GameObject.Find(((string)("vagon1"))).GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			UnityEngine.GameObject.Find(((string)("vagon1"))).GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			UnityEngine.GameObject.Find(((string)("vagon1"))).GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

		int aux2 = int.Parse(g.ordenVagones[2].Substring(1));
		switch (aux2) {
		case 0:
			UnityEngine.GameObject.Find(((string)("vagon2"))).GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			UnityEngine.GameObject.Find(((string)("vagon2"))).GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			UnityEngine.GameObject.Find(((string)("vagon2"))).GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			UnityEngine.GameObject.Find(((string)("vagon2"))).GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

		int aux3 = int.Parse(g.ordenVagones[3].Substring(1));
		switch (aux3) {
		case 0:
			UnityEngine.GameObject.Find(((string)("vagon3"))).GetComponent<Image>().overrideSprite = 
			w00;
			break;
		case 1:
			UnityEngine.GameObject.Find(((string)("vagon3"))).GetComponent<Image>().overrideSprite = 
			w01;
			break;
		case 2:
			UnityEngine.GameObject.Find(((string)("vagon3"))).GetComponent<Image>().overrideSprite = 
			w02;
			break;
		case 3:
			UnityEngine.GameObject.Find(((string)("vagon3"))).GetComponent<Image>().overrideSprite = 
			w03;
			break;
		}

	}

	public virtual void posicionaVagonesCanvasNivel6()
	{
	}

	public virtual void posicionaVagonesEscenario ()
	{
		int iauxVagonIni;
		string miVagonIni;

		iauxVagonIni = 100 + g.lvagones[1];
		miVagonIni = "de_" + iauxVagonIni.ToString ();
		UnityEngine.GameObject.Find(((string)("w01"))).transform.position = UnityEngine.GameObject.Find(((string)(miVagonIni))).transform.position + new Vector3(0.0f,1.0f,0.0f);
		auxV3 = UnityEngine.GameObject.Find(((string)(miVagonIni))).transform.eulerAngles;
		auxV3.x = auxV3.x + 90.0f;
		auxV3.y = auxV3.y + 90.0f;
		UnityEngine.GameObject.Find(((string)("w01"))).transform.eulerAngles = auxV3;

		iauxVagonIni = 100 + g.lvagones[2];
		miVagonIni = "de_" + iauxVagonIni.ToString ();
		UnityEngine.GameObject.Find(((string)("w02"))).transform.position = UnityEngine.GameObject.Find(((string)(miVagonIni))).transform.position + new Vector3(0.0f,1.0f,0.0f);
		auxV3 = UnityEngine.GameObject.Find(((string)(miVagonIni))).transform.eulerAngles;
		auxV3.x = auxV3.x + 90.0f;
		auxV3.y = auxV3.y + 90.0f;
		UnityEngine.GameObject.Find(((string)("w02"))).transform.eulerAngles = auxV3;

		iauxVagonIni = 100 + g.lvagones[3];
		miVagonIni = "de_" + iauxVagonIni.ToString ();
		UnityEngine.GameObject.Find(((string)("w03"))).transform.position = UnityEngine.GameObject.Find(((string)(miVagonIni))).transform.position + new Vector3(0.0f,1.0f,0.0f);
		auxV3 = UnityEngine.GameObject.Find(((string)(miVagonIni))).transform.eulerAngles;
		auxV3.x = auxV3.x + 90.0f;
		auxV3.y = auxV3.y + 90.0f;
		UnityEngine.GameObject.Find(((string)("w03"))).transform.eulerAngles = auxV3;
	}

	public virtual void textosSegunDificultad ()
	{
		string stextFin;
		string correccion1 = "en";
		string correccion2 = "en";
		string correccion3 = "en";
		string ultimaLetra;
		ultimaLetra = g.localidadFin [g.lvagones [1]].Substring (g.localidadFin[g.lvagones[1]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion1 = "n";}
		ultimaLetra = g.localidadFin [g.lvagones [2]].Substring (g.localidadFin[g.lvagones[2]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion2 = "n";}
		ultimaLetra = g.localidadFin [g.lvagones [3]].Substring(g.localidadFin[g.lvagones[3]].Length - 1);
		if (ultimaLetra == "a" || ultimaLetra == "e" || ultimaLetra == "i" || ultimaLetra == "o" || ultimaLetra == "u"){correccion3 = "n";}

		stextFin = "Jatorria: " + g.localidadIni [g.origen];
		stextFin = stextFin + "\nHelmuga: " + g.localidadFin [g.destino];
		stextFin = stextFin + "\n\n Badaude bagoiak: " + g.localidadFin [g.lvagones [1]] + correccion1 + ", " + g.localidadFin [g.lvagones [2]] + correccion2 + " eta " + g.localidadFin [g.lvagones [3]] + correccion3;
		UnityEngine.GameObject.Find(((string)("mensaje1I"))).GetComponent<Text>().text = texto1;
		UnityEngine.GameObject.Find(((string)("mensaje2I"))).GetComponent<Text>().text = stextFin;
		if (g.dificultad == 1) {
			UnityEngine.GameObject.Find(((string)("mensaje3I"))).GetComponent<Text>().text = "Bagoiak hartzea ez da beharrezkoa";
			return;
		}
		if (g.dificultad == 2) {
			UnityEngine.GameObject.Find(((string)("mensaje3I"))).GetComponent<Text>().text = "Bagoiak ordenan jartzea ez da beharrezkoa";
			return;
		}
		if (g.dificultad == 3) {
			UnityEngine.GameObject.Find(((string)("mensaje3I"))).GetComponent<Text>().text = "Helmugara heltzeko derrigorrezko ordena";
			return;
		}
	}
}
