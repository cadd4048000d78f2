/*
 * Prepares a run from the origin screen. Start resets the shared g state and makes the three
 * toggles and the puntuacion image match g.dificultad. UI callbacks write the chosen scope and
 * difficulty into g. Once Update sees a scope from 1 to 79, it shows the summary panel and picks
 * the origin, the destination, three distinct wagon targets and a random wagon order. It then sets
 * ambito to 99, which loads escena2.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ocultaPanelOrigen : MonoBehaviour
{
    public AudioClip jefeEstacion;

    public Sprite w00;
    public Sprite w01;
    public Sprite w02;
    public Sprite w03;

    public Sprite dificultad1;
    public Sprite dificultad2;
    public Sprite dificultad3;

    private GameObject panelresumen;

    private  Vector3 auxV3;

    /// <summary>
    /// Marks the indices determinaFinalPrueba has already used; 87 entries cover its largest
    /// possible index, 84.
    /// </summary>
    private bool[] control = new bool[87];

    public virtual void Start () {
        // Cached before deactivation because GameObject.Find only returns active objects, so
        // Update could not find the panel again to show it.
        panelresumen = GameObject.Find("PanelResumen");
        panelresumen.SetActive(false);
        g.nivelActual=5;
        g.origen=0;
       g.ambito=0;
        g.coefDif=1;
        g.cambioDificultad=false;
        // All three toggles are cleared first so only the one matching g.dificultad ends up on;
        // any other value leaves all three off and the puntuacion sprite unchanged.
        GameObject.Find("Toggle1").GetComponent<Toggle>().isOn=false;
        GameObject.Find("Toggle2").GetComponent<Toggle>().isOn=false;
        GameObject.Find("Toggle3").GetComponent<Toggle>().isOn=false;
        switch (g.dificultad)
        {
            case 1:
                GameObject.Find("Toggle1").GetComponent<Toggle>().isOn=true;
                GameObject.Find("puntuacion").GetComponent<Image>().overrideSprite =dificultad1;
                break;
            case 2:
                GameObject.Find("Toggle2").GetComponent<Toggle>().isOn=true;
                GameObject.Find("puntuacion").GetComponent<Image>().overrideSprite =dificultad2;
                break;
            case 3:
                GameObject.Find("Toggle3").GetComponent<Toggle>().isOn=true;
                GameObject.Find("puntuacion").GetComponent<Image>().overrideSprite =dificultad3;
                break;
        }
    }

    public virtual void Update()
    {
       
       // ambito stays 0 from Start until eligeAmbito sets it; 90 and 99 fall outside the bound, so
       // once a branch below has run, this block is skipped.
       if(g.ambito>0 && g.ambito<80)
        {
            // Both pick methods read g.ambito, so they must run before it is overwritten with 99.
            if(g.dificultad==1)
            {
                
                GameObject.Find("PanelOrigen").SetActive(false);
                panelresumen.SetActive(true);
                GetComponent<AudioSource>().PlayOneShot(jefeEstacion, 1f);
                GameObject.Find("tmensaje1").GetComponent<Text>().text ="Kargatzen... itxaron\nEuskadi osoa kargatzen...";
                determinaInicioPrueba();
                determinaFinalPrueba();
               determinaOrdenVagonesD3();
                g.ambito=90;
                g.ambito=99;
            }

            if(g.dificultad==2)
            {
                
                GameObject.Find("PanelOrigen").SetActive(false);
                panelresumen.SetActive(true);
                GetComponent<AudioSource>().PlayOneShot(jefeEstacion, 1f);
                GameObject.Find("tmensaje1").GetComponent<Text>().text ="Kargatzen... itxaron\nEuskadi osoa kargatzen...";
                determinaInicioPrueba();
                determinaFinalPrueba();
                determinaOrdenVagonesD3();
                g.ambito=90;
                g.ambito=99;
            }

            if(g.dificultad==3)
            {
               
                GameObject.Find("PanelOrigen").SetActive(false);
                panelresumen.SetActive(true);
                GetComponent<AudioSource>().PlayOneShot(jefeEstacion, 1f);
                GameObject.Find("tmensaje1").GetComponent<Text>().text ="Kargatzen... itxaron\nEuskadi osoa kargatzen...";
                determinaInicioPrueba();
                determinaFinalPrueba();
                determinaOrdenVagonesD3();
                g.ambito=90;
                g.ambito=99;

            }

            // Saved only when eligeDificultad ran since Start, under a key made of g.userNombre
            // plus "Dificil".
            if(g.cambioDificultad)
            {
                PlayerPrefs.SetInt(g.userNombre+"Dificil",g.dificultad);
                PlayerPrefs.Save();
            }
        }
        // Checked in the same frame, so escena2 loads right after the setup above.
        if(g.ambito==99)
        {
            
            SceneManager.LoadScene("escena2");
        }
    }
    /// <summary>
    /// Values 1 to 4 select a range in the pick methods; other values below 80 still trigger the
    /// setup but leave origen at 0.
    /// </summary>
    public virtual void eligeAmbito(int ambito)
    {
        g.ambito=ambito;
    }
    /// <summary>
    /// Raising cambioDificultad makes Update save the new difficulty to PlayerPrefs when the run
    /// starts.
    /// </summary>
    public virtual void eligeDificultad(int dificultad)
    {
        g.dificultad=dificultad;
        g.cambioDificultad=true;
    }
    /// <summary>
    /// Maps ambito to a start index by scaling Random.value and truncating: for ambito 2, a value
    /// of 0.5 gives 0.5*4+4 = 6. The ranges are 1-3, 4-7, 8-10 and 1-10, each reaching one higher
    /// only if Random.value returns exactly 1; other ambito values give 0.
    /// </summary>
    public virtual void determinaInicioPrueba()
    {
        float kk=0;
        if(g.ambito==1)
        {
            kk=Random.value*3+1;
        }
        if(g.ambito==2)
        {
            kk=Random.value*4+4;
        }
        if(g.ambito==3)
        {
            kk=Random.value*3+8;
        }
        if(g.ambito==4)
        {
            kk=Random.value*10+1;
        }

        g.origen= (int)kk;
    }
    /// <summary>
    /// Draws the destination, then lvagones[1] to lvagones[3], from one index range per ambito. Any
    /// index already flagged in control is rejected, so all four differ. The ranges are 0-6, 7-39,
    /// 40-83 and 0-83, one higher when Random.value is exactly 1; for example, ambito 3 with 0.5
    /// gives 0.5*44+40 = 62. lvagones[0] is left unchanged.
    /// </summary>
    public virtual void determinaFinalPrueba()
    {
        int kk=0;
        if(g.ambito==1)
        {
            kk=(int)(Random.value*7);
            control[kk]=true;
            g.destino=kk;
            kk=(int)(Random.value*7);
            while(control[kk])
            {
                kk=(int)(Random.value*7);
            }
            g.lvagones[1]=kk;
            control[kk]=true;
            kk=(int)(Random.value*7);
            while(control[kk])
            {
                kk=(int)(Random.value*7);
            }
            g.lvagones[2]=kk;
            control[kk]=true;
            kk=(int)(Random.value*7);
            while(control[kk])
            {
                kk=(int)(Random.value*7);
            }
            g.lvagones[3]=kk;
        }
        if(g.ambito==2)
        {
            kk=(int)(Random.value*33+7);
            control[kk]=true;
            g.destino=kk;
            kk=(int)(Random.value*33+7);
            while(control[kk])
            {
                kk=(int)(Random.value*33+7);
            }
            g.lvagones[1]=kk;
            control[kk]=true;
            kk=(int)(Random.value*33+7);
            while(control[kk])
            {
                kk=(int)(Random.value*33+7);
            }
            g.lvagones[2]=kk;
            control[kk]=true;
            kk=(int)(Random.value*33+7);
            while(control[kk])
            {
                kk=(int)(Random.value*33+7);
            }
            g.lvagones[3]=kk;
        }
        if(g.ambito==3)
        {
            kk=(int)(Random.value*44+40);
            control[kk]=true;
            g.destino=kk;
            kk=(int)(Random.value*44+40);
            while(control[kk])
            {
                kk=(int)(Random.value*44+40);
            }
            g.lvagones[1]=kk;
            control[kk]=true;
            kk=(int)(Random.value*44+40);
            while(control[kk])
            {
                kk=(int)(Random.value*44+40);
            }
            g.lvagones[2]=kk;
            control[kk]=true;
            kk=(int)(Random.value*44+40);
            while(control[kk])
            {
                kk=(int)(Random.value*44+40);
            }
            g.lvagones[3]=kk;
        }
        if(g.ambito==4)
        {
            kk=(int)(Random.value*84);
            control[kk]=true;
            g.destino=kk;
            kk=(int)(Random.value*84);
            while(control[kk])
            {
                kk=(int)(Random.value*84);
            }
            g.lvagones[1]=kk;
            control[kk]=true;
            kk=(int)(Random.value*84);
            while(control[kk])
            {
                kk=(int)(Random.value*84);
            }
            g.lvagones[2]=kk;
            control[kk]=true;
            kk=(int)(Random.value*84);
            while(control[kk])
            {
                kk=(int)(Random.value*84);
            }
            g.lvagones[3]=kk;
        }
        
    }
     /// <summary>
     /// Places w00 to w03 into the four slots of a fresh ordenVagones in random order. Empty slots
     /// contain no "w", so each label is redrawn until it lands in a free slot; for example, if w00
     /// took slot 2, a draw of 2 for w01 is repeated.
     /// </summary>
     public virtual void determinaOrdenVagonesD3()
    {
        int qq=0;
        
        g.ordenVagones=new string[] {"","","",""};
        qq=(int)(Random.value*4);
        
        g.ordenVagones[qq]="w00";
        qq=(int)(Random.value*4);
        while(g.ordenVagones[qq].Contains("w"))
        {
            qq=(int)(Random.value*4);
        }
        g.ordenVagones[qq]="w01";
        qq=(int)(Random.value*4);
        while(g.ordenVagones[qq].Contains("w"))
        {
            qq=(int)(Random.value*4);
        }
        g.ordenVagones[qq]="w02";
        qq=(int)(Random.value*4);
        while(g.ordenVagones[qq].Contains("w"))
        {
            qq=(int)(Random.value*4);
        }
        g.ordenVagones[qq]="w03";
    }
}
