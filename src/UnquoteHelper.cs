/*
 * Strips tags, including style, script and head blocks with their content, then decodes entities;
 * null returns null.
 */
using System.Net;
using System.Text.RegularExpressions;

internal sealed class UnquoteHelper {
	private static Regex tagRegex = new Regex("<(style|script|head)[^>]*>.*?</\\1>|<[^>]*>", RegexOptions.Singleline | RegexOptions.IgnoreCase);

	public static string RemoveTags(string html) => html == null ? null : WebUtility.HtmlDecode(tagRegex.Replace(html, ""));
}
