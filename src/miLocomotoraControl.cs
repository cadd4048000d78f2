/*
 * Drives a train of rigidbody cars in a Unity scene: it turns held power and brake flags into
 * forces, freezes or releases the cars, and casts rays downward to learn the names of the
 * colliders under the pilot points. Those names drive what happens next: switch arrows, turntable
 * turns, camera pivot glides, question stops and the end of the level. The cars are listed by name
 * in g.trenes from index 0 to g.iTrenes, g.direccion chooses which end car pushes, and g.juego
 * gates play. Awake and Start find the scene objects and reset shared values, FixedUpdate pushes,
 * and Update runs the per-frame checks. The public methods mostly set flags or targets that Update
 * and FixedUpdate act on later.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class miLocomotoraControl : MonoBehaviour
{
    /// <summary>
    /// Power seen in the previous Update. Comparing it with g.potencia lets the whistle play only
    /// on the frame that power first rises above zero.
    /// </summary>
    float rpotencia;
    GameObject guisentido, panelmenu,guibotones;
    GameObject mascaramenu;
    GameObject guidesengancheT,guidesengancheF;
    GameObject guipotencia;
    GameObject locomotora;
    public AudioClip silbato, sonidofrenada, crash,finalbien,finalmal,plataforma;
    /// <summary>
    /// Set once speed passes 0.6 and cleared when the braking sound plays, so that sound plays once
    /// per slowdown and not on every slow frame.
    /// </summary>
    bool chirridos;
    /// <summary>
    /// True from frenadaEmergencia until acelerando or sueltaPedal. While it is set, FixedUpdate
    /// keeps the high drag, and Update freezes the cars once they are slow enough.
    /// </summary>
    bool frenoEmergencia;
    /// <summary>
    /// Pitch of the pushing car, mapped by aplicaEmpujes from 0..360 into -180..180 (a reading of
    /// 358 becomes -2). Update also reads it for the emergency stop.
    /// </summary>
    float inclinacion;
    /// <summary>
    /// suelo and sueloT hold the collider names under g.piloto and g.pilotoT this frame; rsuelo and
    /// rsueloT hold last frame's names so a crossing can be detected. vagonDesenganchado names the
    /// last uncoupled car until its mass and drag are reset.
    /// </summary>
    string suelo, rsuelo, sueloT, rsueloT, vagonDesenganchado;
    float masa;
    /// <summary>
    /// Selects the camera Z glide in cambiosCamara. 1 runs the 0.4 step used after a direction
    /// change; -1 runs the 0.15 step in the opposite direction used after an uncoupling pulls a
    /// limit inward.
    /// </summary>
    int correccion;
    int contadorGiro;
    GameObject girante;
    /// <summary>
    /// True while the locomotive counts as inside a turntable, so the alignment on entry runs only
    /// once per visit.
    /// </summary>
    bool dentro;
    Vector3 auxV3;
    funciones f;
    GameObject maincamera, camarafrontal, camaratrasera, camaralateral;
    RaycastHit hit;
    GameObject crucesDer, crucesIzq, flechasDer, flechasIzq;
    /// <summary>
    /// Switch state: 0 shows the right-hand crossings and arrows, 1 the left-hand ones.
    /// </summary>
    int agujas;
    float estadoAnteriorCamara;
    /// <summary>
    /// Collider under the locomotive this frame and last frame, compared to detect moving between
    /// "ccc" and "ccr".
    /// </summary>
    string sueloLocomotora, rsueloLocomotora;
        /// <summary>
        /// Lowest value g.iTrenes must reach before the goal effect shows and the finish check may
        /// run: 0 by default, 2 at difficulty 2, 3 at difficulty 3.
        /// </summary>
        int micheck;
    /// <summary>
    /// Scratch angles in whole multiples of 45 degrees, used by the turntable alignment and the
    /// turn buttons.
    /// </summary>
    int int1, int2,int3;
    /// <summary>
    /// Rounded Euler angles of girante1..girante9, stored at indexes 1..9 (index 0 is unused).
    /// Turntable rotations are rebuilt from these stored values and are not read back from the
    /// transforms.
    /// </summary>
    Vector3[] angulosP;
    /// <summary>
    /// The single character after the six-character prefix of suelo (the "3" of "cambia3"), parsed
    /// as the index of the current turntable.
    /// </summary>
    string indiceGirante;
    public virtual void  Awake()
    {
        guisentido = GameObject.Find("GUIsentido");
        panelmenu = GameObject.Find("PanelMenu");
        
        mascaramenu = GameObject.Find("mascaraMenu");
        mascaramenu.SetActive(true);
        guidesengancheT = GameObject.Find("GUIdesengancheT");
        guidesengancheF = GameObject.Find("GUIdesengancheF");
        guipotencia = GameObject.Find("potencia");
        crucesDer = GameObject.Find("CRUCES_DER");
        crucesIzq = GameObject.Find("CRUCES_IZQ");
        flechasDer = GameObject.Find("FLECHAS_DER");
        flechasIzq = GameObject.Find("FLECHAS_IZQ");
        // Runs after the crossing objects are found, because it toggles them.
        azarCruces();
    }
    public virtual void  Start()
    {
        angulosP = new Vector3[10];
        // Every object from girante1 to girante9 must exist, because the result of Find is used
        // directly. Rounding clears float noise (89.9998 becomes 90) so that Update's exact
        // comparisons with g.anguloFinal can succeed.
        for (int i = 1; i < 10; i++)
        {
            
            string nombreGO = "girante" + i;
            angulosP[i].x = Mathf.Round(GameObject.Find(nombreGO).transform.eulerAngles.x);
            angulosP[i].y = Mathf.Round(GameObject.Find(nombreGO).transform.eulerAngles.y);
            angulosP[i].z = Mathf.Round(GameObject.Find(nombreGO).transform.eulerAngles.z);
        }
        f = (funciones) GameObject.Find("SCRIPTS").transform.GetComponent(typeof(funciones));
        guibotones = GameObject.Find("Botones");

        maincamera = GameObject.Find("MainCamera");
        camarafrontal = GameObject.Find("camaraFrontal");
        camaratrasera = GameObject.Find("camaraTrasera");
        camaralateral = GameObject.Find("camaraLateral");
        maincamera.SetActive(true);
        camarafrontal.SetActive(false);
        camaratrasera.SetActive(false);
        camaralateral.SetActive(false);

        // Camera index 1 is maincamera, the same numbering that cambiandoCamara and cambioSentido
        // use.
        g.camaraActual = 1;
        g.hayPregunta = 0;

        micheck = 0;
        if (g.dificultad == 2) micheck = 2;
        if (g.dificultad == 3) micheck = 3;
        // Four flags that Update reads; if any one is true, the uncoupling buttons are hidden.
        g.vagonesEnCruce = new bool[4];

        rpotencia = 0;

        g.sentidoGiro = 0;
        g.velCambio = 2;
        g.cambioCamaraX = false;
        g.cambioCamaraZ = false;
        chirridos = false;
        inclinacion = 0;
        suelo = "";
        rsuelo = "";
        sueloT = "";
        rsueloT = "";
        correccion = 1;
        guidesengancheF.SetActive(false);
        guidesengancheT.SetActive(false);
        ocultaFlechas();
        // The car named w00 is the locomotive. Its own downward ray decides the destination stop,
        // question stops and camera crossings.
        locomotora = GameObject.Find("w00");

        g.camaraX = -1;
        g.camaraZ = 1;
        estadoAnteriorCamara = g.camaraLimX;
        auxV3 = GameObject.Find("panelOculta").transform.localPosition;
        auxV3.y = -290f; GameObject.Find("panelOculta").transform.localPosition = auxV3;
        auxV3 = guipotencia.transform.localPosition;
        auxV3.y = 140; guipotencia.transform.localPosition = auxV3;
    }

    /// <summary>
    /// Runs only while g.juego is 1. When coasting without power, and no emergency brake is held,
    /// dragFrontal becomes 0.3. When powered and below g.moveSpeedMax, drag becomes 0 and the push
    /// is applied. The speed is read last, so the next Update sees this step's velocity.
    /// </summary>
    public virtual void FixedUpdate()
    {
        if (g.juego == 1)
        {
            if (g.potencia == 0 && g.moveSpeed > 0.01f && !frenoEmergencia)
            {
                g.dragFrontal = 0.3f;
            }
            if (g.potencia > 0 && g.moveSpeed < g.moveSpeedMax)
            {
                g.dragFrontal = 0;
                aplicaEmpujes();
            }
            g.moveSpeed = GetComponent<Rigidbody>().velocity.magnitude;
        }
    }
    /// <summary>
    /// Pushes only one car: trenes[0] when g.direccion is -1, trenes[g.iTrenes] when it is 1. That
    /// car gets drag dragFrontal and every other car gets dragFrontal + 0.5. Any other value of
    /// g.direccion applies nothing.
    /// </summary>
    public virtual void aplicaEmpujes()
    {
        // No push, and no drag change, while a question is pending.
        if (g.hayPregunta == 1 || g.hayPregunta == 2) return;
        Vector3 fuerzaAplicar=new Vector3();
        if (g.direccion == -1)
        {
            GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().drag = g.dragFrontal;
            for (int i = 1; i <= g.iTrenes; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = g.dragFrontal + 0.5f;
            }
            inclinacion = GameObject.Find(g.trenes[0]).transform.eulerAngles.x;
            // A pitch of 5 degrees takes the 2.1 factor, a reading of 358 becomes -2 and takes
            // 0.8, and values strictly between -1 and 1 take no factor.
            if (inclinacion > 180)
            {
                inclinacion -= 360;
            }
            // The force scales with the frame time. For example, potencia 600 with a deltaTime of
            // 0.02 gives a force of 12 along local -Z.
            fuerzaAplicar = (-Vector3.forward) * g.potencia * Time.deltaTime;
            if (inclinacion > -1 && inclinacion < 1)
            {
                GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().AddRelativeForce(fuerzaAplicar);
                return;
            }
            if (inclinacion >= 1)
            {
                //SI SUPERA INCLINACION POSITIVA (SUBE)
                GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().AddRelativeForce(fuerzaAplicar * 2.1f);
                return;
            }
            if (inclinacion <= -1)
            {
                //SI SUPERA INCLINACION NEGATIVA ( desciende)
                GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().AddRelativeForce(fuerzaAplicar * 0.8f);
                return;
            }
        }
        if (g.direccion == 1)
        {
            GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().drag = g.dragFrontal;
            for (int i = 0; i <= g.iTrenes - 1; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = g.dragFrontal + 0.5f;
            }
            inclinacion = GameObject.Find(g.trenes[g.iTrenes]).transform.eulerAngles.x;
            if (inclinacion > 180)
            {
                inclinacion -= 360;
            }
            fuerzaAplicar = Vector3.forward * g.potencia * Time.deltaTime;
            if (inclinacion > -1 && inclinacion < 1)
            {
                GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().AddRelativeForce(fuerzaAplicar);
                return;
            }
            if (inclinacion >= 1)
            {
                //SI SUPERA INCLINACION POSITIVA (SUBE)
                GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().AddRelativeForce(fuerzaAplicar * 2.1f);
                return;
            }
            if (inclinacion <= -1)
            {
                //SI SUPERA INCLINACION NEGATIVA ( desciende)
                GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().AddRelativeForce(fuerzaAplicar * 0.8f);
                return;
            }
        }
    }
    /// <summary>
    /// Runs each frame in a fixed order, and many branches return early, so the later checks are
    /// skipped on those frames. A pending question stops everything, including the uncoupling timer
    /// at the end.
    /// </summary>
    public virtual void Update()
    {
        int centenas = 0;
        int unidades = 0;
        if (g.hayPregunta == 1 || g.hayPregunta == 2) //si hay pregunta no permitimos que se mueva
        {
            return;
        }
        // Before play starts, and only while no ground has been read yet, take one reading and
        // copy it into the previous-frame slots so the first playing frame sees no change.
        if (g.juego == 0 && suelo == "")
        {
            leoPosicionPilotos();
            rsuelo = suelo;
            rsueloT = sueloT;
            return;
        }
        // A turntable is turning. Each frame moves its stored yaw one degree in the direction of
        // g.sentidoGiro, wraps it into 0..359 and rebuilds the rotation from the stored triple.
        // The turn stops at g.anguloFinal or exactly 180 away, since either one lines up the
        // track. For example, going up from 270 with a target of 0 stops after 90 frames. This
        // return also holds back the timer and all the checks below.
        if (g.sentidoGiro != 0)//DEBE GIRAR PLATAFORMA
        {
            guisentido.SetActive(false);
            int indice = int.Parse(indiceGirante);
            float angulo = angulosP[indice].y;
            angulo += g.sentidoGiro;
            if (angulo >= 360)
            {
                angulo -= 360;
            }
            if (angulo < 0)
            {
                angulo += 360;
            }
            angulo = Mathf.Round(angulo);
            
            angulosP[indice].y = angulo;
            girante.transform.rotation = Quaternion.Euler(angulosP[indice]);
           
            int anguloGradosGirante = (int)angulo;
            int anguloDeseado = g.anguloFinal;
            int gradosDesdeDestino = Mathf.Abs(anguloGradosGirante - anguloDeseado);
            if (gradosDesdeDestino == 0)
            {
                g.sentidoGiro = 0;
                guisentido.SetActive(true);
                g.guiderecha.SetActive(true);
                g.guiizquierda.SetActive(true);
                return;
            }
            if (gradosDesdeDestino == 180)
            {
                g.sentidoGiro = 0;
                guisentido.SetActive(true);
                g.guiderecha.SetActive(true);
                g.guiizquierda.SetActive(true);
                return;
            }
           return;
        }
        if (g.juego == 1)
        {
            // Counts down in seconds; the display truncates, so 12.9 shows as 12.
            g.crono -= Time.deltaTime;
            GameObject.Find("textTime").GetComponent<Text>().text = ((int)g.crono).ToString();
            if (g.iTrenes >= micheck) g.efectometa.SetActive(true);
            else g.efectometa.SetActive(false);

            // Last frame's names are saved before the new reading, so a difference means a pilot
            // has moved onto another collider.
            rsuelo = suelo;
            rsueloT = sueloT;
            leoPosicionPilotos();
            // A g.miError of 90 is cleared once the front pilot stands on a different collider,
            // and the goal effect returns.
            if (g.miError == 90 && (!suelo.Equals(rsuelo.Trim())))
            {
                g.miError = 0;
                g.efectometa.SetActive(true);
            }
            cambiosCamara();
            if (g.moveSpeed > 0.6f)
            {
                chirridos = true;
            }
            // Driving controls only appear when nearly stopped. An uncoupling button needs at
            // least one coupled car and an end car that is not w00. Any car flagged in
            // g.vagonesEnCruce hides both buttons.
            if (g.moveSpeed > 0.2f)
            {
                guisentido.SetActive(false);
                panelmenu.SetActive(false);
                guidesengancheF.SetActive(false);
                guidesengancheT.SetActive(false);
            }
            else
            {
                guisentido.SetActive(true);
                panelmenu.SetActive(true);
                if (g.iTrenes > 0)
                {
                    if (g.trenes[0] != "w00")
                        guidesengancheF.SetActive(true);
                    if (g.trenes[g.iTrenes] != "w00")
                        guidesengancheT.SetActive(true);
                    if (g.vagonesEnCruce[0] == true || g.vagonesEnCruce[1] == true || g.vagonesEnCruce[2] == true || g.vagonesEnCruce[3] == true)
                    {
                        Debug.Log("428 vagones en cruce, apago desenganches");
                        
                        guidesengancheF.SetActive(false);
                        guidesengancheT.SetActive(false);
                    }
                }
            }


            // Coasting to a stop. The braking sound plays once, unless an emergency brake already
            // played it. Then the drag rises to 1 and the pushing car gets a small nudge against
            // travel. With g.potencia at 0, aplicaEmpujes adds no force; it only writes the new
            // drag values to the cars.
            if (g.potencia == 0 && g.moveSpeed < 0.5f && chirridos == true)
            {
                if (!frenoEmergencia)
                    GetComponent<AudioSource>().PlayOneShot(sonidofrenada, 1f);
                chirridos = false;
                g.dragFrontal = 1;
                if (g.iTrenes > 0)
                {
                    int indice = 0;
                    if (g.direccion == 1) indice = g.iTrenes; else indice = 0;
                    GameObject.Find(g.trenes[indice]).GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 100 * Time.deltaTime * (-g.direccion));

                }
                aplicaEmpujes();
            }
            // When stopped without power, every car is made kinematic to park it. This is skipped
            // on a turntable, where the turntable branch below sets kinematic itself.
            if (g.potencia == 0 && g.moveSpeed <=0.2f&&!g.estoyEnCambiador)
            {
                for (int i = 0; i <= g.iTrenes; i++)
                {
                    GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = true;
                }
            }
            // While acceleration is held, power rises by g.incremento each frame, capped at
            // g.potMax. rpotencia still holds last frame's value, so the whistle sounds only when
            // power leaves zero.
            if (g.aceleracion)
            {
                for (int i = 0; i <= g.iTrenes; i++)
                {
                    GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = false;
                }
                g.potencia += g.incremento;
                if (g.potencia > 0 && rpotencia == 0)
                {
                    GetComponent<AudioSource>().PlayOneShot(silbato, 1f);
                }
                if (g.potencia > g.potMax)
                {
                    g.potencia = g.potMax;
                }
            }
            // Braking lowers power by the same step down to 0, and resets drag to 0.3 on the
            // pushing car and 0.5 on the others.
            if (g.frenada)
            {
                g.potencia -= g.incremento;
                if (g.potencia < 0)
                {
                    g.potencia = 0;

                }
                if (g.direccion == -1)
                {
                    GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().drag = 0.3f;
                    for (int i = 1; i <= g.iTrenes; i++)
                    {
                        GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = 0.5f;
                    }
                }

                if (g.direccion == 1)
                {
                    GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().drag = 0.3f;
                    for (int i = 0; i <= g.iTrenes - 1; i++)
                    {
                        GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = 0.5f;
                    }
                }
            }
            // Emergency stop: on level track (under 0.5 degrees) the cars freeze below speed 0.4.
            // On a slope (over 0.5 degrees) they freeze already below speed 1. A pitch of exactly
            // 0.5 matches neither branch.
            if (g.moveSpeed < 0.4f && frenoEmergencia && Mathf.Abs(inclinacion) < 0.5f)
            {
                for (int i = 0; i <= g.iTrenes; i++)
                {
                    GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = true;
                }
            }
            if (g.moveSpeed < 1 && frenoEmergencia && Mathf.Abs(inclinacion) > 0.5f)
            {
                for (int i = 0; i <= g.iTrenes; i++)
                {
                    GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = true;
                }
            }
            rpotencia = g.potencia;
            //calculo centenas y unidades para mover panelOculta y manecilla potencia
            float alfa = (g.potencia / g.potMax) * 275 / 25;
            centenas = Mathf.RoundToInt(alfa);
            unidades = centenas;
            centenas *= 25;

            auxV3 = GameObject.Find("panelOculta").transform.localPosition;
            auxV3.y = -275 + centenas; GameObject.Find("panelOculta").transform.localPosition = auxV3;
            auxV3 = guipotencia.transform.localPosition;
            auxV3.y = 135 - centenas; guipotencia.transform.localPosition = auxV3;

            // Stopped over a collider within 1.5 units below the locomotive.
            if (g.moveSpeed < 0.1f)
            {
                if (Physics.Raycast(locomotora.transform.position, -Vector3.up, out hit, 1.5f))
                {

                    GameObject col = hit.transform.gameObject;
                    if (col.name == g.miDestino)
                    {
                        // Level 5 only, with enough cars and no pending error.
                        // verificandoFinalOrden sets g.miError to 99 before its first wait, so the
                        // miError < 90 test keeps this from starting it again on the next frame.
                        if (g.iTrenes >= micheck)
                        {
                            if (g.nivelActual == 5 && g.miError < 90)//ORDENAR VAGONES
                            {
                                StartCoroutine(verificandoFinalOrden());
                                return;
                            }
                        }
                    }
                    if (col.name == "gizmop")
                    {
                        // Entering question state 1 makes the early returns above, and the one in
                        // aplicaEmpujes, hold the train. descargaAgua is moved onto the first
                        // child of the gizmop object.
                        if (g.hayPregunta == 0)
                        {
                            g.hayPregunta = 1;
                            guibotones.SetActive(false);
                            GameObject.Find("descargaAgua").transform.position = col.transform.GetChild(0).transform.position;
                            GameObject.Find("descargaAgua").transform.localScale = new Vector3(1, 1, 1);
                            return;
                        }
                    }
                }
            }
            if (g.hayPregunta == 3) //si estoy en pregunta hasta que no me mueva no desabilito
            {
                // A ray that hits nothing leaves question state 3 unchanged. Only standing on some
                // collider other than gizmop clears it.
                if (Physics.Raycast(locomotora.transform.position, -Vector3.up, out hit, 1.5f))
                {
                   
                    GameObject col = hit.transform.gameObject;
                    if(col.name!="gizmop")
                    {
                        g.hayPregunta = 0;
                        GameObject.Find("descargaAgua").transform.position = new Vector3(0, 0, 0);
                    }
                }
            }
            // verificandoChoqueConTopes sets g.juego to 9 before it waits, so this branch is not
            // reached again on later frames.
            if (g.miError == 1)
            {
                StartCoroutine(verificandoChoqueConTopes());
                return;
            }
            if (g.crono <= 0)
            {
                GetComponent<AudioSource>().PlayOneShot(finalmal, 1.0f);
                StartCoroutine(verificandoFinalTiempo());
                return;
            }
            rsueloLocomotora = sueloLocomotora;
            // On a miss, sueloLocomotora keeps its old value.
            if (Physics.Raycast(locomotora.transform.position, -Vector3.up, out hit, 1.5f))
            {
                sueloLocomotora = hit.transform.gameObject.name;
            }
            // Moving from "ccc" onto "ccr" sets the X camera target to 3.5, and the reverse sets
            // it to 0. cambiosCamara then glides toward the target. A new crossing is ignored
            // until the current glide finishes.
            if (g.cambioCamaraX == false)
            {
                if (sueloLocomotora == "ccr" && rsueloLocomotora == "ccc")
                {
                    g.cambioCamaraX = true;
                    g.cambioEje = "X";
                    g.camaraLimX = 3.5f;
                    return;
                }
                if (sueloLocomotora == "ccc" && rsueloLocomotora == "ccr")
                {
                    g.cambioCamaraX = true;
                    g.cambioEje = "X";
                    g.camaraLimX = 0;
                    return;
                }
            }
            // Each case returns, which skips the turntable logic on that frame. Substring(0, 2)
            // needs both names to be at least two characters long. cambioSentido puts "#######"
            // into rsuelo so that this test passes on the next frame.
            if (suelo != rsuelo)
            {
                if (suelo.Substring(0, 2) == "tC")
                {
                    visualizaFlechas();
                    g.guiderecha.SetActive(true);
                    g.guiizquierda.SetActive(true);
                    return;
                }
                if (rsuelo.Substring(0, 2) == "tC")
                {
                    ocultaFlechas();
                    g.guiderecha.SetActive(false);
                    g.guiizquierda.SetActive(false);
                    return;
                }
                // thD selects the right-hand switch (agujas 0) and thI the left-hand one (agujas
                // 1).
                if (suelo == "thD" || suelo == "thI")
                {
                    if (suelo == "thD")
                    {
                        agujas = 0;
                        crucesDer.SetActive(true);
                        crucesIzq.SetActive(false);
                    }
                    if (suelo == "thI")
                    {
                        agujas = 1;
                        crucesDer.SetActive(false);
                        crucesIzq.SetActive(true);
                    }
                    return;
                }
                if (suelo == "trigerEntrada")
                {
                    if (rsuelo != "trigerEntrada")
                    {
                        g.bifurcacionEntrada.SetActive(true);
                        g.bifurcacionSalida.SetActive(false);
                    }
                    return;
                }
                if (suelo == "trigerSalida")
                {
                    if (rsuelo != "trigerSalida")
                    {
                        g.bifurcacionEntrada.SetActive(false);
                        g.bifurcacionSalida.SetActive(true);
                    }
                    return;
                }
            }
            // When stopped, each of w01..w03 is checked. A car whose two pilots both hit colliders
            // with the prefix "cambia" or "cambio", but with different prefixes, is spanning the
            // two kinds; then the turn buttons are hidden. Names are padded with six spaces so
            // Substring(0, 6) works on short names.
            bool avisoEnCambiador = false;
            int totalPilotosFueraAvisos = 0;
            if (g.moveSpeed < 0.2f)
            {
                string mr = "cambia";
                string m1 = "cambio";
                string pd = "X";
                string pi = "Y";
                for (int i = 1; i < 4; i++)
                {
                    string iv = i.ToString();
                    totalPilotosFueraAvisos = 0;
                    if (Physics.Raycast(GameObject.Find("w0" + iv + "/pilotoT").transform.position, -Vector3.up, out hit, 1.0f))
                    {
                        pd = hit.transform.gameObject.name + "      ";
                        pd = pd.Substring(0, 6);
                        if (pd == mr || pd == m1)
                        {
                            totalPilotosFueraAvisos++;
                        }

                    }
                    if (Physics.Raycast(GameObject.Find("w0" + iv + "/pilotoF").transform.position, -Vector3.up, out hit, 1.0f))
                    {
                        pi = hit.transform.gameObject.name + "      ";
                        pi = pi.Substring(0, 6);
                        if (pi == mr || pi == m1)
                        {
                            totalPilotosFueraAvisos=totalPilotosFueraAvisos+1;
                        }
                    }
                    if(totalPilotosFueraAvisos==2 && pi!=pd)
                    {
                        avisoEnCambiador = true;
                    }
                }
                if(avisoEnCambiador)
                {
                    g.guiderecha.SetActive(false);
                    g.guiizquierda.SetActive(false);
                }
            }
            // Padding lets the fixed substrings work: "cambia3" gives the prefix "cambia" and the
            // turntable index "3". The padded value is what rsuelo receives at the start of the
            // next frame, so rsuelo normally ends in spaces, which the miError check removes with
            // Trim.
            suelo += "      ";
            sueloT += "      ";
            string suelom = suelo.Substring(0, 6);
            string sueloTm = sueloT.Substring(0, 6);
            indiceGirante = suelo.Substring(6, 1);
            // dentro is set before the early returns below, so this runs once per visit. Both the
            // turntable yaw and the locomotive yaw are folded into 0..180 and snapped to 45. For
            // example, a turntable at 270 folds to 90 while the locomotive at 0 stays 0. The
            // difference of 90 starts a +1 turn with a target of 0. A difference of 0 or 180 means
            // the track is already aligned.
            if (dentro == false && suelom == "cambia")//entro en cambiador
            {
                dentro = true;
                //primero, identifico la girante por el indice
                girante = GameObject.Find("girante" + indiceGirante);
                int indice = int.Parse(indiceGirante);
                
                float angulo = angulosP[indice].y;
                if (angulo > 180) angulo -= 180;
                angulo /= 45;
                angulo = Mathf.Round(angulo);
                int1 = (int)angulo; int1 *= 45;
                if (int1 == 360) int1 = 0;
                Debug.Log(" 868 tras redondeado girante esta en =" + int1 + " grados");
                float angLocomotora = transform.eulerAngles.y;
                if (angLocomotora > 180) angLocomotora -= 180;
                angLocomotora /= 45;
                angLocomotora = Mathf.Round(angLocomotora);
                int2 = (int)angLocomotora; int2 *= 45;
                if (int2 == 360) int2 = 0;
                Debug.Log(" 881 tras depurado, la locomotora esta a=" + int2 +" y su gdireccion="+g.direccion);
                int3 = int1- int2;
                Debug.Log("int3 = girante-locomotora ="+int3);
                if (int3 == 0) return;
                if (int3 == 180) return;
                if (int3 == -180) return;
                g.sentidoGiro = 1;
                g.anguloFinal = int2;
                GetComponent<AudioSource>().PlayOneShot(plataforma, 1f);
                eliminarFisicas();

                return;
            }
            // Only updated while stopped. g.estoyEnCambiador is true only when both pilots stand
            // on "cambio". With power, the cars are released and the turn buttons hidden. Without
            // power, the cars are frozen and the buttons shown, unless a car spans the two kinds
            // or a turn is running.
            if (g.moveSpeed < 0.1f)
            {
                g.estoyEnCambiador = false;
                if (suelom == "cambio" && sueloTm == "cambio")
                {
                    g.estoyEnCambiador = true;
                    if (g.sentidoGiro == 0)
                    {
                        if (g.potencia > 0)
                        {
                            for (int i = 0; i <= g.iTrenes; i++)
                            {
                                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = false;
                            }
                            g.guiderecha.SetActive(false);
                            g.guiizquierda.SetActive(false);
                        }
                        else
                        {
                            for (int i = 0; i <= g.iTrenes; i++)
                            {
                                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = true;
                            }
                            if (!avisoEnCambiador)
                            {
                                g.guiderecha.SetActive(true);
                                g.guiizquierda.SetActive(true);
                            }
                        }
                    }
                    if (g.sentidoGiro!= 0)
                    {
                        g.guiderecha.SetActive(false);
                        g.guiizquierda.SetActive(false);
                    }
					
                }
            }
            // The visit ends when the front pilot is off both kinds and the rear pilot is still on
            // "cambia". The next entry then aligns again.
            if (dentro== true && suelom != "cambio" && suelom != "cambia" && sueloTm == "cambia")
            {
                dentro = false;
                g.estoyEnCambiador = false;
            }

        }//juego==1 movimiento

        // Uncoupling timer. On the frame where g.retardo is 0, the car is split off, the timer
        // jumps to 1.0 and play pauses with g.juego 0. After about half a second more (above 1.5),
        // the released car gets mass 1 and drag 1 and play resumes. This code sits outside the
        // play block so it keeps running during the pause.
        if (g.engancheF == true || g.engancheT == true)
        {
            if (g.retardo == 0)
            {
                controlEnganches();
                g.retardo = 1.0f;
                g.juego = 0;
            }
            g.retardo += Time.deltaTime;
            if (g.retardo > 1.5f)
            {
                GameObject.Find(vagonDesenganchado).GetComponent<Rigidbody>().mass = 1;
                GameObject.Find(vagonDesenganchado).GetComponent<Rigidbody>().drag = 1;
                g.engancheF = false;
                g.engancheT = false;
                g.retardo = 0;
                g.juego = 1;

            }
        }

    }

    /// <summary>
    /// Shows the arrow set that matches the current agujas value.
    /// </summary>
    public virtual void visualizaFlechas()
    {
        if (agujas == 0)
        {
            flechasDer.SetActive(true);
            flechasIzq.SetActive(false);
        }
        else
        {
            flechasDer.SetActive(false);
            flechasIzq.SetActive(true);
        }
    }
    public virtual void ocultaFlechas()
    {
        flechasDer.SetActive(false);
        flechasIzq.SetActive(false);
    }

    /// <summary>
    /// X glide: 0.1 per frame toward exactly 0 or 3.5, snapping once within 0.1, so a full move
    /// takes about 35 frames. Any other g.camaraLimX value does not move. The Z glide runs only
    /// when g.cambioEje is the lower-case "z" set by cambioSentido and controlEnganches; the "X"
    /// set by Update does not trigger it.
    /// </summary>
    public virtual void cambiosCamara()
    {
        if (g.cambioCamaraX)
        {
                    if (g.camaraLimX == 0)
                    {
                        auxV3 = GameObject.Find("pivotCamara").transform.localPosition;
                        auxV3.x -= 0.1f;
                        if (auxV3.x < 0.1)
                        {
                            auxV3.x = 0;
                            g.cambioCamaraX = false;
                        }
                        GameObject.Find("pivotCamara").transform.localPosition = auxV3;

                    }
                    if (g.camaraLimX == 3.5f)
                    {
                        auxV3 = GameObject.Find("pivotCamara").transform.localPosition;
                        auxV3.x += 0.1f;
                        if (auxV3.x > 3.4f)
                        {
                            auxV3.x = 3.5f;
                            g.cambioCamaraX = false;
                        }
                        GameObject.Find("pivotCamara").transform.localPosition = auxV3;
                    }
        }
        if (g.cambioCamaraZ && g.cambioEje == "z")
        {
            // After a direction change, the pivot moves 0.4 per frame toward g.camaraLimAlante
            // when g.camaraZ is -1, and toward g.camaraLimAtras otherwise.
            if (correccion == 1)
            {
                if (g.camaraZ == -1)
                {
                    auxV3 = GameObject.Find("pivotCamara").transform.localPosition;
                    auxV3.z += 0.4f;
                    GameObject.Find("pivotCamara").transform.localPosition = auxV3;
                    if (GameObject.Find("pivotCamara").transform.localPosition.z >= g.camaraLimAlante)
                    {
                        g.cambioCamaraZ = false;
                    }
                }
                else
                {
                    auxV3 = GameObject.Find("pivotCamara").transform.localPosition;
                    auxV3.z -= 0.4f;
                    GameObject.Find("pivotCamara").transform.localPosition = auxV3;
                    if (GameObject.Find("pivotCamara").transform.localPosition.z <= g.camaraLimAtras)
                    {
                        g.cambioCamaraZ = false;
                    }

                }
            }
            // After an uncoupling, the limit has moved inward by 4, so the pivot moves back by
            // 0.15 per frame. For example, from -10 to a new limit of -6 takes about 27 frames.
            if (correccion == -1)
            {
                if (g.camaraZ == -1)
                {
                    auxV3 = GameObject.Find("pivotCamara").transform.localPosition;
                    auxV3.z -= 0.15f;
                    GameObject.Find("pivotCamara").transform.localPosition = auxV3;
                    if (GameObject.Find("pivotCamara").transform.localPosition.z <= g.camaraLimAlante)
                    {
                        g.cambioCamaraZ = false;
                        return;
                    }
                }
                else
                {
                    auxV3 = GameObject.Find("pivotCamara").transform.localPosition;
                    auxV3.z += 0.15f;
                    GameObject.Find("pivotCamara").transform.localPosition = auxV3;
                    if (GameObject.Find("pivotCamara").transform.localPosition.z >= g.camaraLimAtras)
                    {
                        g.cambioCamaraZ = false;
                    }

                }
            }
        }
    }
    /// <summary>
    /// g.miError is set to 99 first. At difficulty 3 with four cars, f.controlConvoys2 runs, and
    /// the result is then read from g.miError. 90 pauses play for 3 seconds, shows f.mensajesError
    /// and restores the controls. 99 plays the success sound and animations, then ends play with
    /// g.juego 9.
    /// </summary>
    public virtual IEnumerator verificandoFinalOrden()
    {
        g.potencia = 0;
        guibotones.SetActive(false);
        guipotencia.SetActive(false);
        g.miError = 99;
        if (g.dificultad == 3 && g.iTrenes == 3)
        {
            f.controlConvoys2();
        }
        if (g.miError == 90)
        {
            g.juego = 0;
            yield return new WaitForSeconds(3);
            f.mensajesError();
            guibotones.SetActive(true);
            guipotencia.SetActive(true);
        }
        if (g.miError == 99)
        {
            GetComponent<AudioSource>().PlayOneShot(finalbien, 1.0f);
            GameObject.Find("Conductor").GetComponent<Animator>().Play("aplausos");
            GameObject.Find("chicaEstacion").GetComponent<Animator>().Play("aplausos");
            g.efectometa.SetActive(false);
            guipotencia.SetActive(false);
            yield return new WaitForSeconds(3);
            g.juego = 9;
            f.mensajesError();

        }
     }
    /// <summary>
    /// Only the car that aplicaMasas gave mass 200 receives the large upward impulse of 1000; any
    /// other car gets 20. g.juego becomes 9 before the wait, which stops Update's play block.
    /// </summary>
    public virtual IEnumerator verificandoChoqueConTopes()
    {
        GameObject.Find("Conductor").GetComponent<Animator>().Play("lloros");

        g.efectometa.SetActive(false);
        guipotencia.SetActive(false);
        if (GameObject.Find(g.nombreVagonTopado).GetComponent<Rigidbody>().mass == 200)
        {
            GameObject.Find(g.nombreVagonTopado).GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 1000, ForceMode.Impulse);
        }
        else
            GameObject.Find(g.nombreVagonTopado).GetComponent<Rigidbody>().AddRelativeForce(Vector3.up * 20, ForceMode.Impulse);
        g.saltoColision = false;
        GameObject.Find("ruedaMaster").GetComponent<AudioSource>().volume = 0;
        GetComponent<AudioSource>().PlayOneShot(crash, 1.0f);
        g.juego = 9;
        g.potencia = 0;
        guibotones.SetActive(false);
        yield return new WaitForSeconds(3);
        f.mensajesError();
    }
    /// <summary>
    /// Sets drag 1 on every car, records g.miError 2 and ends play before the 3-second wait and
    /// message.
    /// </summary>
    public virtual IEnumerator verificandoFinalTiempo()
    {
        GameObject.Find("Conductor").GetComponent<Animator>().Play("lloros");

        g.efectometa.SetActive(false);
        guipotencia.SetActive(false);
        g.dragFrontal = 1;
        for (int i = 0; i <= g.iTrenes; i++)
        {
            GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = g.dragFrontal;
        }
        GameObject.Find("ruedaMaster").GetComponent<AudioSource>().volume = 0;
        GetComponent<AudioSource>().PlayOneShot(sonidofrenada, 1.0f);
        g.juego = 9;
        g.miError = 2;
        g.potencia = 0;
        guibotones.SetActive(false);
        yield return new WaitForSeconds(3);
        f.mensajesError();
    }

    /// <summary>
    /// Does nothing above g.potMax. Otherwise it releases every car with zero drag and lets Update
    /// raise the power.
    /// </summary>
    public virtual void acelerando()
    {
        frenoEmergencia = false;
        if (g.potencia < g.potMax)
        {
            g.aceleracion = true;
            for (int i = 0; i <= g.iTrenes; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = false;
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = 0;
            }
        }
    }
    /// <summary>
    /// Power drops to zero, so alfa is 0 and the panel and needle return to y -280 and y 140. The
    /// pushing car gets drag 1.5 and every other car drag 3. Update freezes the cars once they are
    /// slow.
    /// </summary>
    public virtual void frenadaEmergencia()
    {
        float alfa = 0;
        if (g.moveSpeed > 0.02f) GetComponent<AudioSource>().PlayOneShot(sonidofrenada, 1.0f);
        g.potencia = 0;
        rpotencia = g.potencia;
        alfa = (g.potencia / g.potMax) * 270;
        auxV3 = GameObject.Find("panelOculta").transform.localPosition;
        auxV3.y = -280 + alfa; GameObject.Find("panelOculta").transform.localPosition = auxV3;
        auxV3 = guipotencia.transform.localPosition;
        auxV3.y = 140 - alfa; guipotencia.transform.localPosition = auxV3;
        frenoEmergencia = true;
        g.dragFrontal = 3;


        if (g.direccion == 1)
        {
            GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().drag = 1.5f;
            for (int i = 0; i <= g.iTrenes - 1; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = g.dragFrontal;
            }
        }

        if (g.direccion == -1)
        {
            GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().drag = 1.5f;
            for (int i = 1; i <= g.iTrenes; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = g.dragFrontal;
            }
        }
    }
    /// <summary>
    /// Only sets the brake flag when there is power; Update then lowers the power each frame until
    /// sueltaPedal clears the flag.
    /// </summary>
    public virtual void desacelerando()
    {
        if (g.potencia > 0)
        {
            g.frenada = true;
        }
    }
    /// <summary>
    /// Resets drag to 0.3 on the pushing car and 1 on the others, and clears both ramp flags, so
    /// the power stays where it was.
    /// </summary>
    public virtual void sueltaPedal()
    {

        frenoEmergencia = false;
        g.dragFrontal = 1;
        if (g.direccion == 1)
        {
            GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().drag = 0.3f;
            for (int i = 0; i <= g.iTrenes - 1; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = g.dragFrontal;
            }
        }

        if (g.direccion == -1)
        {
            GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().drag = 0.3f;
            for (int i = 1; i <= g.iTrenes; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().drag = g.dragFrontal;
            }

        }


        g.aceleracion = false;
        g.frenada = false;
    }

    /// <summary>
    /// Swaps which end pushes, which swaps the masses and the pilots in aplicaMasas, and starts the
    /// Z camera glide. Off a turntable, it also hides the turn buttons and arrows. Cameras 2 and 3
    /// swap so the view follows the new direction; cameras 1 and 4 stay.
    /// </summary>
    public virtual void cambioSentido()
    {
        g.direccion = g.direccion * (-1);
        aplicaMasas();
        g.camaraZ = g.camaraZ * (-1);
        g.cambioEje = "z";
        g.cambioCamaraZ = true;
        correccion = 1;
        if (!g.estoyEnCambiador)
        {
            g.guiderecha.SetActive(false);
            g.guiizquierda.SetActive(false);
            ocultaFlechas();
            rsuelo = "#######";
        }
        if (g.camaraActual == 2 && g.direccion == -1)
        {
            camaratrasera.SetActive(true);
            camarafrontal.SetActive(false);
            camaralateral.SetActive(false);
            g.camaraActual = 3;
            return;
        }
        if (g.camaraActual == 3 && g.direccion == 1)
        {
            camarafrontal.SetActive(true);
            camaratrasera.SetActive(false);
            camaralateral.SetActive(false);
            g.camaraActual = 2;
            return;
        }
    }
    /// <summary>
    /// The pushing car gets mass 200 and every other car mass 1. g.piloto is the pilot at the end
    /// opposite the pushing car: pilotoF of trenes[0] when g.direccion is 1, pilotoT of the last
    /// car otherwise. g.pilotoT is the pilot on the pushing car's side. The children named pilotoF
    /// and pilotoT must exist.
    /// </summary>
    public virtual void aplicaMasas()
    {
        if (g.direccion == 1)
        {
            GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().mass = 200;
            for (int i = 0; i <= g.iTrenes - 1; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().mass = 1;
            }
            g.piloto = GameObject.Find(g.trenes[0] + "/pilotoF");
            g.pilotoT = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");
        }
        else
        {
            GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().mass = 200;
            for (int i = 1; i <= g.iTrenes; i++)
            {
                GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().mass = 1;
            }
            g.piloto = GameObject.Find(g.trenes[g.iTrenes] + "/pilotoT");
            g.pilotoT = GameObject.Find(g.trenes[0] + "/pilotoF");

        }
    }
    /// <summary>
    /// Rear uncoupling: the last car is released and pushed back with force 100 times its mass,
    /// then dropped from the list. aplicaMasas makes the new end car the pusher. A rear camera
    /// limit below -6 moves inward by 4 and starts the slow Z glide.
    /// </summary>
    public virtual void controlEnganches()
    {
        if (g.engancheT == true)
        {
            vagonDesenganchado = GameObject.Find(g.trenes[g.iTrenes]).name;
            GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().isKinematic = false;
            masa = GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().mass;
            GameObject.Find(g.trenes[g.iTrenes]).GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * -100 * masa);
            g.trenes[g.iTrenes] = "";
            g.iTrenes--;
            aplicaMasas();
            if (g.camaraLimAtras < -6)
            {
                g.camaraLimAtras += 4;
                correccion = -1;
                g.cambioCamaraZ = true;
                g.cambioEje = "z";
            }
            if (g.trenes[g.iTrenes] == "w00") 
                guidesengancheT.SetActive(false);
        }
        // Front uncoupling shifts the list down by one. For example, [w02, w00, w01] with
        // g.iTrenes 2 becomes [w00, w01, ""] with 1, and the front button is then hidden because
        // trenes[0] is w00.
        if (g.engancheF == true)
        {
            vagonDesenganchado = GameObject.Find(g.trenes[0]).name;
            GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().isKinematic = false;
            masa = GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().mass;
            GameObject.Find(g.trenes[0]).GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 100 * masa);
            for (int i = 1; i <= g.iTrenes; i++)
            {
                g.trenes[i - 1] = g.trenes[i];
            }
            g.trenes[g.iTrenes] = "";
            g.iTrenes--;
            aplicaMasas();
            if (g.camaraLimAlante > 6)
            {
                g.camaraLimAlante -= 4;
                correccion = -1;
                g.cambioCamaraZ = true;
                g.cambioEje = "z";
            }
            if (g.trenes[0] == "w00") 
                guidesengancheF.SetActive(false);
        }
    }
    public virtual void desenganchaVagonTrasero()
    {
        // Setting g.retardo to 0 makes Update perform the split on its next frame.
        g.engancheT = true;
        g.retardo = 0;
    }
    public virtual void desenganchaVagonDelantero()
    {
        g.engancheF = true;
        g.retardo = 0;
    }
    /// <summary>
    /// Cycles the camera index 1→2→3→4→1, turns every camera off, then enables only the one that
    /// matches the index.
    /// </summary>
    public virtual void cambiandoCamara()
    {
        maincamera.SetActive(false);
        camarafrontal.SetActive(false);
        camaratrasera.SetActive(false);
        camaralateral.SetActive(false);
        g.camaraActual++;
        if (g.camaraActual > 4)
        {
            g.camaraActual = 1;

        }

        switch (g.camaraActual)
        {
            case 1:
                maincamera.SetActive(true);
                break;
            case 2:
                camarafrontal.SetActive(true);
                break;
            case 3:
                camaratrasera.SetActive(true);
                break;
            case 4:
                camaralateral.SetActive(true);
                break;

        }
    }

    /// <summary>
    /// Off a turntable, this only sets the switch to the right. On one, it targets the next
    /// multiple of 45 above the stored yaw. For example, 90 targets 135 and 100 also targets 135
    /// (145/45 rounds to 3), while 315 wraps to 0. The turn then runs one degree per frame in
    /// Update.
    /// </summary>
    public virtual void cambioViasDer()
    {
        if(g.estoyEnCambiador == false)
        {
            agujas = 0;
            crucesDer.SetActive(true);
            crucesIzq.SetActive(false);
            visualizaFlechas();
            return;
        }
        GetComponent<AudioSource>().PlayOneShot(plataforma,1.0f);
        //PRIMERO, identificamos la girante por el indice
        int indice = int.Parse(indiceGirante);
       
        float angulo = angulosP[indice].y;
        angulo += 45;
        angulo /= 45;
        angulo = Mathf.Round(angulo);
        int1 = (int)angulo; int1 *= 45;
        g.sentidoGiro = 1;
        g.anguloFinal = int1;
        if (g.anguloFinal >= 360)
        {
            g.anguloFinal -= 360;
        }
        eliminarFisicas();
        
    }
    /// <summary>
    /// Mirror of cambioViasDer, turning the other way. For example, 0 gives -45, which wraps to
    /// 315, with g.sentidoGiro -1.
    /// </summary>
    public virtual void cambioViasIzq()
    {
        if (g.estoyEnCambiador == false)
        {
            agujas = 1;
            crucesDer.SetActive(false);
            crucesIzq.SetActive(true);
            visualizaFlechas();
            return;
        }
        GetComponent<AudioSource>().PlayOneShot(plataforma, 1.0f);
        int indice = int.Parse(indiceGirante);
        
        float angulo = angulosP[indice].y;
        angulo -= 45;
        angulo /= 45;
        angulo = Mathf.Round(angulo);
        int1 = (int)angulo; int1 *= 45;
        g.sentidoGiro = -1;
        g.anguloFinal = int1;
        if (g.anguloFinal < 0)
        {
            g.anguloFinal += 360;
        }
        eliminarFisicas();
       
    }

    /// <summary>
    /// Releases every car from kinematic and hides the turn buttons while a turntable turn is
    /// starting.
    /// </summary>
    public virtual void eliminarFisicas()
    {
        for (int i = 0; i <= g.iTrenes; i++)
        {
            GameObject.Find(g.trenes[i]).GetComponent<Rigidbody>().isKinematic = false;
        }
        g.guiderecha.SetActive(false);
        g.guiizquierda.SetActive(false);
    }
    /// <summary>
    /// Random.value lies in 0..1, so rounding picks 0 or 1 with roughly equal chance for the
    /// starting switch.
    /// </summary>
    public virtual void azarCruces()
    {
        float estadov = UnityEngine.Random.value;
        estadov = Mathf.Round(estadov);
        agujas = (int)estadov;
        if (agujas == 0)
        {
            crucesDer.SetActive(true);
            crucesIzq.SetActive(false);
        }
        else
        {
            crucesDer.SetActive(false);
            crucesIzq.SetActive(true);
        }

    }
    /// <summary>
    /// Casts 1.5 units down from g.piloto and g.pilotoT. On a miss, the previous name is kept. Both
    /// pilots must already be set, as aplicaMasas does.
    /// </summary>
    public virtual void leoPosicionPilotos()
    {
        if (Physics.Raycast(g.piloto.transform.position, -Vector3.up, out hit, 1.5f))
        {
            suelo = hit.transform.gameObject.name;
        }
        if (Physics.Raycast(g.pilotoT.transform.position, -Vector3.up, out hit, 1.5f))
        {
            sueloT = hit.transform.gameObject.name;
        }

    }
}
