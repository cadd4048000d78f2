// Stand-in for the Unity engine (not Unity): PlayerPrefs kept in a text file, one "key<TAB>type<TAB>value" a line.
// Its place is the UNITY_PLAYERPREFS environment variable, or playerprefs.txt in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> valores = new Dictionary<string, object>();
		static string archivo => Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? "playerprefs.txt";

		internal static void carga()
		{
			valores.Clear();
			if (!File.Exists(archivo)) return;
			foreach (string[] l in File.ReadAllLines(archivo).Select(l => l.Split('\t')).Where(l => l.Length == 3))
				valores[l[0]] = l[1] == "I" ? int.Parse(l[2]) : l[2];
		}

		public static int GetInt(string clave) => valores.TryGetValue(clave, out object v) && v is int i ? i : 0;
		public static string GetString(string clave) => valores.TryGetValue(clave, out object v) && v is string s ? s : "";
		public static void SetInt(string clave, int valor) { valores[clave] = valor; }
		public static void SetString(string clave, string valor) { valores[clave] = valor; }

		public static void Save()
		{
			File.WriteAllLines(archivo, valores.Select(kv => kv.Key + "\t" + (kv.Value is int ? "I" : "S") + "\t" + kv.Value));
		}
	}
}
