using UnityEngine;
using System;
using UnityEngine.UI;


[System.Serializable]

public class inicializaNiveles14 : MonoBehaviour {

	funciones f;
	/// <summary>
	/// Cached in Awake because GameObject.Find only returns active objects; level 1 deactivates
	/// this panel, and level 2 must still be able to reactivate it and read its position.
	/// </summary>
	GameObject guisentido;
	/// <summary>
	/// Scratch vector for reading, editing and writing back positions and Euler angles. Transform
	/// properties return copies, so each edit must be assigned back.
	/// </summary>
	Vector3 tempV3; 

	/// <summary>
	/// Tutorial images, one per level; each defineNivel method puts one of these on panelInfo.
	/// </summary>
	public Sprite tuto1;
	public Sprite tuto2;
	public Sprite tuto3;
	public Sprite tuto4;

	/// <summary>
	/// Help strings assigned in Awake. Each level shows a different subset on the help bubble and
	/// the info panel.
	/// </summary>
	string texto01;
	string texto03;
	string texto06;
	string texto07;
	string texto09;
	string texto08;
	string texto10;
	string texto11;
	string texto12;

	/// <summary>
	/// Runs before Start, so the three GUI objects are found while still active. Start hides the
	/// left and right buttons on levels 1 and 2, and a later Find would then return null.
	/// </summary>
	public virtual void Awake (){
		guisentido = GameObject.Find("GUIsentido");
		g.guiderecha = GameObject.Find("GUIderecha");
		g.guiizquierda = GameObject.Find("GUIizquierda");

		texto01 = "tutoriala";
		texto03 = "Eraman lokomotorra bere helmugara";
		texto06 = "Erabili geziak lokomotorraren abiadura kontrolatzeko";
		texto07 = "Erabili botoi hau lokomotorraren norabidea aldatzeko";
		texto08 = "Lehen, hartu 1 zenbaki daukan bagoia";
		texto09 = "Ez egin talka trenbidetako topeekin";
		texto10 = "Erabili botoi hauek trenbidea aldatzeko";
		texto11 = "Erabili botoi hauek bagoiak askatzeko";
		texto12 = "Lotu bagoiak adierazitako ordenan";

	}

	// Use this for initialization
	public virtual void Start () {
		f = (funciones)GameObject.Find("SCRIPTS").GetComponent(typeof(funciones));
		g.mensajeayuda = GameObject.Find("mensajeAyuda");
		// Resets shared movement, timing, error and coupling state so nothing carries over from a
		// previous run before the level-specific values are applied.
		g.moveSpeed = 0f;
		g.aceleracion = false;
		g.frenada = false;
		g.dragFrontal = 0.2f;
		g.juego = 0;//por si no se ha marcado en unity
		g.crono = 0;
		g.miError = 0;
		g.direccion = 1;
		g.saltoColision = false;
		g.verBoing = false;
		g.engancheF = false;
		g.engancheT = false;
		
		// The locomotive starts kinematic, so physics does not move it at load.
		GameObject.Find("w00").GetComponent<Rigidbody>().isKinematic = true;
		// Placeholder list. Every defineNivel method replaces it with a ten-slot one, so only a
		// level outside 1 to 4 keeps these four empty entries.
		g.trenes = new string[] {"","","",""};

		// The track-switch buttons are only used from level 3 on. Levels 1 and 2 hide them, and
		// levels 3 and 4 leave them visible.
		if(g.nivelActual < 3){
			g.guiderecha.SetActive(false);
			g.guiizquierda.SetActive(false);
		}
		// Any level number other than 1 to 4 falls to default. It gets only the resets above and
		// no layout.
		switch (g.nivelActual)
		{
			default:
				break;
			case 1:
			{
				defineNivel1();
				break;
			}
			case 2:
			{
				defineNivel2();
				break;
			}
			case 3:
			{
				defineNivel3();
				break;
			}
			case 4:
			{
				defineNivel4();
				break;
			}
		}
	}

