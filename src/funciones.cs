/*
 * Runs the question, result and high-score flow of a train level as a Unity component, and passes
 * every step through fields of g. Update reads g.hayPregunta each frame: at 1 it builds a
 * three-choice question, at 2 it waits for responde to store a button's choice, and a timed
 * coroutine then moves it to 3. mensajesError fills the result panel from g.miError and, from
 * level 5 up, adds up and saves points before it may send a top-ten update. That update goes from
 * verificaMinimoParaTopTen through ordenaTopTen to subidaAWeb, leeTopTen and descomponeTopTen,
 * which pass data along in the auxs and texto fields.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;

using System;
using System.Linq;
using System.Collections;

[Serializable]
public class funciones : MonoBehaviour
{
    /// <summary>
    /// Set in mensajesError and read by verificaMinimoParaTopTen, so it holds the last saved total
    /// only after mensajesError has run.
    /// </summary>
    private int totalPuntos;
    /// <summary>
    /// Mission bonus for the current result, reset to 0 on every call to mensajesError.
    /// </summary>
    private int puntosMision;

    
    private GameObject basemensajesIni;
    private GameObject guibotones;
    private GameObject mascaramenu;

    public AudioClip respondeBien;
    public AudioClip respondeMal;

    private GameObject panelmapa;

    private GameObject botonA;
    private GameObject botonB;
    private GameObject botonC;

    public Sprite we1;

    public Sprite sbien;
    public Sprite smal;
    public Sprite snormal;

    /// <summary>
    /// Holds the 20-character score record and later the joined list of records that subidaAWeb
    /// posts.
    /// </summary>
    private string auxs;
    /// <summary>
    /// Raw text downloaded by leeTopTen, cut into records by descomponeTopTen.
    /// </summary>
    private string texto;
    private string texto04;
    private string texto05;
    private string texto14;
    private string texto15;
    private string texto16;
    private string texto17;
    private string texto18;
    private string texto19;
    private string texto20;
    private string texto21;
    
    public Sprite wifino;
    /// <summary>
    /// Set by verificaMinimoParaTopTen when an existing entry was overwritten in place, and read by
    /// ordenaTopTen to choose how many slots it sorts.
    /// </summary>
    private bool reemplazo;
        
    /// <summary>
    /// Looks these objects up by name in Awake so that Start and the button handlers can use them;
    /// if a name is not in the scene, the field stays null.
    /// </summary>
    public virtual void Awake()
    {
        guibotones=GameObject.Find("Botones");
        mascaramenu=GameObject.Find("mascaraMenu");
        basemensajesIni=GameObject.Find("baseMensajesIni");
        botonA=GameObject.Find("bA");       
        botonB=GameObject.Find("bB");       
        botonC=GameObject.Find("bC");
    }
     public virtual void Start () {
        puntosMision=0;
        basemensajesIni.GetComponent<Animation>().Play("baseMensajesEntrada");
        
        // The map panel is looked up only from level 5 up, so ayudaMapa and ocultaMapa depend on
        // this branch having run.
        if(g.nivelActual>4)
        {
            panelmapa=GameObject.Find("panelMapa");
            panelmapa.SetActive(false);
        }
         
         // Set in Start and only read by mensajesError, so results can be shown only after Start
         // has run.
         texto04="Oso ondo!";
         texto05="Proba gaindituta";
         texto14="Errorea";
         texto15="Ez duzu misioa bete";
         texto16="Trenak trenbideko tope batekin talka egin du";
         texto17="Ikatz guztia gastatu egin duzu";
         texto18="Bagoiak oso abiadura handiz jo ditu topeak (40 km orduko baino gehiago)";
         texto19="Bagoiak ez daude ordena egokian";
         texto20="Amaitu gabeko misioa";
         texto21="\nBagoiak ez daude ordena egokian\nJarri ondo, mesedez";

    }
     
    public virtual void Update()
    {
        // At 2, controlRespuestas runs every frame until an answer arrives; at any other value,
        // such as 3, neither branch runs.
        if(g.hayPregunta==1)
        {
            controlPreguntas();
        }
        else
        {
            if(g.hayPregunta==2)
            {
                controlRespuestas();
            }
        }

    }

    public virtual void empiezaFinalizaJuego()
    {
        // Value 90 in g.miError marks a return from a help screen, so the start message is shown
        // only on a real first start below level 5.
        if(g.juego==0 && g.miError!=90)
        {
            g.juego=1;
            mascaramenu.SetActive(false);
            if(g.nivelActual<5)
            {
                g.mensajeayuda.SetActive(true);
            }
            
            GameObject.Find("baseMensajesIni").GetComponent<Animation>().Play("baseMensajesSalida");
        }
        else
        {
            if(g.juego==0 && g.miError==90)
            {
                g.juego=1;
                mascaramenu.SetActive(false);            
                GameObject.Find("baseMensajesIni").GetComponent<Animation>().Play("baseMensajesSalida");
            }
            else
            {
                // At 9 the play button is hidden and the scene is left, to the tutorial scene for
                // levels 1 to 3 and to the menu otherwise.
                if(g.juego==9)
                {
                    GameObject.Find("bPlay").SetActive(false);
                    if(g.nivelActual<4)
                    {
                        SceneManager.LoadScene("previoTutos");
                    }
                    else
                    {
                        SceneManager.LoadScene("menuJuego");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called by the answer buttons with 1, 2 or 3, which controlRespuestas compares against
    /// g.correcta.
    /// </summary>
    public virtual void responde(int respuesta)
    {
        g.respondidoA=respuesta;
    }

    public virtual void ayudaNivel()
    {
            // Setting juego to 0 with miError 90 makes the next call to empiezaFinalizaJuego take
            // its second branch, which closes the panel without the help message.
            g.juego=0;
            g.miError=90;
            mascaramenu.SetActive(true);            
            GameObject.Find("baseMensajesIni").GetComponent<Animation>().Play("baseMensajesEntrada");
    }
    public virtual void ayudaTutorial()
    {
            g.juego=0;
            g.miError=90;
            mascaramenu.SetActive(true);            
            GameObject.Find("baseMensajesIni").GetComponent<Animation>().Play("baseMensajesEntrada");
    }
        
    public virtual void ayudaMapa()
    {
        panelmapa.SetActive(true);
        Vector3 v3=GameObject.Find("w00").transform.position;

        // Moves the map image to fixed coordinates, then to a point worked out from the w00
        // object's world X and Z.
        Vector3 v3b=new Vector3(211,674,0);
        GameObject.Find("mapaGrande").transform.localPosition=v3b;

        // Linear map from world to map coordinates: at x=1730 the map x is 234, and at x=1830 it
        // is 234-100*0.84375=149.625; z is handled the same way around 633 and 757.
        v3b.x=234-((v3.x-1730f)*0.84375f);
        v3b.y=757-((v3.z-633f)*0.8415f);
        v3b.z=0;
        GameObject.Find("mapaGrande").transform.localPosition=v3b; 

        // The marker is turned by the negative of w00's yaw, and its Y scale takes the sign of
        // -g.direccion to flip it.
        v3=GameObject.Find("w00").transform.eulerAngles;
        float grades=v3.y;
        v3=GameObject.Find("punto").transform.eulerAngles;
        v3.z= -grades;
        GameObject.Find("punto").transform.eulerAngles=v3;
        GameObject.Find("punto").transform.localScale=new Vector3(1f,-g.direccion,1f);
    }

    public virtual void ocultaMapa()
    {
        panelmapa.SetActive(false);
    }
    /// <summary>
    /// Fills the three message texts from g.miError, adds up and saves points from level 5 up, then
    /// shows the message panel; a value with no case leaves the texts unchanged.
    /// </summary>
    public virtual void mensajesError()
    {
        puntosMision=0;
        switch(g.miError)
        {
            case 1:
            //NO CUMPLE LA MISION
            //CHOCA EL TREN CON UN TOPE
                GameObject.Find("mensaje1I").GetComponent<Text>().text=texto14;
                GameObject.Find("mensaje2I").GetComponent<Text>().text=texto15;
                GameObject.Find("mensaje3I").GetComponent<Text>().text=texto16;
                
                break;

            case 2:
            //NO CUMPLE LA MISION
            //GASTA TODO EL CARBON
                GameObject.Find("mensaje1I").GetComponent<Text>().text=texto14;
                GameObject.Find("mensaje2I").GetComponent<Text>().text=texto15;
                GameObject.Find("mensaje3I").GetComponent<Text>().text=texto17;
                break;

            case 3:
            //VELOCIDAD AL CHOCAR UN TOPE
                if(g.nivelActual<5)
                {
                    GameObject.Find("mensaje1I").GetComponent<Text>().text=texto14;
                    GameObject.Find("mensaje2I").GetComponent<Text>().text=texto15+"\n\n"+texto18;
                    GameObject.Find("mensaje3I").GetComponent<Text>().text="";
                    GameObject.Find("panelInfo").GetComponent<Image>().overrideSprite =we1;
                }
                else
                {
                    GameObject.Find("mensaje1I").GetComponent<Text>().text=texto14;
                    GameObject.Find("mensaje2I").GetComponent<Text>().text=texto15+"\n\n"+texto18;
                    
                    GameObject.Find("mensaje3I").GetComponent<Text>().text="";
                    // From level 5 up the warning sprite goes on a wagon image, and higher
                    // difficulty hides more of the other wagon images.
                    GameObject.Find("vagon1").GetComponent<Image>().overrideSprite =we1;
                    switch(g.dificultad)
                    {
                        case 1:
                        break;

                        case 2:
                        GameObject.Find("vagon0").SetActive(false);
                        GameObject.Find("vagon2").SetActive(false);                  
                        break;

                        case 3:
                        GameObject.Find("vagon0").SetActive(false);
                        GameObject.Find("vagon2").SetActive(false);
                        GameObject.Find("vagon3").SetActive(false);
                        break;
                    }
                }
                break;

            case 4:
                //CONVOY EN ORDEN INCORRECTO
                GameObject.Find("mensaje1I").GetComponent<Text>().text=texto14;
                GameObject.Find("mensaje2I").GetComponent<Text>().text=texto15;
                GameObject.Find("mensaje3I").GetComponent<Text>().text=texto19;
                break;

            case 90:
                //PRUEBA NO TERMINADA
                GameObject.Find("mensaje1I").GetComponent<Text>().text=texto20;
                GameObject.Find("mensaje2I").GetComponent<Text>().text=texto21;
                GameObject.Find("mensaje3I").GetComponent<Text>().text="";
                break;

            case 99:
                GameObject.Find("mensaje1I").GetComponent<Text>().text=texto04;
                GameObject.Find("mensaje2I").GetComponent<Text>().text=" ";
                GameObject.Find("mensaje3I").GetComponent<Text>().text=texto05;
                // Only level 5 gives a mission bonus: 500 for difficulty 1 and 1500 for difficulty
                // 3.
                if(g.nivelActual==5)
                {
                    puntosMision=500*g.dificultad;                    
                }
                // Unlocks the next level only when the player is on their highest level and it is
                // below 5; the value is stored under a key made from the user name.
                if(g.nivelActual==g.nivelMax && g.nivelMax<5)
                {
                    g.nivelMax=g.nivelMax+1;
                    PlayerPrefs.SetInt(g.userNombre+"Nivel",g.nivelMax);
                    PlayerPrefs.Save();
                }
                break;
        }
        
        if(g.nivelActual>4)
        {
            // Example: with parcialPuntos 60, iTrenes 2, dificultad 2, coefDif 1 and no bonus,
            // puntosp grows by 60 and puntosm by 400, and totalPuntos becomes the sum of both
            // stored totals.
            if(g.parcialPuntos>0 || puntosMision>0)
            {
                string kk="";
                kk=g.userNombre+"PuntosP";
                g.puntosp=g.puntosp+g.parcialPuntos;
                totalPuntos=g.puntosp;
                PlayerPrefs.SetInt(kk,g.puntosp);
                
                kk=g.userNombre+"PuntosM";
                g.puntosm=g.puntosm+(g.iTrenes*100*g.dificultad*g.coefDif)+puntosMision;
                totalPuntos=totalPuntos+g.puntosm;
                PlayerPrefs.SetInt(kk,g.puntosm);
                
                PlayerPrefs.Save();
                if(g.internet)
                {
                    verificaMinimoParaTopTen();
                }
                
                
                
            }
            
        }

        mascaramenu.SetActive(true);
        GameObject.Find("baseMensajesIni").GetComponent<Animation>().Play("baseMensajesEntrada");
    }
    public virtual void controlConvoys1()
    {
        // Starts true so that any wagon order other than the expected one is flagged; it is set
        // false only for that one order.
        bool compila=true;
        switch(g.nivelActual)
        {
            case 1:
            //ninguno de los tres opciones nivel1 puede ser terminado con error
                compila=false;
            break;

            case 2:
            //nivel2
                if(g.trenes[0]=="w00")
                    if(g.trenes[1]=="w01")
                        compila=false;
            break;

            case 3:
            //nivel3
                if(g.trenes[0]=="w01")
                    if(g.trenes[1]=="w00")
                        compila=false;
            break;

            case 4:
            //nivle4
                if(g.trenes[0]=="w02")
                    if(g.trenes[1]=="w01")
                        if(g.trenes[2]=="w00")
                            if(g.trenes[3]=="")
                                compila=false;
            break;


        }
        if(compila) g.miError=4;
    }

    /// <summary>
    /// Decides between success (99) and not finished (90): difficulty below 2 always succeeds,
    /// difficulty 2 always gives 90, and difficulty 3 succeeds only on level 5 when all four wagons
    /// match g.ordenVagones in position.
    /// </summary>
    public virtual void controlConvoys2()
    {
        Debug.Log("testeando orden de vagones");
        if(g.dificultad<2)
        {
            g.miError=99;
        }
        else
        {
            g.miError=90;
            if(g.dificultad==3)
            {
                if(g.nivelActual==5)
                {
                    if(g.trenes[0]==g.ordenVagones[0])
                    {
                        if(g.trenes[1]==g.ordenVagones[1])
                        {
                            if(g.trenes[2]==g.ordenVagones[2])
                            {
                                if(g.trenes[3]==g.ordenVagones[3])
                                {
                                    g.miError=99;
                                }
                            }
                        }
                    }
                }
                else
                    g.miError=90;
            }
        }
    }
    public virtual void controlPreguntas()
    {
        // Moves the state to 2 at once, so Update builds only one question per prompt, and clears
        // any earlier answer.
        g.hayPregunta=2;
        g.respondidoA=0;
        string resp;
        string rsp="";
        string rsp2="";
        string rsp3="";
        
        // Each question string starts with three 3-digit indices into g.respuestas, with the
        // correct answer first, followed by the question text; for example "004012007..." gives
        // kk=4, kk2=12, kk3=7.
        int k0=(int)(UnityEngine.Random.value*g.indicep);
        string s0=g.preguntas[k0];
        resp=s0.Substring(9);
        int kk=int.Parse(s0.Substring(0,3));
        int kk2=int.Parse(s0.Substring(3,3));
        int kk3=int.Parse(s0.Substring(6,3));
        
        // Random.value can be 1.0, which gives 3, and the %3 folds it to case 0; each case puts
        // the correct answer in a different slot and records that slot (1, 2 or 3) in g.correcta.
        switch((int)(UnityEngine.Random.value*3)%3)
        {
            case 0:
            rsp="a) "+g.respuestas[kk];
            rsp2="b) "+g.respuestas[kk2];
            rsp3="c) "+g.respuestas[kk3];
            g.correcta=1;
            break;
            case 1:
            rsp="a) "+g.respuestas[kk2];
            rsp2="b) "+g.respuestas[kk];
            rsp3="c) "+g.respuestas[kk3];
            g.correcta=2;
            break;
            case 2:
            rsp="a) "+g.respuestas[kk3];
            rsp2="b) "+g.respuestas[kk2];
            rsp3="c) "+g.respuestas[kk];
            g.correcta=3;
            break;

        }
        botonA.SetActive(true);
        botonB.SetActive(true);
        botonC.SetActive(true);

        GameObject.Find("canvasPregunta").GetComponent<Text>().text=resp;
        GameObject.Find("canvasRespuestas").GetComponent<Text>().text=rsp+"\n"+rsp2+"\n"+rsp3;
        GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("basePreguntasEntrada");
        GameObject.Find("iconoPregunta").GetComponent<Image>().overrideSprite =snormal;
        // The main buttons stay hidden until the coroutine puts them back.
        guibotones.SetActive(false);

    }
    
    public virtual void controlRespuestas()
    {
        // Does nothing until responde has stored an answer, so Update can call it every frame.
        if(g.respondidoA>0)
        {
            botonA.SetActive(false);
            botonB.SetActive(false);
            botonC.SetActive(false);

            GameObject.Find("canvasPregunta").GetComponent<Text>().text="";
            if(g.respondidoA==g.correcta)
            {
                // A correct answer adds 30 points and, on level 5 only, 50 to g.crono.
                g.parcialPuntos=g.parcialPuntos+30;
                if(g.nivelActual==5)
                {
                    g.crono=g.crono+50f;
                }
                GameObject.Find("canvasRespuestas").GetComponent<Text>().text="Erantzun zuzena\n30 puntu eta 50 kilo \nikatz lortu dituzu";
                GameObject.Find("iconoPregunta").GetComponent<Image>().overrideSprite =sbien;
                GameObject.Find("Conductor").GetComponent<Animator>().Play("aplausos");
                GetComponent<AudioSource>().PlayOneShot(respondeBien, 1f);
            }
            else
            {
                GetComponent<AudioSource>().PlayOneShot(respondeMal, 1f);
                GameObject.Find("Conductor").GetComponent<Animator>().Play("lloros");
                GameObject.Find("canvasRespuestas").GetComponent<Text>().text="Erantzun okerra";
                GameObject.Find("iconoPregunta").GetComponent<Image>().overrideSprite =smal;
            }

        // Clears the answer so that the frames that follow do not score it again while hayPregunta
        // stays 2 during the delay.
        g.respondidoA=0;
        StartCoroutine(retrasoDosSegundos());
    
        }
    }
    /// <summary>
    /// After 1.5 seconds hides the question panel, sets hayPregunta to 3 so Update stops handling
    /// questions, and shows the main buttons and the current points again.
    /// </summary>
    public virtual IEnumerator retrasoDosSegundos()
        {
            yield return new WaitForSeconds(1.5f);
            GameObject.Find("baseMensajesPreg").GetComponent<Animation>().Play("baseMensajesSalida");
            g.hayPregunta=3;
            guibotones.SetActive(true);
            GameObject.Find("textPuntos").GetComponent<Text>().text=g.parcialPuntos.ToString();
            GameObject.Find("descargaAgua").transform.localScale=new Vector3(0.5f,0.5f,0.5f);
            
        }

    public virtual void verificaMinimoParaTopTen()
    {
        
        // Builds a 20-character record: 7 zero-padded digits and then the name padded with spaces.
        // For example, 1234 gives "00000001234", whose last 7 characters are "0001234", followed
        // by the first 13 characters of the name and padding.
        auxs="";
        Debug.Log("----grabando datos----total puntos="+totalPuntos.ToString());
        auxs="0000000"+totalPuntos.ToString();
        int l=auxs.Length;
        auxs=auxs.Substring(l-7);
        auxs=auxs+g.userNombre+"             ";
        auxs=auxs.Substring(0,20);
        Debug.Log("nuevo registro posible a grabar="+auxs+"--");
        // Only totals above the current minimum change the list; the list is sorted and sent
        // either way.
        if(totalPuntos>g.minimoParaTopTen)
        {
            bool encontrado=false;
            reemplazo=false;
            int ll=99;
            for(int i=0;i<10;i++)
            {
                
                // Looks for the same player by comparing the 13-character name part at the end of
                // each of the first ten entries.
                if(g.topten[i].EndsWith(auxs.Substring(7)))
                {
                    encontrado=true;
                    ll=i;
                    i=10;
                }
            }
            if(encontrado)
            {
                // An existing entry is overwritten only by a higher score, which avoids a second
                // entry for the same player.
                if(totalPuntos>int.Parse(g.topten[ll].Substring(0,7)))
                {
                    g.topten[ll]=auxs;
                    reemplazo=true;
                }
            }
            else{
                // A new player goes into the eleventh slot, where ordenaTopTen can move it up into
                // the first ten.
                g.topten[10]=auxs;
            }
        }
        ordenaTopTen();
        auxs="";
        // Joins the first ten non-empty records with no separator, since each record has a fixed
        // 20-character width.
        for(int i=0;i<10;i++)
        {
            if(g.topten[i]!="#") auxs=auxs+g.topten[i];
        }

        StartCoroutine(subidaAWeb());
    }

    /// <summary>
    /// Sorts the records by their 7-digit score from high to low with neighbor swaps. After each
    /// swap it starts again from the top by setting i to -1. Empty "#" slots count as -1 and are
    /// never moved up.
    /// </summary>
    public virtual void ordenaTopTen()
    {
        string kk;
        int kk2;
        int total=10;
        // Takes the eleventh slot into the sort only when a new record was placed there; otherwise
        // it compares only slots 0 to 9.
        if(reemplazo==true || g.topten[10]=="#") total=9;
        for(int i=0;i<total;i++)
        {
        
            kk2=g.topten[i]=="#"?-1:int.Parse(g.topten[i].Substring(0,7));
            
            if(g.topten[i+1]!="#" && int.Parse(g.topten[i+1].Substring(0,7))>kk2)
            {
                kk=g.topten[i];
                g.topten[i]=g.topten[i+1];
                g.topten[i+1]=kk;
                i=-1;
            }
        }
        Debug.Log("ordenado="+g.topten[0]+"--"+g.topten[1]+"--"+g.topten[2]+"--"+g.topten[3]+"--"+g.topten[4]+"--"+g.topten[5]+"--"+g.topten[6]+"--"+g.topten[7]+"--"+g.topten[8]+"--"+g.topten[9]+"--"+g.topten[10]);
    }

    IEnumerator subidaAWeb()
    {
        
        Debug.Log("Subrutina SubidaAWeb, cadena a subir="+auxs);
       
        // Posts the joined records as field "dato" with action "send"; on success it reads the
        // list again so that the display and the minimum match the server.
        WWWForm form=new WWWForm();
        form.AddField("action", "send");
        form.AddField("dato", auxs);
        using(UnityWebRequest www=UnityWebRequest.Post("https://www.gartelor.example/EuskadiTrainTrip/TopTen/graba.asp",form))
        {
             yield return www.SendWebRequest();
            if(www.isNetworkError || www.isHttpError)
            {
                Debug.Log(www.error);
            }
            else
            {
                
                StartCoroutine(leeTopTen());
            }
        }   
    }

    IEnumerator leeTopTen()
    {
        Debug.Log("leeTopTen, releyendo datos desde la web");
        
        // The minimum is cleared first, so after a failed read any total of 1 or more passes the
        // check in verificaMinimoParaTopTen.
        g.minimoParaTopTen=0;
        using UnityWebRequest www=UnityWebRequest.Get("https://www.gartelor.example/EuskadiTrainTrip/TopTen/ETTtop.txt");
       
        yield return www.SendWebRequest();
        // On failure the displayed list is cleared and g.internet is set false, so mensajesError
        // skips later uploads.
        if(www.isNetworkError || www.isHttpError)
        {
            GameObject.Find("ttopten").GetComponent<Text>().text="";
            g.internet=false;
        }
        else
        {
            texto=www.downloadHandler.text;
            g.internet=true;
            descomponeTopTen();        
        }
    }

    public virtual void descomponeTopTen()
    {
        // Resets all twelve slots to the "#" empty marker before filling them from the downloaded
        // text, one 20-character record per slot.
        g.topten=new string[] {"#","#","#","#","#","#","#","#","#","#","#","#"};
        string kks="";
        string kks1="";
        int kk=0;
        int tamanio=texto.Length/20;
        
        g.cadenaTopTen="";
        for(int i=0;i<tamanio;i++)
        {
            kks1=texto.Substring(i*20,20);
            g.topten[i]=kks1;
            kk=int.Parse(kks1.Substring(0,7));
            // Drops the leading zeros and right-aligns the score in 7 characters: "0001234"
            // becomes 1234 and then "   1234". Each display line adds characters 10 to 19 of its
            // record.
            kks="       "+kk.ToString();
            
            int ll=kks.Length;
            kks=kks.Substring(ll-7);
            g.cadenaTopTen=g.cadenaTopTen+kks+" - "+texto.Substring(((i*20)+10),10)+"\n";
        }
       
        // The minimum becomes the score of the last record parsed; with empty text no record is
        // parsed and it stays 0.
        g.minimoParaTopTen=kk;
    }
}       
