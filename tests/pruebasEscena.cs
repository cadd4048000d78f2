// Jobs 9-15, 19 (difficulty 1), 20 (mensajesError's cases), 22 and 23: the play scenes.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static partida;

public class pruebasEscena
{
	[Fact]
	public void tutorial_4_se_prepara_con_su_convoy()
	{
		new partida().entra().haz("eligeMenu 1", "frames 1", "eligeTutorial 4", "frames 1");
		Assert.Equal("escena1", motor.escena);
		// Tutorial 4 starts with w00 coupled to w03, so iTrenes is 1.
		Assert.Equal(new[] { "w00", "w03" }, g.trenes[..2]);
		Assert.Equal(1, g.iTrenes);
		Assert.Equal(15000, g.potMax);
		// The coupled car carries 200 while the locomotive carries 1; the reverse-direction test
		// gives w00 200 instead.
		Assert.Equal(200, cuerpo("w03").mass);
		Assert.Equal(1, cuerpo("w00").mass);
		// This buffer is removed from the scene for this tutorial.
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
		// Station objects are placed before the first frame, so the scene's setup reads these
		// positions.
		GameObject.Find("or_" + (100 + g.origen)).transform.position = origen;
		GameObject.Find("de_" + (100 + g.destino)).transform.position = meta;
		GameObject.Find("de_" + (100 + g.lvagones[2])).transform.position = new Vector3(7, 0, 7);
		p.haz("frames 1");
		// fin adds "n" to a name ending in a vowel and "en" otherwise: "Bilbo" becomes "Bilbon",
		// "Irun" becomes "Irunen".
		string fin(int i) { string n = g.localidadFin[g.lvagones[i]]; return n + ("aeiou".Contains(n[^1]) ? "n" : "en"); }
		Assert.Equal("Jatorria: " + g.localidadIni[g.origen] + "\nHelmuga: " + g.localidadFin[g.destino]
			+ "\n\n Badaude bagoiak: " + fin(1) + ", " + fin(2) + " eta " + fin(3), texto("mensaje2I"));
		Assert.Equal("Helmugara heltzeko derrigorrezko ordena", texto("mensaje3I"));
		Assert.Equal("50", texto("textTime"));
		Assert.Equal(origen, obj("w00").transform.position);
		// The goal effect sits 5 above the goal, and car w02 sits 1 above its station.
		Assert.Equal(meta + new Vector3(0, 5, 0), obj("efectoMeta").transform.position);
		Assert.Equal(meta, obj("gizmoChicaSaludando").transform.position);
		Assert.Equal(new Vector3(7, 1, 7), obj("w02").transform.position);
		inicializaNiveles ini = obj("SCRIPTS").GetComponent<inicializaNiveles>();
		Sprite[] iconos = { ini.w00, ini.w01, ini.w02, ini.w03 };
		// Substring(1) turns a name like "w02" into 2, which picks the icon the car in that
		// position should show.
		for (int i = 0; i < 4; i++)
			Assert.Same(iconos[int.Parse(g.ordenVagones[i].Substring(1))], obj("vagon" + i).GetComponent<Image>().overrideSprite);
	}

	[Fact]
	public void jugar_pausar_y_mapa()
	{
		partida p = enJuego();
		Assert.Equal(1, g.juego);
		Assert.False(obj("mascaraMenu").activeSelf);
		Assert.Equal("baseMensajesSalida", obj("baseMensajesIni").GetComponent<Animation>().reproduciendo);
		// The level help pauses the game: juego becomes 0, miError 90 and the menu mask appears;
		// empiezaFinalizaJuego resumes play.
		p.haz("ayudaNivel");
		Assert.Equal(0, g.juego);
		Assert.Equal(90, g.miError);
		Assert.True(obj("mascaraMenu").activeSelf);
		p.haz("empiezaFinalizaJuego");
		Assert.Equal(1, g.juego);
		// With w00 at (1830, 0, 683) facing 90 degrees, the map is expected at (149.625, 714.925),
		// and the marker at 270 degrees with its y scale flipped to -1.
		obj("w00").transform.position = new Vector3(1830, 0, 683);
		obj("w00").transform.eulerAngles = new Vector3(0, 90, 0);
		p.haz("ayudaMapa");
		Assert.True(obj("panelMapa").activeSelf);
		Assert.Equal(149.625f, obj("mapaGrande").transform.localPosition.x, 3);
		Assert.Equal(714.925f, obj("mapaGrande").transform.localPosition.y, 3);
		Assert.Equal(270f, obj("punto").transform.eulerAngles.z, 3);
		Assert.Equal(-1, obj("punto").transform.localScale.y);
		p.haz("ocultaMapa");
		Assert.False(obj("panelMapa").activeSelf);
	}

