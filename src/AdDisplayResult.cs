/// <summary>
/// Reports how an ad display ended; Fail is -1, so either shown outcome is zero or greater, and
/// NormalShown is the default.
/// </summary>
public enum AdDisplayResult
{
	Fail = -1,
	NormalShown,
	IncentivizedShown
}
