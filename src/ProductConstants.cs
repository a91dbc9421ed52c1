/// <summary>
/// Product, company and version strings used in titles, dialogs and the options folder path.
/// </summary>
internal static class ProductConstants {
	public const string CompanyName = "Fennetor";
	public const string ProductName = "Outlook Express Analyzer";
	public const string VersionNumber = "1.04";
}