	/// <summary>
	/// Level 1 keeps only the locomotive w00 and destroys the other wagons. It sets speed and power
	/// limits, places the camera and goal, and points the help bubble at the power-up button.
	/// </summary>
	public virtual void defineNivel1()
	{
		g.moveSpeedMax = 8;
		g.potMax =12000;
		// The power step is one fiftieth of the maximum: 12000 / 50 = 240 here, rising to 300 at
		// level 4.
		g.incremento = (int)(g.potMax/50f);
		g.camaraLimX = 3;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		g.camaraLimAtras = -6;
		g.camaraLimAlante = 6;

		guisentido.SetActive(false);
		// The camera pivot starts at the lower and rear limits, for example (3, 1.5, -6) on this
		// level.
		tempV3 = new Vector3(g.camaraLimX, g.camaraLimInf, g.camaraLimAtras);
		GameObject.Find("pivotCamara").transform.localPosition = tempV3;

		// Slot 0 holds the locomotive; the empty slots are free for wagons.
		g.trenes = new string[] {"w00","","","","","","","","",""};


		GameObject.Find("w00").transform.localPosition = new Vector3(-167f,0.87f,-14.7f);
		g.iTrenes=0;
		g.direccion = 1;
		// piloto is found on the first train entry and pilotoT on entry iTrenes. With iTrenes 0,
		// both come from w00.
		g.piloto = GameObject.Find(g.trenes[0] + "/pilotoF");
		g.pilotoT = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");
		// Only the Y rotation is forced to 90 degrees, so the other angles set in the scene are
		// kept.
		tempV3 = GameObject.Find("w00").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w00").transform.eulerAngles = tempV3;

		// Destroy is deferred to the end of the frame. The wagons disappear after Start finishes.
		MonoBehaviour.Destroy(GameObject.Find("w01"));
		MonoBehaviour.Destroy(GameObject.Find("w02"));
		MonoBehaviour.Destroy(GameObject.Find("w03"));

		GameObject.Find("metaFinal").transform.localPosition = new Vector3(4f,0.22f,0);
		GameObject.Find("efectoMeta").transform.localPosition = new Vector3(3.47f,5.55f,0);
		
		// These buffers stay in the scene with their effect renderer hidden. The buffers not
		// needed on this level are destroyed outright.
		GameObject.Find("tope202/boing").GetComponent<Renderer>().enabled = false;						
		GameObject.Find("tope203/boing").GetComponent<Renderer>().enabled = false;
		MonoBehaviour.Destroy(GameObject.Find("tope101"));
		MonoBehaviour.Destroy(GameObject.Find("tope201"));

		GameObject.Find("txtAyuda").GetComponent<Text>().text = texto06;
		// The bubble sits 100 units left of and 70 above the power-up button.
		tempV3 = GameObject.Find("GUIpotenciaMas").transform.localPosition;
		tempV3.x += -100;
		tempV3.y += 70;
		g.mensajeayuda.transform.localPosition = tempV3;
		g.mensajeayuda.transform.localScale = new Vector3(1,1,1);
		// It is placed now but left hidden here.
		g.mensajeayuda.SetActive(false);
		GameObject.Find("panelInfo").GetComponent<Image>().sprite = tuto1;
		// The level number is prefixed to the tutorial title, giving for example "1. " + texto01.
		GameObject.Find("mensaje1I").GetComponent<Text>().text = "1. " +texto01;
		GameObject.Find("mensaje2I").GetComponent<Text>().text = texto03;
		GameObject.Find("mensaje3I").GetComponent<Text>().text = texto09;
	}

