using System.Runtime.CompilerServices;

internal sealed class XmlExporter : BaseHistoryExporter
{
	protected override string DefaultExtension
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
