/*
 * Moves and reacts to taps for one pooled zombie. Public flags pick a pattern: zigzag from a wall,
 * speeding up past the middle, changing direction in three height bands, needing two taps, letting
 * through, or plain. Each frame the object moves along its local y by brzinaZombija, so a negative
 * speed moves it down and a z rotation of ±40 makes it go diagonal. Side triggers bounce it, and
 * the bottom trigger reports a miss to GlavnaKontrola. Deactivation always returns it to the spawn
 * point through OnDisable. PustajZombije's round flags add extra speed on each enable.
 */
using UnityEngine;
using System.Collections;

public class kretanjeZombija : MonoBehaviour {

    //prefabs
    public GameObject fleka1;
    public GameObject fleka2;
    public GameObject fleka3;
    public GameObject fleka4;
    public GameObject fleka5;

    public GameObject Zvezdice;
    


    //privatne variable


    private bool promeniSmerLevo;
    private bool promeniSmerDesno;
    public bool cikCakLeviodZida;
    public bool cikCakDesniodZida;
    public bool UbrazavaOdPola;
    public bool MenjajuPravac;
    public bool DuploJaci;
    public bool Propusti;
    public bool ObicniBrzi;

    public bool Novcic;
   

    private float ugao;

    /// <summary>
    /// Units per second along local y. Negative values move down, and 0 stops.
    /// </summary>
    public float brzinaZombija;

    /// <summary>
    /// Extra speed for later rounds, subtracted from every base speed.
    /// </summary>
    private float ubrzanje;

    /// <summary>
    /// Counts taps on a DuploJaci zombie: the first tap slows it, the second removes it.
    /// </summary>
    private int brojacDuploJaci;
    private bool flekaDuploJaci;

    /// <summary>
    /// One-shot turn guards for the three MenjajuPravac height bands, re-armed on every enable.
    /// </summary>
    bool jednomSkren1 = true;
    bool jednomSkren2 = true;
    bool jednomSkren3 = true;


    /// <summary>
    /// Not re-armed in OnEnable, so a Propusti splat spawns at most once per component lifetime.
    /// </summary>
    bool flekaPropusti = true;

    void OnEnable()
    {
        
        jednomSkren1 = true;
        jednomSkren2 = true;
        jednomSkren3 = true;
        // drugiKrug is checked first. For example, in that round DuploJaci gets -3 - 1.25 = -4.25.
        if (PustajZombije.drugiKrug)
        {
            ubrzanje = 1.25f;
            
        }
        else if (PustajZombije.treciKrug)
        {
            ubrzanje = 1.5f;
           
           
        }
        else
        {
            ubrzanje = 0;
        }

        if (cikCakLeviodZida)
        {
            // Zigzag zombies take their first turn 0.8 s after appearing. After that, the side
            // triggers flip them.
            Invoke("SkreniLevo", .8f);
        }
        else if (cikCakDesniodZida)
        {
            Invoke("SkreniDesno", .8f);
        }
        else if (DuploJaci)
        {
            brojacDuploJaci = 0;
            brzinaZombija = -3f - ubrzanje;
        }
        else if (ObicniBrzi)
        {
            brzinaZombija = -3f - ubrzanje;
        }
        else if (MenjajuPravac)
        {
            brzinaZombija = -3.5f - ubrzanje;
        }
        else if (UbrazavaOdPola)
        {
            brzinaZombija = -3f - ubrzanje;
        }
    }

    void OnDisable()
    {
        
        PodesiNaPocetnoMesto();
    }

