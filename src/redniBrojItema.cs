// The value is the item's number N (none is 0), as KontrolaItema.PretvoriUInt reads it.
public enum redniBrojItema {
	none, br1, br2, br3, br4, br5, br6, br7, br8, br9, br10, br11, br12, br13, br14, br15, br16, br17, br18, br19
}
