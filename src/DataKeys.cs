/// <summary>
/// Builds the save key for a boost's use count by appending the BoostType's enum name to
/// "boostUses", giving one key per type.
/// </summary>
public static class DataKeys {

	public static string getKeyForBoostUsesCount(BoostType _type) {
		return "boostUses" + _type;
	}
}
