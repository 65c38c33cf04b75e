/// <summary>
/// Maps a weapon type to its display name. The listed types get written-out names, and any other
/// value falls back to the enum member's own name through ToString.
/// </summary>
public static class WeaponManager {
	public static string getName(WeaponType _type) {
		switch (_type) {
		case WeaponType.NerfBat:
			return "Nerf Bat";
		case WeaponType.CricketBat:
			return "Cricket Bat";
		case WeaponType.FloorLamp:
			return "Floor Lamp";
		case WeaponType.FloorMachine:
			return "Floor Machine";
		case WeaponType.MorningStar:
			return "Morning Star";
		case WeaponType.CrowBar:
			return "Crowbar";
		case WeaponType.PipeWrench:
			return "Pipe Wrench";
		case WeaponType.VacuumCleaner:
			return "Vacuum Cleaner";
		case WeaponType.Hoe:
			return "Hoe";
		default:
			return _type.ToString();
		}
	}
}
