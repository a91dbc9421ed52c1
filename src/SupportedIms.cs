internal static class SupportedIms {
	private static MailClient[] supportedMessengers;
}
