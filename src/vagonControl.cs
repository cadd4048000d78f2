using UnityEngine;

// en cada vagon: si el coche que va delante del convoy choca con el, se engancha por ese lado
public class vagonControl : MonoBehaviour {

	public virtual void OnCollisionEnter (Collision choque)
	{
		string otro = choque.gameObject.name;
		if (System.Array.IndexOf (g.trenes, name) >= 0) return;
		if (g.direccion == 1 && otro == g.trenes [0]) {
			for (int i = g.iTrenes; i >= 0; i--) g.trenes [i + 1] = g.trenes [i];
			g.trenes [0] = name;
		} else if (g.direccion == -1 && otro == g.trenes [g.iTrenes]) {
			g.trenes [g.iTrenes + 1] = name;
		} else return;
		g.iTrenes++;
		((miLocomotoraControl)GameObject.Find ("w00").GetComponent (typeof (miLocomotoraControl))).aplicaMasas ();
	}
}
