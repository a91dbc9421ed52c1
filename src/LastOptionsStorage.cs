internal sealed class LastOptionsStorage<T> {
	private static string storageExtension;
	private static string storageFile;
}