	/// <summary>
	/// Level 2 adds wagon w01 on the track and shows the direction button for the first time. The
	/// help bubble points at that button.
	/// </summary>
	public virtual void defineNivel2()
	{
		g.moveSpeedMax = 9;
		g.potMax =13000;
		g.incremento = (int)(g.potMax/50f);
		g.camaraLimX = 3.5f;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		g.camaraLimAtras = -6;
		g.camaraLimAlante = 6;
		tempV3 = new Vector3(g.camaraLimX, g.camaraLimInf, g.camaraLimAtras);
		GameObject.Find("pivotCamara").transform.localPosition = tempV3;

		g.trenes = new string[] {"w00","","","","","","","","",""};


		// The locomotive starts at -56 and w01 at -140 on the z = -14.7 line.
		GameObject.Find("w00").transform.localPosition = new Vector3(-56f,0.87f,0.15f);
		GameObject.Find("w01").transform.localPosition = new Vector3(-140f,0.87f,-14.7f);
		g.iTrenes=0;
		g.direccion = 1;
		g.piloto = GameObject.Find(g.trenes[0] + "/pilotoF");
		g.pilotoT = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");
		tempV3 = GameObject.Find("w00").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w00").transform.eulerAngles = tempV3;
		tempV3 = GameObject.Find("w01").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w01").transform.eulerAngles = tempV3;
		
		MonoBehaviour.Destroy(GameObject.Find("w02"));
		MonoBehaviour.Destroy(GameObject.Find("w03"));

		GameObject.Find("metaFinal").transform.localPosition = new Vector3(4f,0.22f,0);
		GameObject.Find("efectoMeta").transform.localPosition = new Vector3(3.47f,5.55f,0);
		GameObject.Find("tope101/boing").GetComponent<Renderer>().enabled = false;						
		GameObject.Find("tope203/boing").GetComponent<Renderer>().enabled = false;
		GameObject.Find("tope202/boing").GetComponent<Renderer>().enabled = false;
		MonoBehaviour.Destroy(GameObject.Find("tope201"));

		GameObject.Find("txtAyuda").GetComponent<Text>().text = texto07;
		// Re-enabled before its position is read, because level 1 leaves it off.
		guisentido.SetActive(true);
		tempV3 = guisentido.transform.localPosition;
		tempV3.x += 100;
		tempV3.y += -70;
		g.mensajeayuda.transform.localPosition = tempV3;
		// The bubble is mirrored horizontally to point the other way. txtAyuda is mirrored too, so
		// the two flips cancel and the text still reads forward.
		g.mensajeayuda.transform.localScale = new Vector3(-1,1,1);
		GameObject.Find("txtAyuda").transform.localScale = new Vector3(-1,1,1);
		g.mensajeayuda.SetActive(false);
		GameObject.Find("panelInfo").GetComponent<Image>().sprite = tuto2;
		GameObject.Find("mensaje1I").GetComponent<Text>().text = "2. " +texto01;
		GameObject.Find("mensaje2I").GetComponent<Text>().text = texto03;
		GameObject.Find("mensaje3I").GetComponent<Text>().text = texto08;

	}

	/// <summary>
	/// Level 3 raises the limits again and removes the barrier. The help bubble points at the
	/// right-hand switch button, which Start leaves visible from this level on.
	/// </summary>
	public virtual void defineNivel3()
	{
		g.moveSpeedMax = 10;
		g.potMax =14000;
		g.incremento = (int)(g.potMax/50f);
		g.camaraLimX = 3.5f;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		g.camaraLimAtras = -6;
		g.camaraLimAlante = 6;
		tempV3 = new Vector3(g.camaraLimX, g.camaraLimInf, g.camaraLimAtras);
		GameObject.Find("pivotCamara").transform.localPosition = tempV3;

		g.trenes = new string[] {"w00","","","","","","","","",""};


		GameObject.Find("w00").transform.localPosition = new Vector3(-130f,0.87f,-14.7f);
		GameObject.Find("w01").transform.localPosition = new Vector3(22f,0.87f,-4.77f);
		g.iTrenes=0;
		g.direccion = 1;
		g.piloto = GameObject.Find(g.trenes[0] + "/pilotoF");
		g.pilotoT = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");
		tempV3 = GameObject.Find("w00").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w00").transform.eulerAngles = tempV3;

		tempV3 = GameObject.Find("w01").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w01").transform.eulerAngles = tempV3;

		MonoBehaviour.Destroy(GameObject.Find("w02"));
		MonoBehaviour.Destroy(GameObject.Find("w03"));
		GameObject.Find("tope101/boing").GetComponent<Renderer>().enabled = false;						
		GameObject.Find("tope203/boing").GetComponent<Renderer>().enabled = false;
		GameObject.Find("tope202/boing").GetComponent<Renderer>().enabled = false;
		MonoBehaviour.Destroy(GameObject.Find("tope201"));
		MonoBehaviour.Destroy(GameObject.Find("barrera"));

		GameObject.Find("metaFinal").transform.localPosition = new Vector3(4f,0.22f,0);
		GameObject.Find("efectoMeta").transform.localPosition = new Vector3(3.47f,5.55f,0);

		GameObject.Find("txtAyuda").GetComponent<Text>().text = texto10;
		// This Find works only because nivelActual is 3 here, so Start has not deactivated
		// GUIderecha.
		tempV3 = GameObject.Find("GUIderecha").transform.localPosition;
		tempV3.x += 90;
		tempV3.y += 60;
		g.mensajeayuda.transform.localPosition = tempV3;
		g.mensajeayuda.transform.localScale = new Vector3(-1,1,1);
		GameObject.Find("txtAyuda").transform.localScale = new Vector3(-1,1,1);
		g.mensajeayuda.SetActive(false);

		GameObject.Find("panelInfo").GetComponent<Image>().sprite = tuto3;
		GameObject.Find("mensaje1I").GetComponent<Text>().text = "3. " +texto01;
		GameObject.Find("mensaje2I").GetComponent<Text>().text = texto03;
		GameObject.Find("mensaje3I").GetComponent<Text>().text = texto08;	
	}

