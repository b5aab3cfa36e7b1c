/// <summary>
/// These are the thirteen decor kinds, and KupljeniDekor indexes its saved keys by this value.
/// </summary>
public enum tipItemaKojiSeKupuje {
	dnevnaZid, dnevnaPod, dnevnaTepih, kuhinjaZid, kuhinjaStoljnjak, kuhinjaFrizider, kupatiloZid, kupatiloPlocice, kupatiloTepih, kupatiloVrata, spavacaZid, spavacaPosteljina, spavacaLampa
}
