// The host: does Unity's part for the scripts. It loads `inicio`, then reads the player's actions from
// standard input, one a line: a public method of the current scene's scripts with its argument (as a
// button, toggle or text field calls it), or `frames N`. After each line it runs at least one frame and
// prints the scene's name when it changes, every UI Text whose text changed, and the scripts' errors.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class anfitrion
{
	readonly TextWriter salida;
	readonly Dictionary<Text, string> vistos = new Dictionary<Text, string>();
	string escenaVista;
	int erroresVistos;

	public anfitrion(TextWriter salida) { this.salida = salida; }

	public static void Main()
	{
		anfitrion a = new anfitrion(Console.Out);
		a.arranca();
		string linea;
		while ((linea = Console.ReadLine()) != null) a.ejecuta(linea);
	}

	public void arranca()
	{
		motor.construyeEscena = escenas.construye;
		motor.antesDeCargar = informa;
		motor.arranca("inicio");
		erroresVistos = 0;
		frames(1);
	}

	public void ejecuta(string linea)
	{
		string[] partes = linea.Trim().Split(' ', 2);
		if (partes[0] == "") return;
		if (partes[0] == "frames") { frames(int.Parse(partes[1])); return; }
		string argumento = partes.Length > 1 ? partes[1] : null;
		foreach (MonoBehaviour s in motor.scripts.Where(s => s.gameObject.activeInHierarchy).ToList())
		{
			MethodInfo m = s.GetType().GetMethods().FirstOrDefault(x => x.Name == partes[0] && x.GetParameters().Length == (argumento == null ? 0 : 1));
			if (m == null) continue;
			// un boton oculto no se pulsa: el metodo no se llama
			if (escenas.botones.TryGetValue(m.Name, out string boton) && motor.objetos.Any(o => o.name == boton && !o.activeInHierarchy))
			{
				salida.WriteLine("? " + m.Name + ": its button " + boton + " is hidden");
				return;
			}
			object[] args = argumento == null ? null : new[] { Convert.ChangeType(argumento, m.GetParameters()[0].ParameterType) };
			try { m.Invoke(s, args); }
			catch (TargetInvocationException e) { salida.WriteLine("! " + e.InnerException.GetType().Name + ": " + e.InnerException.Message); }
			frames(1);
			return;
		}
		salida.WriteLine("? " + partes[0] + ": no script of scene " + motor.escena + " has it");
	}

	void frames(int n)
	{
		for (int i = 0; i < n; i++)
		{
			motor.ejecutaFrame();
			informa();
		}
	}

	void informa()
	{
		if (motor.escena != escenaVista)
		{
			escenaVista = motor.escena;
			vistos.Clear();
			salida.WriteLine("== " + escenaVista);
		}
		foreach (GameObject o in motor.objetos.ToList())
		{
			if (!o.TryGetComponent(out Text t) || (vistos.TryGetValue(t, out string antes) && antes == t.text) || (antes == null && t.text == "")) continue;
			vistos[t] = t.text;
			salida.WriteLine(o.name + ": " + t.text.Replace("\n", " / "));
		}
		for (; erroresVistos < motor.errores.Count; erroresVistos++) salida.WriteLine("! " + motor.errores[erroresVistos]);
	}
}