	/// <summary>
	/// Level 4 uses all four wagons and starts with w03 already listed after the locomotive. The
	/// goal moves further along the track, and the bubble points at the uncouple button.
	/// </summary>
	public virtual void defineNivel4()
	{
		g.moveSpeedMax = 11;
		g.potMax =15000;
		g.incremento = (int)(g.potMax/50f);
		g.camaraLimX = 3.5f;
		g.camaraLimSup = 5.5f;
		g.camaraLimInf = 1.5f;
		// The camera may move further back here (-10 instead of -6), which leaves room for the
		// longer train.
		g.camaraLimAtras = -10;
		g.camaraLimAlante = 6;
		tempV3 = new Vector3(g.camaraLimX, g.camaraLimInf, g.camaraLimAtras);
		GameObject.Find("pivotCamara").transform.localPosition = tempV3;

		// Two entries are filled, the locomotive and w03. This agrees with iTrenes = 1 below.
		g.trenes = new string[] {"w00","w03","","","","","","","",""};


		GameObject.Find("w00").transform.localPosition = new Vector3(-142,0.87f,-14.7f);
		GameObject.Find("w02").transform.localPosition = new Vector3(10f,0.87f,-4.77f);
		GameObject.Find("w01").transform.localPosition = new Vector3(1.63f,0.87f,0.04f);
		// w03 starts 5.9 units behind w00 (-147.9 against -142).
		GameObject.Find("w03").transform.localPosition = new Vector3(-147.9f,0.87f,-14.6f);
		// The locomotive gets mass 1 and w03 gets mass 200.
		GameObject.Find("w00").GetComponent<Rigidbody>().mass = 1;
		GameObject.Find("w03").GetComponent<Rigidbody>().mass = 200;

		// Index 1 is the last filled slot. pilotoT is taken from "w03/pilotoT" while piloto stays
		// on w00.
		g.iTrenes=1;
		g.direccion = 1;
		g.piloto = GameObject.Find(g.trenes[0] + "/pilotoF");
		g.pilotoT = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");
		tempV3 = GameObject.Find("w00").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w00").transform.eulerAngles = tempV3;

		tempV3 = GameObject.Find("w01").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w01").transform.eulerAngles = tempV3;

		tempV3 = GameObject.Find("w02").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w02").transform.eulerAngles = tempV3;

		tempV3 = GameObject.Find("w03").transform.eulerAngles;
		tempV3.y = 90;
		GameObject.Find("w03").transform.eulerAngles = tempV3;

		GameObject.Find("tope101/boing").GetComponent<Renderer>().enabled = false;						
		GameObject.Find("tope201/boing").GetComponent<Renderer>().enabled = false;
		GameObject.Find("tope202/boing").GetComponent<Renderer>().enabled = false;
		MonoBehaviour.Destroy(GameObject.Find("tope203"));
		MonoBehaviour.Destroy(GameObject.Find("barrera"));

		// The goal effect stays 0.53 left of and 5.55 above the goal, as on the earlier levels
		// (27.47 against 28).
		GameObject.Find("metaFinal").transform.localPosition = new Vector3(28f,0.22f,0);
		GameObject.Find("efectoMeta").transform.localPosition = new Vector3(27.47f,5.55f,0);

		GameObject.Find("txtAyuda").GetComponent<Text>().text = texto11;
		tempV3 = GameObject.Find("GUIdesengancheT").transform.localPosition;
		tempV3.x += -140;
		tempV3.y += -80;
		g.mensajeayuda.transform.localPosition = tempV3;
		// This time the bubble is flipped vertically. txtAyuda gets the same flip so its text is
		// not upside down.
		g.mensajeayuda.transform.localScale = new Vector3(1,-1,1);
		GameObject.Find("txtAyuda").transform.localScale = new Vector3(1,-1,1);
		g.mensajeayuda.SetActive(false);

		GameObject.Find("panelInfo").GetComponent<Image>().sprite = tuto4;
		GameObject.Find("mensaje1I").GetComponent<Text>().text = "4. " +texto01;
		GameObject.Find("mensaje2I").GetComponent<Text>().text = texto03;
		GameObject.Find("mensaje3I").GetComponent<Text>().text = texto12;	
	}
}
