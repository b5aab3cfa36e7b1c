/// <summary>
/// These are the kinds of item, with none as the zero default.
/// </summary>
public enum tipItema {
	none, dnevnaPaket, kuhinjaPaket, kupatiloPaket, spavacaPaket, frizideriKuhinja, kapaDress, ociDress, naocareDress, outfitDress, food
}
