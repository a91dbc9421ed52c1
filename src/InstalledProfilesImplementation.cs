internal static class InstalledProfilesImplementation {
	private static OnProgress progress;
	private static OnTaskCompleted completed;

	public static void InitializeObservableProgress(OnProgress progress, OnTaskCompleted completed) {
		InstalledProfilesImplementation.progress = progress;
		InstalledProfilesImplementation.completed = completed;
	}

	// Reads the profile's history once; the progress goes to the delegate given, or else to the main window's.
	public static History ReadHistory(Profile profile, OnProgress progressTarget = null) {
		if(profile.History == null) {
			MailAnalyzer analyzer = SupportedIms.GetAnalyzer(profile.MailClientType);
			analyzer.Progress += progressTarget ?? progress;
			try {
				profile.History = analyzer.GetHistory(profile);
			}
			finally {
				if(progressTarget == null) {
					completed?.Invoke();
				}
			}
		}
		return profile.History;
	}
}
