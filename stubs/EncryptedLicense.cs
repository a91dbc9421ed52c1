// Stand-in for the licence reader and checker (no licence service here): always reports the demo and refuses every code.
internal static class EncryptedLicense {
	public static bool GetLicDataAndCompareTypes() {
		return true;
	}

	public static bool IsValidCode(string registrationCode, string hardwareID) {
		return false;
	}
}
