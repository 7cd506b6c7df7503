/// <summary>
/// Declares contracts only: providers hand out IEntryValue or IStateValue objects, which callers
/// check, read, then clear or reset.
/// </summary>
internal interface ISourceProvider
{
	IEntryValue GetSource();
}

internal interface IRefreshable
{
	void Refresh();
}

internal interface ITrackable
{
	void Flush();
}

internal interface IStateValue
{
	bool IsActive();
	/// <summary>
	/// Typed as object, so callers must cast the value before using type-specific members.
	/// </summary>
	object GetValue();
	void Reset();
}

internal interface IStateProvider
{
	IStateValue GetState();
}

internal interface IEntryValue
{
	bool HasValue();
	object GetValue();
	void Clear();
}
