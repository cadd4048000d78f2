// The host's scene table (JOBS.md): which scripts go on which objects, with their inspector fields.
// The scenes themselves are not written: every other object is made when a script first finds it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class escenas
{
	// los botones que los scripts muestran y ocultan, por el metodo que llaman: oculto, no se puede pulsar
	public static readonly Dictionary<string, string> botones = new Dictionary<string, string> {
		{ "desenganchaVagonDelantero", "GUIdesengancheF" }, { "desenganchaVagonTrasero", "GUIdesengancheT" },
		{ "cambioViasDer", "GUIderecha" }, { "cambioViasIzq", "GUIizquierda" }, { "cambioSentido", "GUIsentido" } };

	public static void construye(string nombre)
	{
		GameObject scripts = GameObject.Find("SCRIPTS");
		switch (nombre)
		{
			case "inicio":
				pon<iniciaInicio>(scripts);
				leeArchivo lee = pon<leeArchivo>(scripts);
				lee.preguntas = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "preguntas.txt")));
				lee.respuestas = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "respuestas.txt")));
				break;
			case "menuIni":
				iniciaMenuIni menu = pon<iniciaMenuIni>(scripts);
				menu.panelintroduccion = GameObject.Find("panelIntroduccion");
				menu.panelmenu = GameObject.Find("panelMenu");
				break;
			case "previoTutos":
				pon<ocultaPanelTutoriales>(scripts);
				break;
			case "menuJuego":
				pon<ocultaPanelOrigen>(scripts);
				break;
			case "escena1":
				pon<funciones>(scripts);
				pon<inicializaNiveles14>(scripts);
				GameObject.Find("w00").GetComponent<Rigidbody>().mass = 200;
				break;
			case "escena2":
				pon<funciones>(scripts);
				pon<inicializaNiveles>(scripts);
				GameObject w00 = GameObject.Find("w00");
				pon<miLocomotoraControl>(w00);
				w00.GetComponent<Rigidbody>().mass = 200;
				for (int i = 0; i < 4; i++)
				{
					GameObject vagon = GameObject.Find("w0" + i);
					agujasControl agujas = pon<agujasControl>(vagon);
					agujas.yo = vagon;
					agujas.ind = i;
					if (i > 0) pon<vagonControl>(vagon);
				}
				GameObject via = GameObject.Find("via");
				via.transform.position = new Vector3(0, -1, 0);
				via.AddComponent<BoxCollider>().size = new Vector3(100000, 1, 100000);
				pon<niñaEstacion>(GameObject.Find("chicaEstacion")).mirara = GameObject.Find("MainCamera").transform;
				for (int i = 10; i < 58; i++) pon<topeControl>(GameObject.Find("tope" + i));
				break;
		}
	}

	// pone el script con sus sprites y sonidos en blanco
	static T pon<T>(GameObject go) where T : MonoBehaviour
	{
		T script = go.AddComponent<T>();
		foreach (FieldInfo campo in typeof(T).GetFields())
		{
			if (campo.FieldType == typeof(Sprite)) campo.SetValue(script, new Sprite { name = campo.Name });
			if (campo.FieldType == typeof(AudioClip)) campo.SetValue(script, new AudioClip { name = campo.Name });
		}
		return script;
	}
}
