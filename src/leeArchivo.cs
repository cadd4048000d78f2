/*
 * Fills the shared g tables on wake: it starts an asynchronous top-ten download, then splits the
 * bundled question and answer assets into lines. The texto field is scratch shared by every
 * parser; each sets it right before parsing, the download only once its response arrives. A failed
 * download swaps the wifi icon and shows the error instead.
 */
using UnityEngine.UI;   // para poder usar Text
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;

public class leeArchivo : MonoBehaviour {
	private string url;
	public Sprite wifino;
	string texto;
	public TextAsset preguntas;
	public TextAsset respuestas;


	void Awake ()
	{
		
		g.topten = new string[12]{"#","#","#","#","#","#","#","#","#","#","#","#"};
		g.preguntas  = new string[275];
		g.respuestas  = new string[450];
		g.indicep = 0; 
		g.indicer = 0;
		g.internet = false;
		StartCoroutine (leeTopTen ("https://www.scores.example/TrainGame/TopTen/top.txt" ));
		leePreguntas ();
		leeRespuestas ();
	}
	IEnumerator leeTopTen(string uri)
	{
		using (UnityWebRequest webRequest = UnityWebRequest.Get(uri))
		{
			yield return webRequest.SendWebRequest();
			if (webRequest.isNetworkError || webRequest.isHttpError)
			{
				GameObject.Find ("wifi").GetComponent<Image> ().overrideSprite = wifino;
				GameObject.Find ("ttopten").GetComponent<Text> ().text = webRequest.error;
				g.internet = false;
			} else {
				GameObject.Find ("wifi").SetActive (false);
				g.internet = true;
				texto = webRequest.downloadHandler.text;
				descomponeTopTen ();
			}
		}

	}
		
	public virtual void descomponeTopTen ()
	{
		g.minimoParaTopTen = 0;
		string sss="";
		string sa;
		int index;
		int pp = 0;
		// Records are fixed 20-character slots, so 60 characters give three; the first 7 hold the
		// score and the 10 from offset 10 the label.
		int nmax = texto.Length / 20;
		g.cadenaTopTen = "";
		for (int b = 0; b < nmax; b++) {
			sa = texto.Substring (b*20, 20);
			g.topten [b] = sa;
			Debug.Log ("alista="+sa);
			pp = int.Parse(sa.Substring (0, 7));
			// Padding then keeping the last 7 characters right-aligns the score, so 42 becomes
			// five spaces then 42.
			sss = "       " + pp.ToString ();
			index = sss.Length;
			sss = sss.Substring (index - 7);
			g.cadenaTopTen = g.cadenaTopTen +sss+ " - " + texto.Substring (b*20+10, 10) + "\n";
		}
		// Holds the last parsed record's score, or 0 when the text is shorter than one slot.
		g.minimoParaTopTen = pp;
		GameObject.Find ("ttopten").GetComponent<Text> ().text = g.cadenaTopTen;
	}
		void leePreguntas()
		{
			texto = preguntas.text;
		descomponePreguntas ();
		}
		void leeRespuestas()
		{
			texto = respuestas.text;
		descomponeRespuestas ();
		}
	public virtual void descomponePreguntas ()
	{
		char letra;
		string sumLetra;
		int largo = texto.Length;
		sumLetra = "";
		for (int indice = 0; indice < largo; indice++) {
			letra = texto [indice];
			// A '\r' ends a line and the following character is skipped; lines of three or fewer
			// characters are dropped, and text after the final '\r' is never stored.
			if (letra != '\r') {
				sumLetra = sumLetra + letra.ToString ();
			} else {
				if (sumLetra.Length > 3) {
					g.preguntas [g.indicep] = sumLetra;
					g.indicep++;
				}
				sumLetra = "";
				indice++;
			}
		}
		// Leaves indicep at the last filled index, or -1 when none.
		g.indicep--;
		Debug.Log ("ultimo indice preguntas=" + g.indicep.ToString());
	}
	public virtual void descomponeRespuestas ()
	{
		char letra;
		string sumLetra;
		int largo = texto.Length;
		sumLetra = "";
		for (int indice = 0; indice < largo; indice++) {
			letra = texto [indice];
			if (letra != '\r') {
				sumLetra = sumLetra + letra.ToString ();
			} else {
				// Unlike questions, any non-empty answer line is kept.
				if (sumLetra.Length > 0) {
					g.respuestas [g.indicer] = sumLetra;
					g.indicer++;
				}
				sumLetra = "";
				indice++;
			}
		}
		g.indicer--;
		Debug.Log ("ultimo indice respuestas=" + g.indicer.ToString());
	}


}
