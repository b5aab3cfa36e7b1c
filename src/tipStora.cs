/// <summary>
/// These are the two store kinds, with appStore as the zero default.
/// </summary>
public enum tipStora {
	appStore,
	windowsStore
}