	[Fact]
	public void conducir_potencia_aguja_movimiento_y_freno()
	{
		partida p = enJuego().haz("acelerando", "frames 9");
		// Nine frames give ten increments of power; 50 more frames reach potMax, and power stays
		// there.
		Assert.Equal(10 * g.incremento, g.potencia);
		p.haz("frames 50");
		Assert.Equal(g.potMax, g.potencia);
		Assert.Equal(0, obj("panelOculta").transform.localPosition.y);
		Assert.Equal(-140, obj("potencia").transform.localPosition.y);
		Assert.True(obj("w00").transform.position.z > 0.5f);
		Assert.True(g.moveSpeed > 1);
		// Releasing the pedal and slowing for 60 frames brings power back to 0.
		p.haz("sueltaPedal", "desacelerando", "frames 60", "sueltaPedal");
		Assert.Equal(0, g.potencia);
		// After an emergency brake and 150 frames, w00 is kinematic and its speed is 0.
		p.haz("frenadaEmergencia", "frames 150");
		Assert.True(cuerpo("w00").isKinematic);
		Assert.Equal(0, g.moveSpeed);
	}

	[Fact]
	public void cambio_de_sentido_masas_pilotos_y_camara()
	{
		// Reversing sets direccion to -1, gives w00 mass 200 and swaps the two pilot lights
		// between piloto and pilotoT.
		partida p = enJuego().haz("cambiandoCamara", "cambioSentido", "frames 30");
		Assert.Equal(-1, g.direccion);
		Assert.Equal(200, cuerpo("w00").mass);
		Assert.Same(GameObject.Find("w00/pilotoT"), g.piloto);
		Assert.Same(GameObject.Find("w00/pilotoF"), g.pilotoT);
		// The camera was switched once before reversing, so the rear camera (number 3) is active
		// and the pivot has moved to z of at least 6.
		Assert.Equal(-1, g.camaraZ);
		Assert.True(obj("pivotCamara").transform.localPosition.z >= 6);
		Assert.Equal(3, g.camaraActual);
		Assert.True(obj("camaraTrasera").activeSelf);
		Assert.False(obj("camaraFrontal").activeSelf);
	}

	[Fact]
	public void camaras_en_ciclo_y_pivote_entre_ccr_y_ccc()
	{
		partida p = enJuego(1, "ccr");
		string[] camaras = { "MainCamera", "camaraFrontal", "camaraTrasera", "camaraLateral" };
		// Each press moves to the next of the four cameras, so after i presses camera i % 4 is on;
		// the fourth press returns to MainCamera.
		for (int i = 1; i <= 4; i++)
		{
			p.haz("cambiandoCamara");
			for (int j = 0; j < 4; j++) Assert.Equal(j == i % 4, obj(camaras[j]).activeSelf);
		}
		// On ccc, 40 frames bring the camera's x limit and the pivot's x back to 0.
		suelo("ccc", 10);
		obj("w00").transform.position = new Vector3(0, 0, 10);
		p.haz("frames 40");
		Assert.Equal(0, g.camaraLimX);
		Assert.Equal(0, obj("pivotCamara").transform.localPosition.x);
	}

	[Fact]
	public void marcas_de_via_agujas_y_bifurcaciones()
	{
		partida p = enJuego();
		GameObject w00 = obj("w00");
		// On tC1 both switch buttons appear, and choosing left shows only the left crossings and
		// arrows.
		suelo("tC1", 10);
		w00.transform.position = new Vector3(0, 0, 10);
		p.haz("frames 1");
		Assert.True(obj("GUIderecha").activeSelf && obj("GUIizquierda").activeSelf);
		p.haz("cambioViasIzq");
		Assert.True(obj("CRUCES_IZQ").activeSelf && obj("FLECHAS_IZQ").activeSelf);
		Assert.False(obj("CRUCES_DER").activeSelf || obj("FLECHAS_DER").activeSelf);
		// On thD the right button and the left arrows hide while the right crossings show.
		suelo("thD", 20);
		w00.transform.position = new Vector3(0, 0, 20);
		p.haz("frames 3");
		Assert.False(obj("GUIderecha").activeSelf || obj("FLECHAS_IZQ").activeSelf);
		Assert.True(obj("CRUCES_DER").activeSelf);
		// On trigerEntrada only the entry guide of the fork shows.
		suelo("trigerEntrada", 30);
		w00.transform.position = new Vector3(0, 0, 30);
		p.haz("frames 3");
		Assert.True(obj("guiaBifurcacionEntrada").activeSelf);
		Assert.False(obj("guiaBifurcacionSalida").activeSelf);
	}

