// Jobs 9-15, 19 (difficulty 1), 20 (mensajesError's cases), 22 and 23: the play scenes.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static partida;

public class pruebasEscena
{
	// mision en marcha con el tren quieto en (0,0,0) mirando a +z
	static partida enJuego(int dificultad = 1, params string[] suelos)
	{
		partida p = mision(dificultad).haz("frames 1");
		obj("w00").transform.eulerAngles = Vector3.zero;
		foreach (string s in suelos) suelo(s);
		return p.haz("empiezaFinalizaJuego", "frames 1");
	}

	[Fact]
	public void tutorial_4_se_prepara_con_su_convoy()
	{
		new partida().entra().haz("eligeMenu 1", "frames 1", "eligeTutorial 4", "frames 1");
		Assert.Equal("escena1", motor.escena);
		Assert.Equal(new[] { "w00", "w03" }, g.trenes[..2]);
		Assert.Equal(1, g.iTrenes);
		Assert.Equal(15000, g.potMax);
		Assert.Equal(200, cuerpo("w03").mass);
		Assert.Equal(1, cuerpo("w00").mass);
		Assert.Null(GameObject.Find("tope203"));
		Assert.False(obj("mensajeAyuda").activeSelf);
		Assert.Equal("4. tutoriala", texto("mensaje1I"));
		Assert.Equal("Lotu bagoiak adierazitako ordenan", texto("mensaje3I"));
		Assert.Equal(new Vector3(-142, 0.87f, -14.7f), obj("w00").transform.localPosition);
	}

	[Fact]
	public void mision_nivel_5_textos_carbon_y_posiciones()
	{
		partida p = mision(3);
		Vector3 origen = new Vector3(30, 0, 40), meta = new Vector3(-50, 0, 10);
		GameObject.Find("or_" + (100 + g.origen)).transform.position = origen;
		GameObject.Find("de_" + (100 + g.destino)).transform.position = meta;
		GameObject.Find("de_" + (100 + g.lvagones[2])).transform.position = new Vector3(7, 0, 7);
		p.haz("frames 1");
		string fin(int i) { string n = g.localidadFin[g.lvagones[i]]; return n + ("aeiou".Contains(n[^1]) ? "n" : "en"); }
		Assert.Equal("Jatorria: " + g.localidadIni[g.origen] + "\nHelmuga: " + g.localidadFin[g.destino]
			+ "\n\n Badaude bagoiak: " + fin(1) + ", " + fin(2) + " eta " + fin(3), texto("mensaje2I"));
		Assert.Equal("Helmugara heltzeko derrigorrezko ordena", texto("mensaje3I"));
		Assert.Equal("50", texto("textTime"));
		Assert.Equal(origen, obj("w00").transform.position);
		Assert.Equal(meta + new Vector3(0, 5, 0), obj("efectoMeta").transform.position);
		Assert.Equal(meta, obj("gizmoChicaSaludando").transform.position);
		Assert.Equal(new Vector3(7, 1, 7), obj("w02").transform.position);
		inicializaNiveles ini = obj("SCRIPTS").GetComponent<inicializaNiveles>();
		Sprite[] iconos = { ini.w00, ini.w01, ini.w02, ini.w03 };
		for (int i = 0; i < 4; i++)
			Assert.Same(iconos[int.Parse(g.ordenVagones[i].Substring(1))], obj("vagon" + i).GetComponent<Image>().overrideSprite);
	}
}
