// The player's inputs (jobs 2, 6, 7, 8 and 16).
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static partida;

public class pruebasEntradas
{
	[Fact]
	public void entrar_usuario_nuevo_luego_conocido_y_nombre_de_una_letra()
	{
		// A one-letter name is refused, so the scene stays at inicio.
		partida p = new partida().haz("leeNombre a", "controlUsuario");
		Assert.Equal("inicio", motor.escena);
		// "Ana" is stored and shown as "ana", so names are lowercased before they are used.
		Assert.Contains("tmensaje: Erabiltzaile berria: ana", p.haz("leeNombre Ana", "controlUsuario").salida.ToString());
		Assert.Equal("menuIni", motor.escena);
		string guardado = File.ReadAllText(p.prefs), usuario = g.idOrdenador + "ana";
		foreach (string dato in new[] { "Nivel\tI\t1", "Dificil\tI\t2", "PuntosM\tI\t0", "PuntosP\tI\t0" }) Assert.Contains(usuario + dato, guardado);
		// The file is edited directly, so the second run, which shares it through archivo, loads
		// the changed difficulty and points.
		File.WriteAllText(p.prefs, guardado.Replace("Dificil\tI\t2", "Dificil\tI\t3").Replace("PuntosP\tI\t0", "PuntosP\tI\t90"));
		partida luego = new partida(archivo: p.prefs).haz("leeNombre ana", "controlUsuario");
		Assert.Contains("tmensaje: Erabiltzailea: ana", luego.salida.ToString());
		Assert.Equal(3, g.dificultad);
		Assert.Equal(90, g.puntosp);
		Assert.Equal(usuario, g.userNombreGuardado);
	}

	[Fact]
	public void el_menu_lleva_a_tutoriales_mision_o_viaje_libre()
	{
		new partida().entra().haz("eligeMenu 1");
		Assert.Equal("previoTutos", motor.escena);
		new partida().entra().haz("eligeMenu 2");
		Assert.Equal("menuJuego", motor.escena);
		new partida().entra().haz("eligeMenu 3", "frames 1");
		Assert.Equal("escena2", motor.escena);
		// Free travel loads escena2 with level 6 and difficulty 1, with no difficulty or region
		// chosen.
		Assert.Equal(6, g.nivelActual);
		Assert.Equal(1, g.dificultad);
		Assert.Equal("Bidaiatu libreki", texto("mensaje1I"));
		Assert.Equal("Euskadin zehar libreki bidaiatu", texto("mensaje3I"));
	}

	[Fact]
	public void lista_de_tutoriales_limpia_el_mensaje_y_abre_el_elegido()
	{
		partida p = new partida().entra().haz("eligeMenu 1");
		// The text is set after the scene has loaded, so a single frame must be what clears it.
		GameObject.Find("tmensaje").GetComponent<Text>().text = "x";
		p.haz("frames 1");
		Assert.Equal("", texto("tmensaje"));
		p.haz("eligeTutorial 3", "frames 1");
		Assert.Equal("escena1", motor.escena);
		Assert.Equal(3, g.nivelActual);
		Assert.Equal("3. tutoriala", texto("mensaje1I"));
	}

	[Fact]
	public void preparar_mision_dificultad_y_region()
	{
		partida p = new partida().entra().haz("eligeMenu 2", "frames 1");
		// Difficulty 2 is the default: its toggle is on and the score image shows that script's
		// dificultad2 sprite.
		Assert.True(obj("Toggle2").GetComponent<Toggle>().isOn);
		Assert.False(obj("Toggle1").GetComponent<Toggle>().isOn || obj("Toggle3").GetComponent<Toggle>().isOn);
		Assert.Same(obj("SCRIPTS").GetComponent<ocultaPanelOrigen>().dificultad2, obj("puntuacion").GetComponent<Image>().overrideSprite);
		p.haz("eligeDificultad 3", "eligeAmbito 3");
		Assert.Contains("tmensaje1: Kargatzen... itxaron / Euskadi osoa kargatzen...", p.salida.ToString());
		Assert.Equal("escena2", motor.escena);
		Assert.Contains(g.idOrdenador + "anaDificil\tI\t3", File.ReadAllText(p.prefs));
		// Region 3 limits the origin to 8-10, and the destination and the three car stations to
		// 40-83, all different, matching the ranges of the name arrays in g.
		Assert.InRange(g.origen, 8, 10);
		int[] estaciones = { g.destino, g.lvagones[1], g.lvagones[2], g.lvagones[3] };
		Assert.All(estaciones, e => Assert.InRange(e, 40, 83));
		Assert.Equal(4, estaciones.Distinct().Count());
		// ordenVagones is some ordering of the four car names, so sorting it gives them back.
		Assert.Equal(new[] { "w00", "w01", "w02", "w03" }, g.ordenVagones.OrderBy(v => v));
	}

	// parada de agua: el tren quieto sobre gizmop
	static partida pregunta()
	{
		partida p = mision(1).haz("frames 1");
		GameObject gizmop = suelo("gizmop");
		GameObject.Find("gizmop/grifo").transform.localPosition = new Vector3(0, 3, 0);
		p.haz("empiezaFinalizaJuego", "frames 2");
		// Substring(9) drops the nine-digit prefix that each question line carries before its
		// text.
		Assert.Contains(texto("canvasPregunta"), g.preguntas.Where(q => q != null).Select(q => q.Substring(9)));
		Assert.Equal(new Vector3(0, 2.4f, 0), obj("descargaAgua").transform.position);
		return p;
	}

	[Fact]
	public void respuesta_correcta_da_puntos_y_carbon()
	{
		partida p = pregunta();
		float carbon = g.crono;
		// Each answer line begins with a three-character label, and g.correcta counts from 1.
		string correcta = texto("canvasRespuestas").Split('\n')[g.correcta - 1].Substring(3);
		Assert.Contains(correcta, g.respuestas);
		p.haz("responde " + g.correcta);
		// A right answer adds 30 points and 50 to crono.
		Assert.Equal(30, g.parcialPuntos);
		Assert.Equal(carbon + 50, g.crono);
		Assert.StartsWith("Erantzun zuzena", texto("canvasRespuestas"));
		Assert.Equal("aplausos", obj("Conductor").GetComponent<Animator>().reproduciendo);
		// After 75 frames the points reach the display and hayPregunta is 3; moving the train to
		// z=10, off gizmop, sets it back to 0 on the next frame.
		p.haz("frames 75");
		Assert.Equal("30", texto("textPuntos"));
		Assert.Equal(3, g.hayPregunta);
		obj("w00").transform.position = new Vector3(0, 0, 10);
		p.haz("frames 1");
		Assert.Equal(0, g.hayPregunta);
	}

	[Fact]
	public void respuesta_incorrecta_no_da_nada()
	{
		// correcta % 3 + 1 always picks another of the three options: 1 gives 2, 2 gives 3, 3
		// gives 1.
		partida p = pregunta().haz("responde " + (g.correcta % 3 + 1));
		Assert.Equal("Erantzun okerra", texto("canvasRespuestas"));
		Assert.Equal(0, g.parcialPuntos);
		Assert.Equal("lloros", obj("Conductor").GetComponent<Animator>().reproduciendo);
	}
}
