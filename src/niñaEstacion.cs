/*
 * In level 5 only, turns toward the target, keeping just the yaw so it stays upright.
 */
using UnityEngine;


 [System.Serializable]
public class niñaEstacion : MonoBehaviour {

	public Transform  mirara;
	 public virtual void Update ()
	{
		if (g.nivelActual == 5) {
			transform.LookAt (mirara);
			Vector3 ori = transform.eulerAngles;
			ori.x = 0f;
			ori.z = 0f;
			transform.eulerAngles = ori;
		}

	}
}
