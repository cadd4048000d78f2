// Stand-in for the game's top-ten web server (not the real one): listens on 127.0.0.1 at the port given
// on its command line. A POST to .../graba.asp with action=send keeps the field dato as the list; a GET
// of any .../*.txt returns the list kept. It starts from top.txt beside it: ten records of 20 characters
// (7 digits of points, then the player's name as the game keeps it, padded).
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

public static class servidorTopTen
{
	public static void Main(string[] args)
	{
		string lista = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "top.txt"));
		HttpListener escucha = new HttpListener();
		escucha.Prefixes.Add("http://127.0.0.1:" + args[0] + "/");
		escucha.Start();
		Console.WriteLine("top ten en http://127.0.0.1:" + args[0] + "/");
		while (true)
		{
			HttpListenerContext c = escucha.GetContext();
			string ruta = c.Request.Url.AbsolutePath, respuesta = null;
			if (c.Request.HttpMethod == "POST" && ruta.EndsWith("graba.asp"))
			{
				var campos = HttpUtility.ParseQueryString(new StreamReader(c.Request.InputStream).ReadToEnd());
				if (campos["action"] == "send" && campos["dato"] != null) lista = campos["dato"];
				respuesta = "OK";
			}
			else if (c.Request.HttpMethod == "GET" && ruta.EndsWith(".txt")) respuesta = lista;
			c.Response.StatusCode = respuesta == null ? 404 : 200;
			byte[] datos = Encoding.UTF8.GetBytes(respuesta ?? "no");
			c.Response.OutputStream.Write(datos, 0, datos.Length);
			c.Response.Close();
		}
	}
}
