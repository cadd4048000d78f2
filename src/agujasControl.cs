/*
 * Each frame, clears this crossing's slot in g.vagonesEnCruce while g.moveSpeed exceeds 0.2;
 * otherwise sets it once a layer-8 collider lies within 0.8 below yo.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class agujasControl : MonoBehaviour
{
    public GameObject yo;
    public int ind;

    private void Update()
    {
        if(g.moveSpeed>0.2f)
        {
            g.vagonesEnCruce[ind]=false;
            return;
        }


        if(!g.vagonesEnCruce[ind])
        {
            RaycastHit hit;
            const int mask1 = 1<<8;
            
            if(Physics.Raycast(yo.transform.position, -Vector3.up, out hit, 0.8f, mask1))
            {
                g.vagonesEnCruce[ind]=true;
            }
        }
    }
}
