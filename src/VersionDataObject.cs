/*
 * Reads the build data once from a JSON text asset and keeps it for every later call.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// Build data read once from Resources "Settings/VersionData".
/// </summary>
public class VersionDataObject {
	private const string PATH = "Settings/VersionData";

	private static VersionDataObject instance;

	public string buildBundleVersionInProjectSettings;

	public static VersionDataObject getInstance() {
		// Only the first call loads and parses; later calls return the cached object.
		if (instance == null) {
			TextAsset text = Resources.Load<TextAsset>(PATH);
			// JsonMapper fills the public field whose name matches a JSON key; a missing asset
			// makes text null and the read throws.
			instance = JsonMapper.ToObject<VersionDataObject>(text.text);
		}
		return instance;
	}
}
