using System;
using System.Security.Cryptography;
using System.Text;

internal class Profile : KeyAbstraction {
	public readonly string Name;
	public readonly string Path;
	public readonly ProfileType ProfileType;
	private readonly MailClientType mailClientType;
	public History History;
	public ProfileHistoryStatus ProfileHistoryStatus;

	public Profile(string name, string path, ProfileType profileType, MailClientType mailClientType) {
		this.Name = name;
		this.Path = path;
		this.ProfileType = profileType;
		this.mailClientType = mailClientType;
		this.guid = new Guid(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(path)));
	}

	public override string IconName => "IM_Analyzer.Icons.profile.gif";

	public override MailClientType MailClientType => mailClientType;

	public override KeyAbstractionType KeyAbstractionType => KeyAbstractionType.Profile;
}
