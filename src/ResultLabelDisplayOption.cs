/// <summary>
/// Chooses whether a result label change is animated or happens immediately, with Animate as the
/// default.
/// </summary>
public enum ResultLabelDisplayOption
{
	Animate,
	Immediate
}
