/*
 * Fills the level-up screen and the next-level preview with the coin reward and up to two item
 * unlocks for a given level. PodesiNivo reads the reward from a per-level table and finds the
 * matching LevelItem entry. PodesiSlikeIText then sends each of that entry's two item slots, by
 * item type, to a per-category setter. Each setter shows one icon in its slot and sets the slot's
 * name label from xml, using a text index made of a category offset plus the item number. From
 * level 62 up, a separate view is shown instead, with a flat +1000 coin text. Start and
 * ZatvorioLevelUpEkran both show LevelKontroler.level + 1.
 */
using UnityEngine;

public class KontrolaItema : MonoBehaviour {

    /// <summary>
    /// Entries are matched by their level field. If no entry has the requested level, element 0 is
    /// used, so this array must not be empty.
    /// </summary>
    public LevelItem[] nizLevela;

    /// <summary>
    /// Icon arrays for slot 1 and slot 2, each on the level-up and the next-level panels. Each
    /// NextLevel array is walked with its LevelUp array's index, so it must be at least as long.
    /// Index 0 is used for all packages, 1 for fridges, 2 for caps, 3 for eyes, 4 for glasses, 5
    /// for outfits and 6 for food.
    /// </summary>
    public GameObject[] nizIkonicaItem1LevelUp, nizIkonicaItem2LevelUp, nizIkonicaItem1NextLevel, nizIkonicaItem2NextLevel;
    public TextMesh imeItema1LevelUp, imeItema1NextLevel, imeItema2LevelUp, imeItema2NextLevel;
    /// <summary>
    /// Both labels always get the same "+N" reward text.
    /// </summary>
    public TextMesh brojCoina1KojeDobijes, brojCoina2KojeDobijes;

    /// <summary>
    /// This field has no initializer, so it is 0. Daily package numbers are therefore passed to xml
    /// unchanged as text indexes.
    /// </summary>
    int pomerajDnevnaPaketi;
    /// <summary>
    /// Supplies every item name shown here, through VratiMiTekst and a numeric text index.
    /// </summary>
    public xmlParser xml;

    /// <summary>
    /// Only PodesiPrekoNivoa toggles these objects. Nothing in this class switches them back, so
    /// once the beyond-level view is shown it stays until other code resets it.
    /// </summary>
    public GameObject ukljuciPreko, iskljuciPreko1, iskljuciPreko2, iskljuciPreko3, levelUpIskljuci;

    /// <summary>
    /// Moved to the local origin when the beyond-level view is shown.
    /// </summary>
    public Transform novciciLevelUp;

    /// <summary>
    /// Coin reward, indexed directly by level. Levels 0 and 1 give 0. From level 2 the reward
    /// starts at 150 and rises by 20 per level, so level 5 gives 150 + 3·20 = 210 and level 44
    /// gives 990. After that it is 1000. PodesiNivo only reads it for levels below 62, which stay
    /// within its 81 entries. A negative level would still throw.
    /// </summary>
    [HideInInspector]
     int[] dobitakCoinaLeveli = { 0, 0, 150, 170, 190, 210, 230, 250, 270, 290, 310, 330, 350, 370, 390, 410,
                               430, 450, 470, 490, 510, 530, 550, 570, 590, 610, 630, 650, 670, 690,
                               710, 730, 750, 770, 790, 810, 830, 850, 870, 890, 910, 930, 950, 970,
                               990, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000,
                               1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000,
                               1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000, 1000,
                               1000};

    //pomeraj za svaki paket, tako da se spavaca paket broj 0 posle pomeraja ( + - ) dobija na prozoru

     int pomerajKuhinjaPaketi = 20;
     int pomerajKupatiloPaketi = 40;
     int pomerajSpavacaPaketi = 60;
     int pomerajFrizideri = 80;
     int pomerajKape = 103;
     int pomerajOci = 120;
     int pomerajNaocare = 131;
     /// <summary>
     /// Text index base for outfits. Outfit number 2 reads name index 86 + 2 = 88, which falls
     /// between the fridge and cap bases.
     /// </summary>
     int pomerajOutfit = 86;

     /// <summary>
     /// TestFja's level counter. The first call shows level 51, and the eleventh reaches 61, the
     /// last table-driven level.
     /// </summary>
     int pom = 50;

	// Use this for initialization
	void Start () {

        // Shows the rewards of the level after the current one.
        PodesiNivo(LevelKontroler.level + 1);
	}

    /// <summary>
    /// Steps one level forward on each call, so repeated calls walk through the table and then into
    /// the beyond-level view from 62.
    /// </summary>
    void TestFja()
    {
        pom++;
        PodesiNivo(pom);
    }


