using UnityEngine;

// en cada tope: un coche que choca con el durante el juego termina la partida
public class topeControl : MonoBehaviour {

	public virtual void OnCollisionEnter (Collision choque)
	{
		if (g.juego == 1) {
			g.miError = 1;
			g.nombreVagonTopado = choque.gameObject.name;
		}
	}
}
