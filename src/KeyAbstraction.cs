using System;

internal abstract class KeyAbstraction : IKeyAbstraction {
	protected Guid guid = Guid.NewGuid();

	public abstract string IconName { get; }

	public virtual MailClientType MailClientType {
		get { return default(MailClientType); }
	}

	public virtual KeyAbstractionType KeyAbstractionType {
		get { return KeyAbstractionType.TopLevel; }
	}

	public Guid Guid {
		get { return guid; }
	}
}
