/// <summary>
/// Tracks a toggle as unchecked or checked; -1 marks it as uninitialized, so zero means Unchecked.
/// </summary>
public enum ToggleState
{
	Uninitialized = -1,
	Unchecked,
	Checked
}
