/*
 * Each time it is enabled, lays out one row of share buttons at y = -3.43. It hides the three
 * social buttons, counts which of the ImaInstagram, ImaTwitter and ImaFacebook keys exist in
 * PlayerPrefs, and shows only those. The share and delete buttons sit at the two ends of the row.
 * The flags index Dugmici as 0 for Instagram, 1 for Twitter and 2 for Facebook, so it needs at
 * least three entries.
 */
using UnityEngine;

public class SrediDugmice : MonoBehaviour {

	public GameObject[] Dugmici;
	private bool imaInsta;
	private bool imaTW;
	private bool imaFB;

	public Transform deleteDugme;
	public Transform shareDugme;

	void OnEnable(){
		for(int i=0;i<3;i++){
			Dugmici[i].SetActive(false);
		}
		int brojac=0;
		if(PlayerPrefs.HasKey("ImaInstagram")){
			brojac++;
			imaInsta=true;
		}else{
			imaInsta=false;
		}
		if(PlayerPrefs.HasKey("ImaTwitter")){
			brojac++;
			imaTW=true;
		}else{
			imaTW=false;
		}
		if(PlayerPrefs.HasKey("ImaFacebook")){
			brojac++;
			imaFB=true;
		}else{
			imaFB=false;
		}
		// Spacing is one unit. With all three: delete at -2, buttons at -1, 0 and 1, share at 2.
		// With two: delete -1.5, buttons -0.5 and 0.5, share 1.5. With none: delete -1, share 1.
		if(brojac==3){
			shareDugme.localPosition=new Vector3(2f,-3.43f,0f);
			deleteDugme.localPosition=new Vector3(-2f,-3.43f,0f);
			Dugmici[0].SetActive(true);
			Dugmici[0].transform.localPosition=new Vector3(-1f,-3.43f,0f);
			Dugmici[1].SetActive(true);
			Dugmici[1].transform.localPosition=new Vector3(0f,-3.43f,0f);
			Dugmici[2].SetActive(true);
			Dugmici[2].transform.localPosition=new Vector3(1f,-3.43f,0f);
		}else if(brojac==2){
			shareDugme.localPosition=new Vector3(1.5f,-3.43f,0f);
			deleteDugme.localPosition=new Vector3(-1.5f,-3.43f,0f);
			// The pair is worked out from the flags: Instagram with Twitter, Instagram with
			// Facebook, otherwise Twitter with Facebook. The lower index always goes on the left.
			if(imaInsta){
				Dugmici[0].SetActive(true);
				Dugmici[0].transform.localPosition=new Vector3(-0.5f,-3.43f,0f);
				if(imaTW){
					Dugmici[1].SetActive(true);
					Dugmici[1].transform.localPosition=new Vector3(0.5f,-3.43f,0f);
				}else{
					Dugmici[2].SetActive(true);
					Dugmici[2].transform.localPosition=new Vector3(0.5f,-3.43f,0f);
				}
			}else{
				Dugmici[1].SetActive(true);
				Dugmici[1].transform.localPosition=new Vector3(-0.5f,-3.43f,0f);
				Dugmici[2].SetActive(true);
				Dugmici[2].transform.localPosition=new Vector3(0.5f,-3.43f,0f);	
			}
		}else if(brojac==1){
			shareDugme.localPosition=new Vector3(1.5f,-3.43f,0f);
			deleteDugme.localPosition=new Vector3(-1.5f,-3.43f,0f);
			if(imaInsta){
				Dugmici[0].SetActive(true);
				Dugmici[0].transform.localPosition=new Vector3(0f,-3.43f,0f);
			}else if(imaTW){
				Dugmici[1].SetActive(true);
				Dugmici[1].transform.localPosition=new Vector3(0f,-3.43f,0f);
			}else if(imaFB){
				Dugmici[2].SetActive(true);
				Dugmici[2].transform.localPosition=new Vector3(0f,-3.43f,0f);
			}
		}else{
			shareDugme.localPosition=new Vector3(1f,-3.43f,0f);
			deleteDugme.localPosition=new Vector3(-1f,-3.43f,0f);
		}


	}

}
