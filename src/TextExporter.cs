using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

internal sealed class TextExporter : BaseHistoryExporter
{
	protected override string DefaultExtension
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return ".txt"; }
	}

	protected override void Write(TextWriter writer, XElement history)
	{
		foreach(XElement element in history.Descendants())
		{
			writer.WriteLine(element.HasAttributes ? "=== " + string.Join(" / ", element.Attributes().Select(a => a.Value)) : element.HasElements ? "" : element.Name + ": " + element.Value);
		}
	}
}
