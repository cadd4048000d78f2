/*
 * Clears tmensaje at start; eligeTutorial stores the chosen level in g.nivelActual, then loads
 * escena1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ocultaPanelTutoriales : MonoBehaviour
{
    
    public virtual void Start () {
        GameObject.Find("tmensaje").GetComponent<Text>().text="";
    }    

    public virtual void eligeTutorial (int nivel) {
        g.nivelActual=nivel;
        SceneManager.LoadScene("escena1");
    }
   
}
