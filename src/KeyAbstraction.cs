using System;

internal abstract class KeyAbstraction : IKeyAbstraction {
	protected Guid guid = Guid.NewGuid();

	public abstract string IconName { get; }

	public virtual MailClientType MailClientType => default(MailClientType);

	public virtual KeyAbstractionType KeyAbstractionType => KeyAbstractionType.TopLevel;

	public Guid Guid => guid;
}
