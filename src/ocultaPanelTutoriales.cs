using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ocultaPanelTutoriales : MonoBehaviour
{
    
    public virtual void Start () {
        GameObject.Find("tmensaje").GetComponent<Text>().text="";
    }    
   
}
