/*
 * Fills scene TextMeshes from per-language XML in Resources. PromeniJezik reads the saved
 * language, swaps fonts for Thai, and copies node text into each Tekstovi[i] using the node index
 * in brojkeZaTekstove[i]. It then applies Arabic shaping and size tweaks and sends messages to
 * other objects. VratiMiTekst and VratiMiTekstInterfejs return single strings on demand. Awake
 * runs before the first OnEnable, so the store-specific index is in place before text is first
 * set.
 */
using UnityEngine;
using System.Text;
using System.Xml;

public class xmlParser : MonoBehaviour {
	
	public Font ObicanFont;
	public Material ObicanFontMaterijal;

	public Font taiFont;
	public Material taiMaterijal;

	public tipStora verzijaStora;

	public static string LevelText = "Level";
	public static string jezik;
	
	public TextMesh[] Tekstovi; //svi tekstovi sa scene!
	
	/// <summary>
	/// Entry i gives the child-node index for Tekstovi[i], so Tekstovi must have at least as many
	/// entries; several texts share a node.
	/// </summary>
	private int[] brojkeZaTekstove = new int[]{11,12,15,16,17,18,19,20,21,22,23,25,25,26,27,28,29,30,31,32,30,30,33,34,35,36,37,38,39,39,40,40,42,43,43,44,45,46,47,48,49,50,51,52,53,54,55,56,203,205,60,57,61,61,62,62,63,63,64,64,65,65,66,66,67,67,68,69,70,71,72,73,74,75,200,200,77,78,79,80,81,82,83,84,86,87,85,85,85,85,85,85,85,85,85,88,88,89,89,29,29,90,91,92,91,91,92,92,93,93,93,93,93,94,94,94,94,94,95,96,97,98,99,100,101,102,103,104,118,159,160,41,41,172,173,174,175,176,161,180,181,184,162,185,186,190,190,181,181,15,16,188,189,189,189,189,189,189,189,189,189,189,197,197,197,198,199,191,193,194,195,15,16,85};
	private TextAsset aset;
	private TextAsset asetItemi;
	private TextAsset asetInterfejs;

	private void Awake() {
		// Only entry 1 depends on the store: 13 for appStore, 14 for windowsStore, and 12
		// otherwise.
		if (verzijaStora == tipStora.appStore) {
			brojkeZaTekstove[1] = 13;
		}else if (verzijaStora == tipStora.windowsStore) {
			brojkeZaTekstove[1] = 14; 
		}
	}

	void OnEnable () {  
		PromeniJezik ();
	}

	private void Start() {
		// The result is discarded; the call only loads the item-name asset for the current
		// language.
		VratiMiTekst (1);
	}

	
	public void PromeniJezik() {
		// This local hides the static jezik field, which is not assigned here.
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		
		GameObject.Find ("xmlSubscription").SendMessage("PromeniJezikSubscribe");
		float scale =1;
		Vector3 textureScale = new Vector3(1,1,1);
		aset = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(aset.ToString());
		// Each text's node is looked up among the children of the document's first node.
		XmlNode allprvi= xmlDocument.FirstChild;
		
		// The font is set before the text, so each TextMesh renders with the matching font and
		// material.
		if (jezik == "Tajlandski") {
			PromeniFontZaTai();
		}else if (jezik != "Tajlandski") {
			VartiObicanFont();
		}

		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
		
			Tekstovi[i].text = allprvi.ChildNodes[brojkeZaTekstove[i]].InnerText;
		
		}
		// Also read from the interface file; other scripts can read the static LevelText.
		LevelText = allprvi.ChildNodes [41].InnerText;
		
		
		if (jezik == "Arapski") {
			// Runs after text assignment because ArabicFixer.Fix transforms the strings already
			// set.
			SrediArapskiObicni();
		}
		
		// Russian text is drawn at size 0.9 and every other language at 1.0.
		if (jezik == "Ruski") {
			SrediRuski();
		}else {
			SrediOstalo();
		}
		GameObject.Find ("KontrolaItema").SendMessage("ZatvorioLevelUpEkran");
	}

	private void SrediRuski() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].characterSize = 0.9f;
		}
	}

	private void SrediOstalo() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].characterSize = 1.0f;
		}
	}
	
	private void PromeniFontZaTai() {
		for(int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = taiFont;	
			Tekstovi[i].GetComponent<Renderer>().material = taiMaterijal;
		}
	}
	
	private void VartiObicanFont() {
		for(int i = 0; i < brojkeZaTekstove.Length; i++) {
			Tekstovi[i].font = ObicanFont;
			Tekstovi[i].GetComponent<Renderer>().material = ObicanFontMaterijal;
		}
	}
	
	private void SrediArapskiObicni() {
		for (int i = 0; i < brojkeZaTekstove.Length; i++) {
			//arapski spec;
			Tekstovi[i].text = ArabicSupport.ArabicFixer.Fix(Tekstovi[i].text);
		}
	}
	
	
	public string VratiMiTekst(int arg) {
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		// Loads and parses the whole item-name file on every call; for example, VratiMiTekst(1)
		// returns the text of child 1 under the first node, reshaped for Arabic.
		asetItemi = (TextAsset)Resources.Load("Lokalizacija/ImenaItema/"+jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(asetItemi.ToString());
		XmlNode allprvi= xmlDocument.FirstChild;
		string rez = allprvi.ChildNodes[arg].InnerText; 
		if (jezik == "Arapski") {
			rez = ArabicSupport.ArabicFixer.Fix(rez);
		}
		return rez;
		
	}
	
	/// <summary>
	/// Same as VratiMiTekst, but reads the interface file that PromeniJezik uses.
	/// </summary>
	public string VratiMiTekstInterfejs(int arg) {
		string jezik = PlayerPrefs.GetString("jezik","Engleski");
		asetInterfejs = (TextAsset)Resources.Load("Lokalizacija/Interfejs/"+jezik);
		XmlDocument xmlDocument = new XmlDocument();
		xmlDocument.LoadXml(asetInterfejs.ToString());
		XmlNode allprvi= xmlDocument.FirstChild;
		string rez = allprvi.ChildNodes[arg].InnerText; 
		if (jezik == "Arapski") {
			rez = ArabicSupport.ArabicFixer.Fix(rez);
		}
		return rez;
		
	}
}
