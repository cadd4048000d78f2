using UnityEngine;

/// <summary>
/// Both methods are empty, so this component does nothing as written.
/// </summary>
public class resolucion : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
