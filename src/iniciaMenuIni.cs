/*
 * Opens the main menu by restoring the saved user name, showing the menu panel and printing the
 * total points as the sum of both counters, with the id prefix cut off the name; eligeMenu maps
 * options 1 to 3 to scenes.
 */
using UnityEngine.UI;   // para poder usar Text
using UnityEngine.SceneManagement;
using UnityEngine;


public class iniciaMenuIni: MonoBehaviour {
	public GameObject panelintroduccion;
	public GameObject panelmenu;

	 public virtual void Awake ()
	{
		
	}

	void Start ()
	{
		g.userNombre = g.userNombreGuardado;
		panelmenu.SetActive (true);
		panelintroduccion.SetActive (false);
		int suma = g.puntosp + g.puntosm;
		GameObject.Find ("tmensaje").GetComponent<Text> ().text = "Erabiltzailea: "+g.userNombre.Substring(3) + "\nPuntuak: " + suma.ToString ()+ " (G:" + g.puntosp.ToString ()+ " + M:" + g.puntosm.ToString ()+")";

	}

	public virtual void eligeMenu (int opcion)
	{
		if (opcion == 1) SceneManager.LoadScene ("previoTutos");
		if (opcion == 2) SceneManager.LoadScene ("menuJuego");
		// Option 3 sets level 6 before loading escena2.
		if (opcion == 3) {
			g.nivelActual = 6;
			SceneManager.LoadScene ("escena2");
		}
	}
}