	[Fact]
	public void la_plataforma_gira_45_grados_un_grado_por_frame()
	{
		// The cambia1 floor under the start point lets the train reach the cambio1 turntable at
		// z=10.
		partida p = enJuego(1, "cambia1");
		suelo("cambio1", 10);
		obj("w00").transform.position = new Vector3(0, 0, 10);
		p.haz("frames 1");
		Assert.True(g.estoyEnCambiador);
		Assert.True(obj("GUIderecha").activeSelf);
		// The turntable turns one degree per frame: 44 after 43 frames, with the button hidden
		// while it turns; one more frame reaches 45, stops it and shows the button again.
		p.haz("cambioViasDer", "frames 43");
		Assert.Equal(44f, obj("girante1").transform.eulerAngles.y, 3);
		Assert.False(obj("GUIderecha").activeSelf);
		p.haz("frames 1");
		Assert.Equal(0, g.sentidoGiro);
		Assert.Equal(45f, obj("girante1").transform.eulerAngles.y, 3);
		Assert.True(obj("GUIderecha").activeSelf);
	}

	[Fact]
	public void al_entrar_en_cambia_la_plataforma_se_pone_como_el_tren()
	{
		partida p = mision(1);
		// The platform is set to 90 degrees before the first frame, while the train faces 0;
		// entering cambia2 starts a turn that ends with the platform at 180.
		GameObject.Find("girante2").transform.eulerAngles = new Vector3(0, 90, 0);
		p.haz("frames 1");
		obj("w00").transform.eulerAngles = Vector3.zero;
		suelo("cambia2", 10);
		p.haz("empiezaFinalizaJuego");
		obj("w00").transform.position = new Vector3(0, 0, 10);
		p.haz("frames 2");
		Assert.Equal(1, g.sentidoGiro);
		p.haz("frames 95");
		Assert.Equal(0, g.sentidoGiro);
		Assert.Equal(180f, obj("girante2").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void llegada_con_dificultad_1_termina_bien_guarda_puntos_y_vuelve()
	{
		// With the destination floor under the train, 151 frames finish the mission at difficulty
		// 1 with 500 mission points, saved under the player's key; a further press returns to
		// menuJuego.
		partida p = mision(1).haz("frames 1");
		suelo("de_" + (100 + g.destino));
		p.haz("empiezaFinalizaJuego", "frames 151");
		Assert.Equal("Oso ondo!", texto("mensaje1I"));
		Assert.Equal("Proba gaindituta", texto("mensaje3I"));
		Assert.Equal(9, g.juego);
		Assert.Equal(500, g.puntosm);
		Assert.Contains("anaPuntosM\tI\t500", File.ReadAllText(p.prefs));
		Assert.Equal("aplausos", obj("chicaEstacion").GetComponent<Animator>().reproduciendo);
		p.haz("empiezaFinalizaJuego");
		Assert.Equal("menuJuego", motor.escena);
	}

	[Fact]
	public void mensajesError_muestra_cada_caso()
	{
		partida p = mision(3).haz("frames 1");
		// Each error code sets its own title and detail texts; code 3 also hides the last car
		// icon, and once every case has run, puntosm stands at 1500.
		var casos = new (int, string, string)[] {
			(1, "Errorea", "Trenak trenbideko tope batekin talka egin du"), (2, "Errorea", "Ikatz guztia gastatu egin duzu"),
			(3, "Errorea", ""), (4, "Errorea", "Bagoiak ez daude ordena egokian"), (90, "Amaitu gabeko misioa", ""), (99, "Oso ondo!", "Proba gaindituta") };
		foreach (var (error, uno, tres) in casos)
		{
			g.miError = error;
			p.haz("mensajesError");
			Assert.Equal(uno, texto("mensaje1I"));
			Assert.Equal(tres, texto("mensaje3I"));
			if (error == 3) Assert.False(obj("vagon3").activeSelf);
		}
		Assert.Equal(1500, g.puntosm);
	}

	[Fact]
	public void la_chica_de_la_estacion_mira_a_la_camara_de_pie()
	{
		partida p = mision(1).haz("frames 1");
		// The camera is 10 along x and 10 along z from the origin, so turning toward it gives a
		// yaw of 45; x and z are reset so she stands upright.
		obj("MainCamera").transform.position = new Vector3(10, 4, 10);
		obj("chicaEstacion").transform.eulerAngles = new Vector3(20, 0, 30);
		p.haz("frames 1");
		Vector3 e = obj("chicaEstacion").transform.eulerAngles;
		Assert.Equal(0f, e.x, 3);
		Assert.Equal(45f, e.y, 3);
		Assert.Equal(0f, e.z, 3);
	}

	[Fact]
	public void controlConvoys1_solo_acepta_el_convoy_del_tutorial()
	{
		// The default tutorial convoy, w00 and w03, gives error 4, while the order w02, w01, w00
		// is accepted with 0.
		partida p = new partida().entra().haz("eligeMenu 1", "frames 1", "eligeTutorial 4", "frames 1", "controlConvoys1");
		Assert.Equal(4, g.miError);
		g.miError = 0;
		g.trenes = new[] { "w02", "w01", "w00", "", "" };
		p.haz("controlConvoys1");
		Assert.Equal(0, g.miError);
	}
}