    void PodesiNivo(int nivo)
    {
        Debug.Log("podesava nivo " + nivo);
        // Levels 62 and above bypass both the reward table and nizLevela.
        if (nivo < 62)
        {
            brojCoina1KojeDobijes.text = "+" + dobitakCoinaLeveli[nivo];
            brojCoina2KojeDobijes.text = "+" + dobitakCoinaLeveli[nivo];
            int redniBroj = 0;
            // Linear search for the first entry with this level. If none matches, redniBroj stays
            // 0 and the first entry's items are shown for this level.
            for (int i = 0; i < nizLevela.Length; i++)
            {
                if (nizLevela[i].level == nivo)
                {
                    redniBroj = i;
                    break;
                }
            }
            PodesiSlikeIText(redniBroj);
        }
        else
        {
            brojCoina1KojeDobijes.text = "+1000";
            brojCoina2KojeDobijes.text = "+1000";
            PodesiPrekoNivoa();
        }
    }



    /// <summary>
    /// Swaps the normal level-up content for the alternate view and hides the regular level-up
    /// object.
    /// </summary>
    void PodesiPrekoNivoa()
    {
        ukljuciPreko.SetActive(true);
        iskljuciPreko1.SetActive(false);
        iskljuciPreko2.SetActive(false);
        iskljuciPreko3.SetActive(false);
        levelUpIskljuci.SetActive(false);

        

        novciciLevelUp.localPosition = new Vector3(0, 0, 0);


    }

