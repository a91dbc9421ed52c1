using System.Text.RegularExpressions;

internal sealed class UnquoteHelper {
	private static Regex tagRegex;
}
