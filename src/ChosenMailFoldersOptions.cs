using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public sealed class ChosenMailFoldersOptions
{
	[XmlElement(DataType = "int")]
	public MailFoldersGenerationType GenerationType;
	[XmlIgnore]
	public List<Guid> ChosenMailFolders;
}
