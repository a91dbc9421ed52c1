using System.Runtime.CompilerServices;

internal sealed class TextExporter : BaseHistoryExporter
{
	protected override string DefaultExtension
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
