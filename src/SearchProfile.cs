using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal sealed class SearchProfile : Profile
{
	private Profile referredProfile;

	public SearchProfile(Profile referredProfile) : base(referredProfile.Name, referredProfile.Path, referredProfile.ProfileType, referredProfile.MailClientType)
	{
		this.referredProfile = referredProfile;
	}

	public Profile ReferredProfile
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return referredProfile; }
	}
}
