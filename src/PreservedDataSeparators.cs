/// <summary>
/// Collects five distinct single-character separator constants, each named for the kind of stored
/// data it splits.
/// </summary>
public static class PreservedDataSeparators
{
	public const char PreviewLabs = ':';

	public const char MissionSetExtraData = ';';

	public const char MissionSetBetweenMissionData = '=';

	public const char Mission = '?';

	public const char MissionTracker = '!';
}
