/*
 * Reads or creates this computer's stored id on wake, takes a typed user name, and on confirmation
 * loads or creates that user's progress in PlayerPrefs before opening the menu scene. Every
 * per-user key is the lower-cased name prefixed with the id, and the shared g fields carry the
 * results to later scenes, so leeNombre must run before controlUsuario.
 */
using UnityEngine.UI;   // para poder usar Text
using UnityEngine.SceneManagement;
using UnityEngine;

public class iniciaInicio : MonoBehaviour {

	void Awake ()
	{
		Application.targetFrameRate = 50;
		g.idOrdenador = PlayerPrefs.GetString ("idordenador");
		if (g.idOrdenador == "")
		{
			// Random.value lies in 0 to 1, so pp runs from 100 to 988, always three digits, which
			// is why Substring(3) later strips exactly the id.
			int pp = (int)(Random.value * 888 + 100);
			PlayerPrefs.SetString ("idordenador", pp.ToString ());
			PlayerPrefs.Save ();
			g.idOrdenador = PlayerPrefs.GetString ("idordenador");
		}
	}

	public virtual void leeNombre(string nombre)
	{
		g.userNombre = nombre;
	}

	public virtual void controlUsuario()
	{
		if (g.userNombre.Length > 1)
		{
			g.userNombre = g.userNombre.ToLower ();
			g.userNombre = g.idOrdenador + g.userNombre;

			string ufi = g.userNombre+ "Dificil";
			string uni = g.userNombre+ "Nivel";
			string une = g.userNombre+ "Nene";
			string upm = g.userNombre+ "PuntosM";
			string upp = g.userNombre+ "PuntosP";
	
			// GetInt returns 0 for an absent key, so a zero level marks a new profile, which is
			// saved at level 1 with difficulty 2.
			if (PlayerPrefs.GetInt (uni) == 0) {
				g.nivelMax = 1;
				g.neneNumber = 1;
				g.puntosp = 0;
				g.puntosm = 0;
				g.dificultad = 2;
				PlayerPrefs.SetInt (uni, 1);
				PlayerPrefs.SetInt (une, 1);
				PlayerPrefs.SetInt (upm, 0);
				PlayerPrefs.SetInt (upp, 0);
				PlayerPrefs.SetInt (ufi, 2);
				PlayerPrefs.Save ();
				GameObject.Find ("tmensaje").GetComponent<Text> ().text = "Erabiltzaile berria: "+ g.userNombre.Substring (3);
			} else {
				g.nivelMax = PlayerPrefs.GetInt (uni);
				g.neneNumber = PlayerPrefs.GetInt (une);
				g.puntosm = PlayerPrefs.GetInt (upm);
				g.puntosp = PlayerPrefs.GetInt (upp);
				g.dificultad = PlayerPrefs.GetInt (ufi);
				GameObject.Find ("tmensaje").GetComponent<Text> ().text = "Erabiltzailea: "+g.userNombre.Substring(3);
			}
			g.userNombreGuardado = g.userNombre;
			SceneManager.LoadScene ("menuIni");
		}
	} 

}
