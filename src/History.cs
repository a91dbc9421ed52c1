/*
 * Extraction result: a root mail folder plus a string-keyed dictionary of mail folders.
 */
using System.Collections.Generic;

internal class History {
	public MailFolder RootFolder;
	public IDictionary<string, MailFolder> MailFolders;
}
