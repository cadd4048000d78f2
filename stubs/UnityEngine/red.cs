// Stand-in for the Unity engine (not Unity): UnityWebRequest as real HTTP through HttpClient.
// No request goes to the host the game names: UNITY_WEB_HOST (e.g. http://127.0.0.1:8077) gives the
// scheme and host that replace it. Unset, every request fails as with no network.
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();
		public void AddField(string campo, string valor) { campos.Add(new KeyValuePair<string, string>(campo, valor)); }
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler { public string text { get; internal set; } = ""; }
	public class UnityWebRequestAsyncOperation : AsyncOperation { }

	public class UnityWebRequest : IDisposable
	{
		static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly string url;
		readonly WWWForm formulario;
		public bool isNetworkError { get; private set; }
		public bool isHttpError { get; private set; }
		public string error { get; private set; }
		public DownloadHandler downloadHandler { get; } = new DownloadHandler();

		UnityWebRequest(string url, WWWForm formulario) { this.url = url; this.formulario = formulario; }
		public static UnityWebRequest Get(string uri) => new UnityWebRequest(uri, null);
		public static UnityWebRequest Post(string uri, WWWForm formulario) => new UnityWebRequest(uri, formulario);

		// la peticion se hace entera aqui; la corrutina sigue en el frame siguiente
		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			string servidor = Environment.GetEnvironmentVariable("UNITY_WEB_HOST");
			if (string.IsNullOrEmpty(servidor))
			{
				isNetworkError = true;
				error = "Cannot resolve destination host";
				return new UnityWebRequestAsyncOperation();
			}
			string destino = servidor.TrimEnd('/') + new Uri(url).PathAndQuery;
			try
			{
				HttpResponseMessage r = formulario == null ? cliente.GetAsync(destino).Result
					: cliente.PostAsync(destino, new FormUrlEncodedContent(formulario.campos)).Result;
				downloadHandler.text = r.Content.ReadAsStringAsync().Result;
				if ((int)r.StatusCode >= 400)
				{
					isHttpError = true;
					error = "HTTP/1.1 " + (int)r.StatusCode + " " + r.ReasonPhrase;
				}
			}
			catch (Exception)
			{
				isNetworkError = true;
				error = "Cannot connect to destination host";
			}
			return new UnityWebRequestAsyncOperation();
		}

		public void Dispose() { }
	}
}
