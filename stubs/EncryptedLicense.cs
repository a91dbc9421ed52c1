// Stand-in for the licence reader (no licence service here): always reports the demo.
internal static class EncryptedLicense {
	public static bool GetLicDataAndCompareTypes() {
		return true;
	}
}