    void SkreniLevo()
    {
        promeniSmerLevo = true;
    }
    void SkreniDesno()
    {
        promeniSmerDesno = true;
    }
	void Update () 
    {
        if (cikCakLeviodZida)
        {
            // Zigzag speed is rewritten every frame, so the base speed set earlier has no effect
            // for these types.
            brzinaZombija = -3f - ubrzanje;
            if (promeniSmerLevo)
            {
                
                promeniSmerLevo = false;
                ugao = -40;
                transform.eulerAngles = new Vector3(0, 0, ugao);
            }
            else if (promeniSmerDesno)
            {
                
                promeniSmerDesno = false;
                ugao = 40;
                transform.eulerAngles = new Vector3(0, 0, ugao);
            }
        }
        else if (cikCakDesniodZida)
        {
            brzinaZombija = -3.5f - ubrzanje;
            if (promeniSmerLevo)
            {
                
                promeniSmerLevo = false;
                ugao = -40;
                transform.eulerAngles = new Vector3(0, 0, ugao);
            }
            else if (promeniSmerDesno)
            {
                
                promeniSmerDesno = false;
                ugao = 40;
                transform.eulerAngles = new Vector3(0, 0, ugao);
            }
        }
        else if (UbrazavaOdPola)
        {
            // World y below 0 switches to the faster -5 speed and keeps it until the next enable.
            if (transform.position.y < 0)
            {
                brzinaZombija = -5f-ubrzanje;
            }
            
        }
        else if (Propusti)
        {
            // Kept at the round's speed until a tap (KlikNaZombija) hides its visuals and stops it.
            if (transform.GetChild(0).gameObject.activeSelf)
                brzinaZombija = -3f-ubrzanje;
        }
        else if (MenjajuPravac)
        {
            
            
            // Bands are open intervals, so at exactly y = 2 or y = -2 no band matches that frame.
            // Each band fires once: left at -3.5, right at -5, then left at -3.5.
            if (transform.position.y < 4.65f && transform.position.y > 2f)
            {
                   
                if (jednomSkren1)
                {              
                    jednomSkren1 = false;
                    brzinaZombija = -3.5f-ubrzanje;
                    SkreniLevo();
                }
            }
            else if (transform.position.y < 2f && transform.position.y > -2f)
            {
                    
                if (jednomSkren2)
                {
                       
                    jednomSkren2 = false;
                    brzinaZombija = -5f -ubrzanje;
                    SkreniDesno();
                }
            }
            else if (transform.position.y < -2f)
            {
                
                if (jednomSkren3)
                {
                    
                    jednomSkren3 = false;
                    brzinaZombija = -3.5f-ubrzanje;
                    SkreniLevo();
                }
            }
            
            // Turns requested in the bands above take effect in the same frame.
            if (promeniSmerLevo)
            {
                
                promeniSmerLevo = false;
                ugao = -40;
                transform.eulerAngles = new Vector3(0, 0, ugao);
            }
            else if (promeniSmerDesno)
            {
               
                promeniSmerDesno = false;
                ugao = 40;
                transform.eulerAngles = new Vector3(0, 0, ugao);
            }
        }
        


        // Translate defaults to local space, which is why the ±40 degree rotation turns downward
        // movement into a diagonal.
        transform.Translate(0, brzinaZombija * Time.deltaTime, 0);
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "LevoKolajder")
        {
            SkreniDesno();
        }
        else if (col.gameObject.name == "DesnoKolajder")
        {
            SkreniLevo();
        }
        else if (col.gameObject.name == "BlokadaDole")
        {
            // A zombie with Propusti or Novcic reaching the bottom is not a miss.
            if (!Propusti && !Novcic)
            {
                GameObject.Find("GlavnaKontrola").SendMessage("PodesiBrojPromasaja");

                if(SystemInfo.supportsVibration)
                    Handheld.Vibrate();

            }
            
            // Deactivation triggers OnDisable, which moves it back to the spawn point.
            gameObject.SetActive(false);
         
        }
    }

    void PodesiNaPocetnoMesto()
    {
        // Spawn point for every reuse. Position and rotation are both reset so the old diagonal
        // heading is cleared.
        gameObject.transform.position = new Vector3(0, 6, -5);
        gameObject.transform.rotation = Quaternion.Euler(0, 0, 0);
    }

    public void KlikNaZombija(string arg)
    {
        
            if (DuploJaci)
            {
                // On the first tap the count goes 0→1 and the zombie moves at -1 for 0.3 s. On the
                // second tap it resets to 0, sets the splat flag and is removed 0.05 s later, so
                // the splat only appears on the killing tap.
                if (brojacDuploJaci == 1)
                {
                    flekaDuploJaci = true;
                    brojacDuploJaci = 0;
                    StartCoroutine("ZakasniMalo");
                    
                    
                }
                else
                {
                    

                    flekaDuploJaci = false;
                    brojacDuploJaci = brojacDuploJaci+1;
                    brzinaZombija = -1f;
                    StartCoroutine("PovecajBrzinu");
                }
            }
            else if (Propusti)
            {
                // Stops the zombie and hides children 0 and 1 while the object stays active.
                // Update then no longer restores its speed.
                brzinaZombija = 0;
                gameObject.transform.GetChild(0).GetComponent<Animation>().enabled = false;
                gameObject.transform.GetChild(0).gameObject.SetActive(false);
                gameObject.transform.GetChild(1).gameObject.SetActive(false);

                if(SystemInfo.supportsVibration)
                    Handheld.Vibrate();
            }
            else
            {
                StartCoroutine("ZakasniMalo");
            }

        // The splat prefab is chosen by the name's type prefix. A coin zombie spawns Zvezdice
        // instead.
        if (!Novcic)
        {
            if (arg.Contains("ZombiObican"))
            {
                GameObject go;
                go = Instantiate(fleka1);
                go.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            }
            else if (arg.Contains("ZombiCikCak"))
            {
                GameObject go;
                go = Instantiate(fleka2);
                go.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            }
            else if (arg.Contains("ZombiPropus") && flekaPropusti)
            {
                flekaPropusti = false;
                GameObject go;
                go = Instantiate(fleka3);
                go.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            }
            else if (arg.Contains("ZombiUbrzav"))
            {
                GameObject go;
                go = Instantiate(fleka4);
                go.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
            }
            else if (arg.Contains("ZombiDuploJ"))
            {
                if (flekaDuploJaci)
                {
                    GameObject go;
                    go = Instantiate(fleka5);
                    go.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
                }
                
            }
        }
        else
        {
            GameObject go;
            go = Instantiate(Zvezdice);
            go.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        }
       
    }

    System.Collections.IEnumerator PovecajBrzinu()
    {
        yield return new WaitForSeconds(.3f);
        brzinaZombija = -3f - ubrzanje;
    }

    System.Collections.IEnumerator ZakasniMalo()
    {
        // The short delay lets the splat and sound start before the object disappears. The
        // explicit reset repeats what OnDisable already does.
        yield return new WaitForSeconds(.05f);
        gameObject.SetActive(false);
        PodesiNaPocetnoMesto();
    }
}
