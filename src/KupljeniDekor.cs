using UnityEngine;

/// <summary>
/// On the room objects (dnevnaDress, kuhinjaDress, kupatiloDress, spavacaDress, outfitDress) that
/// LockedUntilDijalog hands a purchase to: the item bought is kept in the array SaveGame reads for its type.
/// </summary>
public class KupljeniDekor : MonoBehaviour {

	// In the order of tipItemaKojiSeKupuje.
	static string[] kljucevi = { "kupljeniZidoviDnevna", "kupljeniPodoviDnevna", "kupljeniTepisiDnevna", "kupljeniZidoviKuhinja", "kupljeniStoloviKuhinja",
		"kupljeniFrizideri", "kupljeniZidoviKupatilo", "kupljeniPodoviKupatilo", "kupljeniTepisiKupatilo", "kupljenaVrataKupatilo", "kupljeniZidoviSpavaca",
		"kupljenePosteljine", "kupljeneLampe" };

	void KupioJeEksterno () {
		string kljuc = kljucevi [(int)LockedUntilDijalog.tipKupovine];
		bool[] kupljeni = PlayerPrefsX.GetBoolArray (kljuc, false, 20);
		kupljeni [LockedUntilDijalog.redBrojItema] = true;
		PlayerPrefsX.SetBoolArray (kljuc, kupljeni);
	}
}
