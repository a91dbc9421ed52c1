using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class SearchProfile : Profile
{
	private Profile referredProfile;

	public Profile ReferredProfile
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get;
	}
}
