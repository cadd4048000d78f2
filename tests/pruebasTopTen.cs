// The top ten on the server stand-in (jobs 3 with a server and 21).
using System.Collections.Generic;
using System.Net.Http;
using Xunit;
using static partida;

public class pruebasTopTen
{
	// mision de dificultad 1 terminada en la meta por un usuario conocido del ordenador 123
	static void llegada(string nombre, int puntosP, string web)
	{
		// The first argument seeds semicolon-separated name,type,value entries for computer 123,
		// giving the user Nivel 5 and PuntosP puntosP. The menu choices then start a difficulty 1
		// mission.
		partida p = new partida("idordenador,S,123;123" + nombre + "Nivel,I,5;123" + nombre + "PuntosP,I," + puntosP, web)
			.entra(nombre).haz("eligeMenu 2", "frames 1", "eligeDificultad 1", "eligeAmbito 1", "frames 1");
		suelo("de_" + (100 + g.destino));
		p.haz("empiezaFinalizaJuego", "frames 155");
		Assert.Equal("Oso ondo!", texto("mensaje1I"));
	}

	static string lista(string web) => new HttpClient().GetStringAsync(web + "/TopTen/ETTtop.txt").Result;

	[Fact]
	public void la_lista_del_servidor_se_muestra_al_empezar()
	{
		new partida(web: servidor());
		// The ten entries are shown with right-aligned points, and the last one, 900, becomes
		// g.minimoParaTopTen.
		Assert.StartsWith("   4500 - miren     \n   4100 - jon       \n", texto("ttopten"));
		Assert.EndsWith("    900 - asier     \n", texto("ttopten"));
		Assert.True(g.internet);
		Assert.Equal(900, g.minimoParaTopTen);
	}

	[Fact]
	public void un_total_que_entra_se_ordena_se_envia_y_se_relee()
	{
		string web = servidor();
		llegada("ana", 3000, web);
		// Each record is 20 characters: the points padded to 7 digits, the computer id 123, and
		// the name padded to 10. Ten records make 200 characters, so ana's record at index 3
		// starts at offset 60, asier drops off the end, and the new minimum is 1300.
		Assert.Equal("0003500123ana       ", g.topten[3]);
		Assert.Equal("0003300123unai      ", g.topten[4]);
		string nueva = lista(web);
		Assert.Equal(200, nueva.Length);
		Assert.Equal("0003500123ana       ", nueva.Substring(60, 20));
		Assert.DoesNotContain("asier", nueva);
		Assert.Equal(1300, g.minimoParaTopTen);
	}

	[Fact]
	public void una_lista_de_menos_de_diez_acoge_el_total_sin_huecos()
	{
		string web = servidor();
		// The list is replaced with just two records, so ana's record is inserted between them,
		// giving 60 characters with no empty slots.
		new HttpClient().PostAsync(web + "/TopTen/graba.asp", new FormUrlEncodedContent(new[] { KeyValuePair.Create("action", "send"),
			KeyValuePair.Create("dato", "0004500123miren     0001300123amaia     ") })).Wait();
		llegada("ana", 3000, web);
		Assert.Equal("0004500123miren     0003500123ana       0001300123amaia     ", lista(web));
	}

	[Fact]
	public void un_total_que_no_entra_deja_la_lista()
	{
		string web = servidor(), antes = lista(web);
		llegada("ana", 0, web);
		Assert.Equal(antes, lista(web));
	}

	[Fact]
	public void quien_ya_esta_con_mas_puntos_no_cambia()
	{
		string web = servidor(), antes = lista(web);
		// miren already holds 4500, so a lower total leaves the list unchanged and keeps miren
		// first.
		llegada("miren", 1000, web);
		Assert.Equal(antes, lista(web));
		Assert.StartsWith("0004500123miren", g.topten[0]);
	}
}
