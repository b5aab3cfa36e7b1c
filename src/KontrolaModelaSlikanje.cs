/*
 * Lets the user drag, pinch-scale and twist the pet in photo mode. A finger that starts on the
 * object named 3DModel moves the avatar by that finger's world-space offset. A second finger
 * scales the child by the ratio of finger distances and rotates the avatar about x by the change
 * in angle between the fingers. Enabling sets pose 17 through the animation controller; disabling
 * returns it to idle and resets position, rotation and scale.
 */
using UnityEngine;

public class KontrolaModelaSlikanje : MonoBehaviour {
	private string rez;
	
	private bool JedanDole = false;
	private bool DvaDole = false;
	
	public Transform Avatar;
	public Transform AvatarDete;
	
	private Vector3 PozicijaPrviTouch;
	private Vector3 PozicijaDrugiTouch;
	private Vector3 PocetnaPozicijaAvatara;
	
	private float PocetnoRastojanje;
	private float PocetniScale = 2.0f;
	
	private float pocetnaDuzina;
	private float pocetnaVisina;
	private Quaternion PocetnaRotacija;
	private float PocetniUgao;
	
	private bool poceoPomeranje;
	
	public Animator avatarAnimator;
	
	public GameObject modelCollider;
	
	public KontrolaAnimacijaAvatara kontrolaAnimacija;
	
	/// <summary>
	/// Records the local position ResetujModel restores; Start runs before the first Update.
	/// </summary>
	void Start() {
		pocetnaPozAvatara = Avatar.localPosition;
		PocetnaRotacija = Avatar.rotation;
	}

	void OnEnable() {
		modelCollider.SetActive(true);
		kontrolaAnimacija.ZaustaviCekanje();
		avatarAnimator.SetInteger("BrojAnimacije",17);
	}
	
	void OnDisable() {
		avatarAnimator.enabled = true;
		kontrolaAnimacija.PustiIdle("kamera");
		modelCollider.SetActive(false);
		ResetujModel();
	}
	
	public void ZakociModel(){
		avatarAnimator.enabled = false;
		Debug.Log("zakoci animaciju");
	}
	
	public void OtkociModel(){
		avatarAnimator.enabled = true;
		Debug.Log("otkoci animaciju");
	}
	
	Vector3 pocetnaPozAvatara; 
	/// <summary>
	/// Restores child scale 1 and identity world rotation, and puts the avatar back at its starting
	/// local position.
	/// </summary>
	public void ResetujModel(){
		Debug.Log("vrati pocetnu poziciju i scale modela");
		AvatarDete.localScale = new Vector3(1f,1f,1f);
		Avatar.rotation = Quaternion.Euler(0f,0f,0f);
		Avatar.localPosition = pocetnaPozAvatara;
	}
	
