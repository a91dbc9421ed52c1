using System.IO;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

internal sealed class XmlExporter : BaseHistoryExporter
{
	protected override string DefaultExtension
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return ".xml"; }
	}

	protected override void Write(TextWriter writer, XElement history)
	{
		new XDocument(history).Save(writer);
	}
}
