internal static class SupportedIms {
	private static MailClient[] supportedMessengers = { new MailClient(MailClientType.OutlookExpress), new MailClient(MailClientType.Outlook) };

	public static MailClient[] SupportedMessengers => supportedMessengers;

	public static BaseAnalyzer GetAnalyzer(MailClientType mailClientType) => mailClientType == MailClientType.Outlook ? new OutlookAnalyzer() : new OutlookExpressAnalyzer();

	// The opened profile at the path, from the first client (of those allowed) whose analyzer accepts it, or null.
	public static Profile OpenProfile(string path, MailClientType? allowedClient) {
		foreach(MailClient client in supportedMessengers) {
			BaseAnalyzer analyzer = GetAnalyzer(client.MailClientType);
			if((allowedClient ?? client.MailClientType) == client.MailClientType && path.Length > 0 && analyzer.PathLooksLikeProfile(path)) {
				return analyzer.CreateProfile(path, ProfileType.OpenedProfile);
			}
		}
		return null;
	}
}
