internal static class Constants
{
	public static readonly string ProductFullName;
	public static readonly string CompanyKey;
	public static readonly string ProductKey;
	public static readonly string ProductKeyTemplate;
	public static readonly string HelpFileName = System.IO.Path.ChangeExtension(System.Windows.Forms.Application.ExecutablePath, ".hlp");
	public const string CompanySupportMail = "support@vendor.example";
	public const string CompanySite = "http://vendor.example";
}
