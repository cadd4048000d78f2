// Stand-in for the Unity engine (not Unity): the scene's objects, their scripts and the frame loop.
// The host (example/) builds each scene through motor.construyeEscena and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destruido;
		/// <summary>
		/// Destroying a component marks its whole object destroyed at once, while Unity removes
		/// only that component, and only at the end of the frame.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.destruye();
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		bool activo = true;
		public int layer;
		public Transform transform { get; }

		public GameObject(string nombre)
		{
			name = nombre;
			transform = new Transform { gameObject = this };
			componentes.Add(transform);
			motor.objetos.Add(this);
		}

		public bool activeSelf => activo;
		public bool activeInHierarchy => activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool valor) { activo = valor; }

		// como en Unity: "a/b" baja por los hijos; lo inactivo o destruido no se encuentra.
		// La escena no esta escrita: un nombre que aun no esta se crea al buscarlo.
		public static GameObject Find(string ruta)
		{
			string[] partes = ruta.Split('/');
			GameObject go = motor.objetos.FirstOrDefault(o => o.name == partes[0] && (partes.Length > 1 ? o.transform.parent == null : o.activeInHierarchy))
				?? motor.objetos.FirstOrDefault(o => o.name == partes[0]) ?? new GameObject(partes[0]);
			for (int i = 1; i < partes.Length; i++)
			{
				Transform hijo = go.transform.hijos.FirstOrDefault(t => t.name == partes[i]);
				if (hijo == null) { hijo = new GameObject(partes[i]).transform; hijo.SetParent(go.transform); }
				go = hijo.gameObject;
			}
			return go.activeInHierarchy ? go : null;
		}

		public T GetComponent<T>() where T : class => GetComponent(typeof(T)) as T;

		// un componente del motor existe al usarlo; un script solo si el anfitrion lo ha puesto
		public Component GetComponent(Type tipo)
		{
			Component c = componentes.FirstOrDefault(tipo.IsInstanceOfType);
			if (c == null && !typeof(MonoBehaviour).IsAssignableFrom(tipo)) c = AddComponent(tipo);
			return c;
		}

		public bool TryGetComponent<T>(out T componente) where T : Component
		{
			componente = componentes.OfType<T>().FirstOrDefault();
			return componente != null;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		/// <summary>
		/// No Awake runs here, while Unity calls Awake on a script added to an active object right
		/// away.
		/// </summary>
		public Component AddComponent(Type tipo)
		{
			Component c = (Component)Activator.CreateInstance(tipo);
			c.gameObject = this;
			componentes.Add(c);
			if (c is MonoBehaviour mb) motor.scripts.Add(mb);
			return c;
		}

		internal void destruye()
		{
			destruido = true;
			foreach (Transform t in transform.hijos) t.gameObject.destruye();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public new string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		public Component GetComponent(Type tipo) => gameObject.GetComponent(tipo);
	}

	public class MonoBehaviour : Component
	{
		internal bool iniciado;
		public Coroutine StartCoroutine(IEnumerator rutina) => motor.empiezaRutina(this, rutina);
	}

	public class Transform : Component
	{
		internal readonly List<Transform> hijos = new List<Transform>();
		Transform padre;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent => padre;
		public void SetParent(Transform nuevo)
		{
			padre?.hijos.Remove(this);
			padre = nuevo;
			nuevo?.hijos.Add(this);
		}
		public Transform GetChild(int i) => hijos[i];

		public Vector3 position
		{
			// A parent's localScale plays no part here, while Unity scales the child's offset by
			// it.
			get { return padre == null ? localPosition : padre.position + padre.rotation * localPosition; }
			set { localPosition = padre == null ? value : Quaternion.Inverse(padre.rotation) * (value - padre.position); }
		}
		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		// gira para mirar al objetivo, sin alabeo
		public void LookAt(Transform objetivo)
		{
			Vector3 d = objetivo.position - position;
			if (d.magnitude < 1e-5f) return;
			double cabeceo = -Math.Asin(d.y / d.magnitude) * 180 / Math.PI;
			double rumbo = Math.Atan2(d.x, d.z) * 180 / Math.PI;
			rotation = Quaternion.Euler((float)cabeceo, (float)rumbo, 0);
		}
	}

	public static class Time
	{
		/// <summary>
		/// This is always 0.02 s, while Unity's deltaTime in Update is the measured frame time.
		/// </summary>
		public static float deltaTime => motor.paso;
		internal static float time;
	}

	public static class Application
	{
		public static int targetFrameRate;
	}

	public static class Debug
	{
		public static void Log(object mensaje) => Console.Error.WriteLine(mensaje);
	}

	public static class Random
	{
		static readonly System.Random azar = new System.Random();
		public static float value => (float)azar.NextDouble();
	}

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { }
	public class AsyncOperation : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float segundos;
		public WaitForSeconds(float segundos) { this.segundos = segundos; }
	}

	// el bucle del motor: carga escenas, llama Awake/Start/FixedUpdate/Update, la fisica y las corrutinas
	public static class motor
	{
		public const float paso = 0.02f;
		public static Action<string> construyeEscena;
		public static Action antesDeCargar;
		public static string escena;
		public static readonly List<GameObject> objetos = new List<GameObject>();
		public static readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
		public static readonly List<string> errores = new List<string>();
		internal static string escenaPendiente;
		static readonly List<(MonoBehaviour dueño, IEnumerator rutina, float despierta)> rutinas = new List<(MonoBehaviour, IEnumerator, float)>();

		// una partida nueva: las preferencias del disco, el reloj a cero y la escena
		public static void arranca(string nombre)
		{
			PlayerPrefs.carga();
			Time.time = 0;
			errores.Clear();
			carga(nombre);
		}

		public static void carga(string nombre)
		{
			antesDeCargar?.Invoke();
			foreach (GameObject o in objetos) o.destruido = true;
			objetos.Clear();
			scripts.Clear();
			rutinas.Clear();
			escena = nombre;
			escenaPendiente = null;
			construyeEscena(nombre);
			// Awake reaches scripts on inactive objects too, and no OnEnable follows; Unity skips
			// inactive objects and calls OnEnable after Awake.
			foreach (MonoBehaviour s in scripts.ToList()) llama(s, "Awake");
		}

		public static void ejecutaFrame()
		{
			Time.time += paso;
			foreach (MonoBehaviour s in vivos().Where(s => !s.iniciado).ToList())
			{
				s.iniciado = true;
				llama(s, "Start");
			}
			// Exactly one FixedUpdate runs per frame, while Unity runs as many as the elapsed time
			// calls for, possibly none.
			foreach (MonoBehaviour s in vivos().Where(s => s.iniciado)) llama(s, "FixedUpdate");
			Physics.paso(paso);
			foreach (MonoBehaviour s in vivos().Where(s => s.iniciado)) llama(s, "Update");
			foreach (var r in rutinas.ToList())
			{
				if (!rutinas.Contains(r) || r.despierta > Time.time + 1e-4f) continue;
				rutinas.Remove(r);
				// An owner that is only deactivated still resumes, while Unity stops the
				// coroutines of a deactivated object.
				if (!r.dueño.gameObject.destruido) sigue(r.dueño, r.rutina);
			}
			if (escenaPendiente != null) carga(escenaPendiente);
		}

		static List<MonoBehaviour> vivos() => scripts.Where(s => s.gameObject.activeInHierarchy).ToList();

		internal static void llama(MonoBehaviour s, string metodo, params object[] argumentos)
		{
			MethodInfo m = s.GetType().GetMethod(metodo, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try
			{
				m.Invoke(s, argumentos);
			}
			catch (TargetInvocationException e) { error(e.InnerException); }
		}

		internal static void error(Exception e)
		{
			errores.Add(e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
		}

		internal static Coroutine empiezaRutina(MonoBehaviour dueño, IEnumerator rutina)
		{
			sigue(dueño, rutina);
			return new Coroutine();
		}

		// corre la rutina hasta su siguiente yield y la deja esperando
		static void sigue(MonoBehaviour dueño, IEnumerator rutina)
		{
			try
			{
				if (!rutina.MoveNext()) return;
			}
			catch (Exception e) { error(e); return; }
			// Any other yield, including a Coroutine, waits one step, while Unity waits until a
			// yielded Coroutine finishes.
			float espera = rutina.Current is WaitForSeconds w ? w.segundos : 0;
			rutinas.Add((dueño, rutina, Time.time + Math.Max(espera, paso)));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// como en Unity, la escena cambia al final del frame
		public static void LoadScene(string nombre) { motor.escenaPendiente = nombre; }
	}
}
