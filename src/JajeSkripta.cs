/*
 * Watches a falling egg each frame and breaks it once: the first time its first child drops below
 * a height limit above the floor, it spawns a broken-egg object there and deactivates itself.
 * Start reads the floor height from GlavnaSkripta on OrtografskaKamera and the egg's own height
 * scale. OnEnable clears the broken flag so a reactivated egg can break again.
 */
using UnityEngine;

public class JajeSkripta : MonoBehaviour {
	
	private int logBrojac;
	
	private bool pukloJaje;
	private float patos;
	
	private float visinaJajeta;
	private float visinaPolomjenogJajeta;
	private object[] tempStorage;
	
	private float x;
	private float y;
	private float z;
	

	void OnEnable(){
		pukloJaje=false;
	}
	
	// Use this for initialization
	void Start () {
		patos=GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().worldPatos;
		visinaJajeta = this.gameObject.transform.localScale.y;
	}
	
	// Update is called once per frame
	void Update () {
		// The limit is the floor plus 15 times the egg's scale height. For example, with patos
		// -300 and scale y 2, the egg breaks below -270. The flag keeps this to one break per
		// activation.
		if(transform.GetChild(0).transform.position.y<patos+visinaJajeta*15 && pukloJaje==false){
			pukloJaje=true;
			x=transform.GetChild(0).transform.position.x;
			y=transform.GetChild(0).transform.position.y;
			z=transform.GetChild(0).transform.position.z;
			prikaziRazbijenoJajeIDeaktivirajPrefab();
		}
		logBrojac++;
		
	}
	
	
	public void prikaziRazbijenoJajeIDeaktivirajPrefab(){
		if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().krajIgre==false){
			GameObject slomljenJaje;
			
			if(GameObject.Find("OrtografskaKamera").GetComponent<GlavnaSkripta>().daLiJeZecAktivan==false){
				slomljenJaje= Instantiate(Resources.Load("PrefabsWolf/SlomljenoJajePrefab")) as GameObject;
			}else{
				slomljenJaje= Instantiate(Resources.Load("PrefabsWolf/SlomljenoJaje_pola_pileta")) as GameObject;	
			}
			visinaPolomjenogJajeta = slomljenJaje.transform.localScale.y;
			// This drops the spawn point by half the broken egg's height and raises it by 10. For
			// example, y 100 with a broken height of 20 gives 100 - 10 + 10 = 100.
			y = y - visinaPolomjenogJajeta/2 + 10;
			slomljenJaje.transform.position = new Vector3(x,y,z);

			slomljenJaje.SetActive(true);
			
			float vreme=0.5f;
			// The receiver gets the new object and a 0.5 delay packed in one array, because
			// SendMessage carries a single argument.
			tempStorage = new object[2];
			tempStorage[0] = slomljenJaje;
			tempStorage[1] = vreme;
			
			GameObject.Find("OrtografskaKamera").SendMessage("DeaktivirajObjekat" , tempStorage);
		}
		gameObject.SetActive(false);
	}
}
