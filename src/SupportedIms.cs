internal static class SupportedIms {
	private static MailClient[] supportedMessengers = { new MailClient(MailClientType.OutlookExpress), new MailClient(MailClientType.Outlook) };

	public static MailClient[] SupportedMessengers {
		get { return supportedMessengers; }
	}

	public static BaseAnalyzer GetAnalyzer(MailClientType mailClientType) {
		return mailClientType == MailClientType.Outlook ? (BaseAnalyzer)new OutlookAnalyzer() : new OutlookExpressAnalyzer();
	}
}
