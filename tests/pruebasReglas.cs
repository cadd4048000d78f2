// Coal, buffers and coupling (jobs 17, 18, 19 at difficulties 2 and 3, 20).
using System.Linq;
using UnityEngine;
using Xunit;
using static partida;

public class pruebasReglas
{
	/// <summary>
	/// Accelerating for 100 frames drives w00 from z 0 into the box tope30 placed at z 3.5 on its
	/// track; g.nombreVagonTopado records which car hit it, and the upward y velocity shows the car
	/// was thrown up.
	/// </summary>
	[Fact]
	public void chocar_con_un_tope_termina_la_partida()
	{
		partida p = enJuego();
		coche("w00", 0);
		caja("tope30", 0, 0, 3.5f);
		p.haz("acelerando", "frames 100");
		Assert.Equal("w00", g.nombreVagonTopado);
		Assert.Equal(9, g.juego);
		Assert.True(cuerpo("w00").velocity.y > 0);
		p.haz("frames 150");
		Assert.Equal("Trenak trenbideko tope batekin talka egin du", texto("mensaje3I"));
	}

	[Fact]
	public void sin_carbon_termina_la_partida()
	{
		// After 100 frames the timer text reads 47. The 2450 further frames run it out, which the
		// test detects through miError 2 and juego 9.
		partida p = enJuego(3).haz("frames 100");
		Assert.Equal("47", texto("textTime"));
		p.haz("frames 2450");
		Assert.Equal(2, g.miError);
		Assert.Equal(9, g.juego);
		p.haz("frames 150");
		Assert.Equal("Ikatz guztia gastatu egin duzu", texto("mensaje3I"));
	}

	// el tren quieto en (0,0,0) se lleva por delante el vagon w01 y frena
	static partida conVagonDelante()
	{
		partida p = enJuego(2);
		coche("w00", 0);
		coche("w01", 4.5f);
		p.haz("acelerando", "frames 70", "sueltaPedal", "frenadaEmergencia", "frames 150");
		// w00 pushes w01 and ends up coupled behind it. trenes lists the train from index 0 up to
		// iTrenes, so iTrenes 1 means two coupled cars.
		Assert.Equal(new[] { "w01", "w00" }, g.trenes[..2]);
		Assert.Equal(1, g.iTrenes);
		return p;
	}

	// un vagon que rueda hasta el coche que va en cabeza por ese lado (1 delante, -1 detras)
	static void acopla(partida p, string vagon, int lado)
	{
		// trenes[0] is one end of the train and trenes[iTrenes] the other. The new car is placed 5
		// units beyond the chosen end and given a speed of 2 toward it, so it rolls in and couples
		// within 40 frames.
		string cabeza = lado == 1 ? g.trenes[0] : g.trenes[g.iTrenes];
		coche(vagon, obj(cabeza).transform.position.z + 5 * lado);
		cuerpo(vagon).velocity = new Vector3(0, 0, -2 * lado);
		int antes = g.iTrenes;
		p.haz("frames 40");
		Assert.Equal(antes + 1, g.iTrenes);
	}

	[Fact]
	public void un_vagon_se_engancha_por_cada_lado()
	{
		partida p = conVagonDelante();
		// Of the two cars, only w00 carries mass 200. Once w02 is coupled at the rear after
		// cambioSentido, w01 is the one with 200.
		Assert.Equal(200, cuerpo("w00").mass);
		Assert.Equal(1, cuerpo("w01").mass);
		Assert.Same(GameObject.Find("w01/pilotoF"), g.piloto);
		acopla(p.haz("cambioSentido"), "w02", -1);
		Assert.Equal(new[] { "w01", "w00", "w02" }, g.trenes[..3]);
		Assert.Equal(200, cuerpo("w01").mass);
	}

	// dificultad 3 parada en la meta: se enganchan los vagones en el orden pedido o con los dos primeros cambiados
	static partida convoy(bool enOrden)
	{
		partida p = mision(3).haz("frames 1");
		obj("w00").transform.eulerAngles = Vector3.zero;
		suelo("de_" + (100 + g.destino));
		coche("w00", 0);
		p.haz("empiezaFinalizaJuego", "frames 1");
		// Cloning keeps the swap from changing g.ordenVagones itself.
		string[] orden = (string[])g.ordenVagones.Clone();
		if (!enOrden) (orden[0], orden[1]) = (orden[1], orden[0]);
		// The cars that come before w00 in orden are coupled at the front from nearest to
		// farthest. The cars after it go on the rear, after a change of direction that is needed
		// only when such cars exist. For example, with k 1, orden[0] goes on the front, then the
		// train reverses and orden[2] and orden[3] go on the rear.
		int k = System.Array.IndexOf(orden, "w00");
		for (int i = k - 1; i >= 0; i--) acopla(p, orden[i], 1);
		if (k < 3) p.haz("cambioSentido");
		for (int i = k + 1; i < 4; i++) acopla(p, orden[i], -1);
		Assert.Equal(orden, g.trenes[..4]);
		return p.haz("frames 160");
	}

	[Fact]
	public void dificultad_3_gana_con_el_orden_pedido()
	{
		convoy(true);
		Assert.Equal("Oso ondo!", texto("mensaje1I"));
		Assert.Equal(9, g.juego);
		// 1500 + 3·100·3 gives an expected 2400 points.
		Assert.Equal(1500 + 3 * 100 * 3, g.puntosm);
	}

	[Fact]
	public void dificultad_3_en_otro_orden_no_termina_y_se_sigue()
	{
		partida p = convoy(false);
		Assert.Equal("Amaitu gabeko misioa", texto("mensaje1I"));
		Assert.Equal(0, g.puntosm);
		p.haz("empiezaFinalizaJuego");
		Assert.Equal(1, g.juego);
	}

	[Fact]
	public void desenganchar_suelta_el_vagon_salvo_en_un_cruce()
	{
		partida p = conVagonDelante();
		GameObject delantero = obj("GUIdesengancheF"), w01 = obj("w01");
		Assert.True(delantero.activeSelf);
		float z = w01.transform.position.z;
		p.haz("desenganchaVagonDelantero", "frames 80");
		Assert.Equal(new[] { "w00", "" }, g.trenes[..2]);
		Assert.Equal(0, g.iTrenes);
		Assert.Equal(1, g.juego);
		// The released w01 gets drag 1 and keeps rolling more than 0.5 past where it stood.
		Assert.Equal(1, cuerpo("w01").drag);
		Assert.True(w01.transform.position.z > z + 0.5f);
		Assert.False(delantero.activeSelf);
		partida enCruce = conVagonDelante();
		// A box named cruce placed under w01 hides the GUIdesengancheF button, so the uncouple
		// command is refused, iTrenes stays 1, and the refusal is written to salida.
		caja("cruce", 0, -0.6f, obj("w01").transform.position.z, 1, 8);
		enCruce.haz("frames 2", "desenganchaVagonDelantero", "frames 80");
		Assert.False(obj("GUIdesengancheF").activeSelf);
		Assert.Contains("? desenganchaVagonDelantero: its button GUIdesengancheF is hidden", enCruce.salida.ToString());
		Assert.Equal(1, g.iTrenes);
	}
}
