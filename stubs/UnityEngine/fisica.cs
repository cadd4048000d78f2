// Stand-in for the Unity engine (not Unity): rigid bodies, box colliders, rays and collision events.
// Bodies move along their rotation and are slowed by drag; there is no gravity and no contact response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only two of Unity's four force modes are here; Acceleration and VelocityChange are absent.
	/// </summary>
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public Vector3 velocity;
		bool cinematico;
		public bool isKinematic
		{
			get { return cinematico; }
			set { cinematico = value; if (value) velocity = Vector3.zero; }
		}

		public void AddRelativeForce(Vector3 fuerza, ForceMode modo = ForceMode.Force)
		{
			if (cinematico) return;
			Vector3 dv = transform.rotation * fuerza / mass;
			velocity += modo == ForceMode.Impulse ? dv : dv * Time.deltaTime;
		}
	}

	public class Collider : Component { }

	// caja alineada con los ejes, centrada en la posicion del objeto mas center
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		/// <summary>
		/// The object's scale is ignored, while Unity scales a BoxCollider's size by its transform.
		/// </summary>
		internal Vector3 min => transform.position + center - size / 2;
		internal Vector3 max => transform.position + center + size / 2;
		internal bool contiene(Vector3 p) => p.x > min.x && p.x < max.x && p.y > min.y && p.y < max.y && p.z > min.z && p.z < max.z;
		internal bool solapa(BoxCollider o) => min.x < o.max.x && max.x > o.min.x && min.y < o.max.y && max.y > o.min.y && min.z < o.max.z && max.z > o.min.z;
	}

	/// <summary>
	/// Only the collider is filled in, while Unity's hit also gives the point, normal and distance.
	/// </summary>
	public struct RaycastHit
	{
		public Collider collider;
		public Transform transform => collider?.transform;
	}

	/// <summary>
	/// Only the other object is given, while Unity's Collision also carries the contacts and
	/// relative velocity.
	/// </summary>
	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		static readonly HashSet<(BoxCollider, BoxCollider)> tocando = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> cajas() => motor.objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<BoxCollider>()).ToList();

		// la caja mas cercana que corta el rayo; la que contiene el origen no cuenta
		public static bool Raycast(Vector3 origen, Vector3 direccion, out RaycastHit hit, float distancia, int layerMask = DefaultRaycastLayers)
		{
			hit = new RaycastHit();
			Vector3 d = direccion.normalized;
			float mejor = float.MaxValue;
			foreach (BoxCollider c in cajas())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.contiene(origen)) continue;
				float entra = 0, sale = distancia;
				for (int i = 0; i < 3 && entra <= sale; i++)
				{
					if (Math.Abs(d[i]) < 1e-6f)
					{
						if (origen[i] < c.min[i] || origen[i] > c.max[i]) entra = sale + 1;
						continue;
					}
					float t1 = (c.min[i] - origen[i]) / d[i], t2 = (c.max[i] - origen[i]) / d[i];
					entra = Math.Max(entra, Math.Min(t1, t2));
					sale = Math.Min(sale, Math.Max(t1, t2));
				}
				if (entra <= sale && entra < mejor)
				{
					mejor = entra;
					hit = new RaycastHit { collider = c };
				}
			}
			return hit.collider != null;
		}

		// un paso de fisica: mover los cuerpos y avisar de los choques que empiezan
		internal static void paso(float dt)
		{
			foreach (Rigidbody rb in motor.objetos.Where(o => o.activeInHierarchy).SelectMany(o => o.componentes.OfType<Rigidbody>()).Where(r => !r.isKinematic))
			{
				rb.velocity = rb.velocity * (1 / (1 + rb.drag * dt));
				rb.transform.position += rb.velocity * dt;
			}
			List<BoxCollider> todas = cajas();
			var ahora = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < todas.Count; i++)
				for (int j = i + 1; j < todas.Count; j++)
				{
					BoxCollider a = todas[i], b = todas[j];
					if (a.gameObject == b.gameObject || !a.solapa(b)) continue;
					ahora.Add((a, b));
					if (tocando.Contains((a, b)) || !(mueve(a) || mueve(b))) continue;
					avisa(a.gameObject, b.gameObject);
					avisa(b.gameObject, a.gameObject);
				}
			tocando.Clear();
			tocando.UnionWith(ahora);
		}

		static bool mueve(BoxCollider c)
		{
			Rigidbody rb = c.gameObject.componentes.OfType<Rigidbody>().FirstOrDefault();
			return rb != null && !rb.isKinematic;
		}

		/// <summary>
		/// Only OnCollisionEnter is sent, while Unity also sends OnCollisionStay and
		/// OnCollisionExit.
		/// </summary>
		static void avisa(GameObject go, GameObject otro)
		{
			foreach (MonoBehaviour s in go.componentes.OfType<MonoBehaviour>().ToList())
				motor.llama(s, "OnCollisionEnter", new Collision { gameObject = otro });
		}
	}
}