	void Update() { /*movement*/
		for(int i=0;i<Input.touchCount;i++)
		{
			// Anchors are captured only for touches that begin this frame. Index 1 counts only if
			// rez, set by index 0, named the model.
			if(Input.GetTouch(i).phase == TouchPhase.Began)
			{
				if(!SlikanjeSaKameru.kliknuoNaDugme){
					
					if (i == 0)
					{
						rez = RaycastFunct(Input.mousePosition);
						
						if(rez == "3DModel"){
							Debug.Log("PrviDole");
							// Every screen point in this class is projected at the same fixed
							// depth, so differences between points are comparable world offsets.
							PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.395303f));
							Debug.Log("poztouch: " + PozicijaPrviTouch);
							
							PocetnaPozicijaAvatara = Avatar.position;
							Debug.Log("poz: " + Avatar.position);
							PocetniScale = AvatarDete.localScale.x;
							
							JedanDole = true;
							poceoPomeranje = true;
						}
					}
					else if (i == 1)
					{				
						if(rez == "3DModel"){
							Debug.Log("DrugiDole");
							PozicijaDrugiTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 0.395303f));
							
							pocetnaDuzina = PozicijaDrugiTouch.x - PozicijaPrviTouch.x;
							pocetnaVisina = PozicijaDrugiTouch.y - PozicijaPrviTouch.y;
							
							// Angle in degrees from the first finger to the second; an offset of
							// (1, 1) gives 45.
							PocetniUgao = Mathf.Atan2(pocetnaVisina,pocetnaDuzina) * 180f / Mathf.PI;
							
							PocetnoRastojanje = Vector3.Distance(PozicijaPrviTouch, PozicijaDrugiTouch);
							PocetniScale = AvatarDete.localScale.x;
							PocetnaRotacija = Avatar.rotation;
							
							JedanDole = false;
							DvaDole = true;
						}
					}
				}
			}
		}
		
		// Lifting all fingers clears the state, so the next gesture must start on the model again.
		if (Input.touchCount == 0)
		{
			PocetniScale = AvatarDete.localScale.x;
			JedanDole = false;
			DvaDole = false;
			poceoPomeranje = false;
			rez = string.Empty;
		}
		else if (Input.touchCount == 1)
		{
			// Going back from two fingers to one resumes dragging from where the remaining finger
			// and the pet are now, so the pet does not jump.
			if (DvaDole)
			{
				PozicijaPrviTouch = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.395303f));
				PocetnaPozicijaAvatara = Avatar.position;
			}
			JedanDole = true;
			DvaDole = false;
		}
		
		if(JedanDole && poceoPomeranje) // pomeranje po x i y
		{
			if(!SlikanjeSaKameru.kliknuoNaDugme){
				Avatar.position = PocetnaPozicijaAvatara + (Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.395303f)) - PozicijaPrviTouch);
			}
		}
		else if(DvaDole){ // pomeranje + rotacija + scale
			if(!SlikanjeSaKameru.kliknuoNaDugme){
			
				float trenutnoRast = Vector3.Distance(Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.395303f)), Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 0.395303f)));
				
				// The new scale is the starting scale times the current finger distance over the
				// starting distance. Starting at scale 1 with fingers 0.1 apart, 0.2 apart gives
				// 2.0 and 0.3 apart gives 3.0, clamped to 2.5.
				float sLocalMnozenje = trenutnoRast * PocetniScale;
				
				float sLocalDeljenje = sLocalMnozenje / PocetnoRastojanje;
				
				sLocalDeljenje = Mathf.Clamp(sLocalDeljenje, 0.6f, 2.5f);
				
				
				AvatarDete.localScale = new Vector3(sLocalDeljenje, sLocalDeljenje, sLocalDeljenje);
				
				Vector3 trenutnaPozicijaPrvi = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0.395303f));
				Vector3 trenutnaPozicijaDrugi = Camera.main.ScreenToWorldPoint(new Vector3(Input.GetTouch(1).position.x, Input.GetTouch(1).position.y, 0.395303f));
				
				// During two-finger gestures the position still follows only the first finger.
				Avatar.position = PocetnaPozicijaAvatara + (trenutnaPozicijaPrvi - PozicijaPrviTouch);
				
				float duzina = trenutnaPozicijaDrugi.x - trenutnaPozicijaPrvi.x;
				float visina = trenutnaPozicijaDrugi.y - trenutnaPozicijaPrvi.y;
				
				float trenutniUgao = Mathf.Atan2(visina,duzina) * 180f / Mathf.PI;
				
				// The change in angle of the line between the fingers turns the pet about its x axis
				// from the rotation it had when the second finger went down.
				Avatar.rotation = PocetnaRotacija * Quaternion.Euler(trenutniUgao - (PocetniUgao), 0f, 0f);
			}
		}
	}
	
	/// <summary>
	/// Returns the name of the first transform hit within 30 units, or an empty string when nothing
	/// is hit.
	/// </summary>
	private string RaycastFunct(Vector3 tach)
	{
		RaycastHit hit;
		var ray = Camera.main.ScreenPointToRay(tach + Vector3.forward*14.71f);
		if (Physics.Raycast(ray, out hit, 30))
		{
			return hit.transform.name;	
		}
		return string.Empty;
	}
}
