using UnityEngine;
using System;

public class SkriptaZaKomunikaciju : MonoBehaviour {

	/// <summary>
	/// Static, so it survives scene reloads and only the first DaLiJeUlaz call in a run passes
	/// true.
	/// </summary>
	public static bool PrviPut = true;
	public bool podigniLeaderBoardNakonLogIn_a;
	
	public void LeaderBoard_Unity () {
	}
	
	public void RestorePurchase(){
	}
	public void RemoveAds(){
	}
	
	public void UlogujSeNaGoogle(){
	}	
	
	public void IzlogujSeSaGoogla(){
	}
	
	public void GameCenterPosaljiSkor(){
	}
	
	public void Reklame(String odakle){
	}
	public void ObustaviReklame(){
	}
	
	public void MoreApps(string bilosta){
	}
	
	/// <summary>
	/// Tells the camera whether this is the first entry since launch.
	/// </summary>
	public void DaLiJeUlaz(string biloSta){
		if(PrviPut==true){
			PrviPut=false;
			GameObject.Find("OrtografskaKamera").SendMessage("podesiStanjeOldDesign", true);
		}else{
			GameObject.Find("OrtografskaKamera").SendMessage("podesiStanjeOldDesign", false);
		}
	}

	public void FlurryDogadjaj(String dogadjaj){
	}
	
	
	public void UlogovaoSeNaGoogle(string arg){
	}
	
	public void IzlogovaoSeNaGoogle(string arg){
	}
	
	/// <summary>
	/// Stores the purchase, stops ads and has the pause menu hide its remove-ads option.
	/// </summary>
	public void Kupljeno(string pom){
		
		PlayerPrefs.SetInt("kupljeno",1);
		this.ObustaviReklame();
		// Needs an active object named PauzaMeni, since Find skips inactive ones.
		GameObject.Find("PauzaMeni").SendMessage("Kupljeno");
	}
	
}