    /// <summary>
    /// Slot 1 is filled from tipItema1 and slot 2 from tipItema2. Only slot 2 handles
    /// tipItema.none, by clearing it. If slot 1's type is none, or matches no branch, its icons and
    /// name keep whatever an earlier call set.
    /// </summary>
    void PodesiSlikeIText(int redniBroj)
    {
        Debug.Log("podesava po redu: " + redniBroj);
        //redni broj, koji element je u redu matric, atributa enuma nizLevela koji stoji u medjutim
        //razlog zasto je niz u podesavanju, je taj što podatak o tome koji item je level uop stoji u njemu!
        if (nizLevela[redniBroj].tipItema1 == tipItema.dnevnaPaket)
        {
            PodesiDnevnaPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1),0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.kuhinjaPaket)
        {
            PodesiKuhinjaPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.kupatiloPaket)
        {
            PodesiKupatiloPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.spavacaPaket)
        {
            PodesiSpavacaPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.frizideriKuhinja)
        {
            PodesiFrizider(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.kapaDress)
        {
            PodesiKapu(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.ociDress)
        {
            PodesiOci(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.naocareDress)
        {
            PodesiNaocare(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.outfitDress)
        {
            PodesiOutfits(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);
        }
        else
        if (nizLevela[redniBroj].tipItema1 == tipItema.food)
        {
            PodesiFood(PretvoriUInt(nizLevela[redniBroj].redniBrojItema1), 0);

        }

        //redni broj, koji element je u redu matric, atributa enuma nizLevela koji stoji u medjutim
        //razlog zasto je niz u podesavanju, je taj što podatak o tome koji item je level uop stoji u njemu!
        if (nizLevela[redniBroj].tipItema2 == tipItema.dnevnaPaket)
        {
            PodesiDnevnaPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.kuhinjaPaket)
        {
            PodesiKuhinjaPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.kupatiloPaket)
        {
            PodesiKupatiloPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.spavacaPaket)
        {
            PodesiSpavacaPaket(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.frizideriKuhinja)
        {
            PodesiFrizider(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.kapaDress)
        {
            PodesiKapu(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.ociDress)
        {
            PodesiOci(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.naocareDress)
        {
            PodesiNaocare(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.outfitDress)
        {
            PodesiOutfits(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);
        }
        else
        if (nizLevela[redniBroj].tipItema2 == tipItema.food)
        {
            PodesiFood(PretvoriUInt(nizLevela[redniBroj].redniBrojItema2), 1);

        }
        else
            if (nizLevela[redniBroj].tipItema2 == tipItema.none)
            {
                // Slot 2 is left empty: all its icons are hidden and both name labels are blanked.
                PraznoPolje();
            }

    }

    /// <summary>
    /// nizIkonicaItem2LevelUp and nizIkonicaItem2NextLevel are walked with one index, so they must
    /// be the same length.
    /// </summary>
    void PraznoPolje()
    {
        for (int i = 0; i < nizIkonicaItem2LevelUp.Length; i++)
        {
            nizIkonicaItem2LevelUp[i].SetActive(false);
            nizIkonicaItem2NextLevel[i].SetActive(false);

        }

        imeItema2LevelUp.text = string.Empty;
        imeItema2NextLevel.text = string.Empty;
    }

    /// <summary>
    /// Turns the item-number enum into its number, 0 for none and br1..br19 to 1..19. Any other
    /// value falls through to the final return 0, the same as none.
    /// </summary>
    int PretvoriUInt(redniBrojItema rb)
    {
        if (rb == redniBrojItema.none)
        {
            return 00;
        }
        else
            if (rb == redniBrojItema.br1)
            {
                return 01;
            }
        else
            if (rb == redniBrojItema.br2)
            {
                return 02;
            }
        else
            if (rb == redniBrojItema.br3)
            {
                return 03;
            }
        else
            if (rb == redniBrojItema.br4)
            {
                return 04;
            }
        else
            if (rb == redniBrojItema.br5)
            {
                return 05;
            }
        else
            if (rb == redniBrojItema.br6)
            {
                return 06;
            }
        else
            if (rb == redniBrojItema.br7)
            {
                return 07;
            }
        else
            if (rb == redniBrojItema.br8)
            {
                return 8;
            }
        else
            if (rb == redniBrojItema.br9)
            {
                return 09;
            }
        else
            if (rb == redniBrojItema.br10)
            {
                return 10;
            }
        else
            if (rb == redniBrojItema.br11)
            {
                return 11;
            }
        else
            if (rb == redniBrojItema.br12)
            {
                return 12;
            }
        else
            if (rb == redniBrojItema.br13)
            {
                return 13;
            }
        else
            if (rb == redniBrojItema.br14)
            {
                return 14;
            }
        else
            if (rb == redniBrojItema.br15)
            {
                return 15;
            }
        else
            if (rb == redniBrojItema.br16)
            {
                return 16;
            }
        else
            if (rb == redniBrojItema.br17)
            {
                return 17;
            }
        else
            if (rb == redniBrojItema.br18)
            {
                return 18;
            }
        else
            if (rb == redniBrojItema.br19)
            {
                return 19;
            }


        return 0;
    }

    /// <summary>
    /// Call this after the level has changed, so both panels show the rewards for the new next
    /// level.
    /// </summary>
    public void ZatvorioLevelUpEkran()
    {
        PodesiNivo(LevelKontroler.level + 1);
    }


    //paketi i kape voze preko ovog processora

    void UpaliIkonicuPozicija1(int kojaIkonica)
    {
        // Leaves exactly one icon visible at index kojaIkonica on both panels. An index outside
        // the array hides every icon in slot 1.
        for (int i = 0; i < nizIkonicaItem1LevelUp.Length; i++)
        {
            if (i == kojaIkonica)
            {
                nizIkonicaItem1LevelUp[i].SetActive(true);
                nizIkonicaItem1NextLevel[i].SetActive(true);
            }
            else
            {
                nizIkonicaItem1LevelUp[i].SetActive(false);
                nizIkonicaItem1NextLevel[i].SetActive(false);
            }

        }
    }

    /// <summary>
    /// Same as the slot 1 version but over slot 2's arrays. It is walked by the LevelUp array's
    /// length, as in PraznoPolje.
    /// </summary>
    void UpaliIkonicuPozicija2(int kojaIkonica)
    {
        for (int i = 0; i < nizIkonicaItem2LevelUp.Length; i++)
        {
            if (i == kojaIkonica)
            {
                nizIkonicaItem2LevelUp[i].SetActive(true);
                nizIkonicaItem2NextLevel[i].SetActive(true);
            }
            else
            {
                nizIkonicaItem2LevelUp[i].SetActive(false);
                nizIkonicaItem2NextLevel[i].SetActive(false);
            }

        }
    }

    /// <summary>
    /// pozicija 0 writes slot 1's two labels, and any other value writes slot 2's. The same xml
    /// text goes on the level-up and the next-level panel.
    /// </summary>
    void PodesiIme(int red_broj, int pozicija)
    {
        if (pozicija == 0)
        {
            imeItema1LevelUp.text = xml.VratiMiTekst(red_broj);
            imeItema1NextLevel.text = xml.VratiMiTekst(red_broj);
        }
        else
        {
            imeItema2LevelUp.text = xml.VratiMiTekst(red_broj);
            imeItema2NextLevel.text = xml.VratiMiTekst(red_broj);
        }

    }
    

    /// <summary>
    /// Every package setter shows icon 0 and differs only in its text base. For example, a kitchen
    /// package br3 reads name index 20 + 3 = 23.
    /// </summary>
    void PodesiDnevnaPaket(int kojiPaket, int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(0);
            PodesiIme(pomerajDnevnaPaketi + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(0);
            PodesiIme(pomerajDnevnaPaketi + kojiPaket, 1);
        }
    }

    void PodesiKuhinjaPaket(int kojiPaket, int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(0);
            PodesiIme(pomerajKuhinjaPaketi + kojiPaket, 0);
            
        }
        else
        {
            UpaliIkonicuPozicija2(0);
            PodesiIme(pomerajKuhinjaPaketi + kojiPaket, 1);
            
        }
    }

    void PodesiKupatiloPaket(int kojiPaket, int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(0);
            PodesiIme(pomerajKupatiloPaketi + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(0);
            PodesiIme(pomerajKupatiloPaketi + kojiPaket, 1);
        }

    }

    void PodesiSpavacaPaket(int kojiPaket, int pozicija)
    {
     
        Debug.Log("podesava item " + kojiPaket + " na poz " + pozicija);
        

        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(0);
            PodesiIme(pomerajSpavacaPaketi + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(0);
            PodesiIme(pomerajSpavacaPaketi + kojiPaket, 1);
        }
    }

    /// <summary>
    /// Fridges use icon 1 and text index 80 + item number.
    /// </summary>
    void PodesiFrizider(int kojiPaket, int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(1);
            PodesiIme(pomerajFrizideri + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(1);
            PodesiIme(pomerajFrizideri + kojiPaket, 1);
        }
    }

    /// <summary>
    /// Caps use icon 2 and text index 103 + item number.
    /// </summary>
    void PodesiKapu(int kojiPaket, int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(2);
            PodesiIme(pomerajKape + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(2);
            PodesiIme(pomerajKape + kojiPaket, 1);
        }
    }

    /// <summary>
    /// Eyes use icon 3 and text index 120 + item number.
    /// </summary>
    void PodesiOci(int kojiPaket,int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(3);
            PodesiIme(pomerajOci + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(3);
            PodesiIme(pomerajOci + kojiPaket, 1);
        }

    }

    /// <summary>
    /// Glasses use icon 4 and text index 131 + item number.
    /// </summary>
    void PodesiNaocare(int kojiPaket,int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(4);
            PodesiIme(pomerajNaocare + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(4);
            PodesiIme(pomerajNaocare + kojiPaket, 1);
        }
    }


    /// <summary>
    /// Outfits use icon 5 and text index 86 + item number.
    /// </summary>
    void PodesiOutfits(int kojiPaket, int pozicija)
    {
        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(5);
            PodesiIme(pomerajOutfit + kojiPaket, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(5);
            PodesiIme(pomerajOutfit + kojiPaket, 1);
        }
    }

    /// <summary>
    /// Food names come from a fixed lookup of pairs of item numbers, not from an offset. Both slots
    /// use the same table.
    /// </summary>
    void PodesiFood(int kojiPaket,int pozicija)
    {
        Debug.Log("Podesava hranu " + kojiPaket);

        if (pozicija == 0)
        {
            UpaliIkonicuPozicija1(6);
            int redniBroj = -1;

            // Pairs share one index, for example 1 and 8 both give 150. Numbers in no pair, such
            // as 6, 9 or 12 and up, fall to 148.
            if (kojiPaket == 0 || kojiPaket == 4)
            {
                redniBroj = 149;
            }
            else
                if (kojiPaket == 1 || kojiPaket == 8)
                {
                    redniBroj = 150;
                }
                else
                    if (kojiPaket == 2 || kojiPaket == 5)
                    {
                        redniBroj = 147;
                    }
                    else
                        if (kojiPaket == 3 || kojiPaket == 10)
                        {
                            redniBroj = 145;
                        }
                        else
                            if (kojiPaket == 7 || kojiPaket == 11)
                            {
                                redniBroj = 146;
                            }
                            else
                            {
                                redniBroj = 148;
                            }
            PodesiIme(redniBroj, 0);
        }
        else
        {
            UpaliIkonicuPozicija2(6);
            int redniBroj = -1;

            if (kojiPaket == 0 || kojiPaket == 4)
            {
                redniBroj = 149;
            }
            else
                if (kojiPaket == 1 || kojiPaket == 8)
                {
                    redniBroj = 150;
                }
                else
                    if (kojiPaket == 2 || kojiPaket == 5)
                    {
                        redniBroj = 147;
                    }
                    else
                        if (kojiPaket == 3 || kojiPaket == 10)
                        {
                            redniBroj = 145;
                        }
                        else
                            if (kojiPaket == 7 || kojiPaket == 11)
                            {
                                redniBroj = 146;
                            }
                            else
                            {
                                redniBroj = 148;
                            }
            PodesiIme(redniBroj, 1);
        }
    }

}
