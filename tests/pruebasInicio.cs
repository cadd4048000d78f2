// Jobs 1, 3 (no server), 4 and 5: the start scene and the greeting.
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static partida;

public class pruebasInicio
{
	[Fact]
	public void idOrdenador_se_guarda_la_primera_vez_y_se_reutiliza()
	{
		partida p = new partida();
		// The machine id is a number from 100 to 988, saved as the string idordenador on the first
		// run.
		Assert.InRange(int.Parse(g.idOrdenador), 100, 988);
		Assert.Contains("idordenador\tS\t" + g.idOrdenador, File.ReadAllText(p.prefs));
		string id = g.idOrdenador;
		// A second run on the same file reads the id back instead of making a new one.
		new partida(archivo: p.prefs);
		Assert.Equal(id, g.idOrdenador);
	}

	[Fact]
	public void sin_servidor_el_wifi_cambia_y_ttopten_muestra_el_error()
	{
		new partida();
		// UNITY_WEB_HOST is unset, so the top-ten request fails with this text, the no-wifi sprite
		// shows and internet stays false.
		Assert.Equal("Cannot resolve destination host", texto("ttopten"));
		Assert.Same(obj("SCRIPTS").GetComponent<leeArchivo>().wifino, obj("wifi").GetComponent<Image>().overrideSprite);
		Assert.False(g.internet);
	}

	[Fact]
	public void las_preguntas_y_respuestas_se_leen_de_los_textassets()
	{
		new partida();
		Assert.Equal("001000002Zein da Arabako hiriburua?", g.preguntas[0]);
		Assert.Equal("000002001Non dago Guggenheim museoa?", g.preguntas[g.indicep]);
		Assert.Equal("Bilbo", g.respuestas[0]);
		Assert.Equal("Eibar", g.respuestas[g.indicer]);
		// After loading, the question index is 8 and the answer index is 16.
		Assert.Equal(8, g.indicep);
		Assert.Equal(16, g.indicer);
	}

	[Fact]
	public void el_saludo_muestra_nombre_y_puntos()
	{
		// In the profile string a comma stands for a tab and a semicolon for a new line; the
		// points shown add to 60 + 1500 = 1560.
		new partida("idordenador,S,123;123anaNivel,I,5;123anaPuntosP,I,60;123anaPuntosM,I,1500").entra();
		Assert.Equal("menuIni", motor.escena);
		Assert.Equal("Erabiltzailea: ana\nPuntuak: 1560 (G:60 + M:1500)", texto("tmensaje"));
		Assert.True(obj("panelMenu").activeSelf);
		Assert.False(obj("panelIntroduccion").activeSelf);
	}
}
