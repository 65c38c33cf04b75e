/// <summary>
/// Names weapons with explicit values; no member has the value one, so the values jump from zero to
/// two.
/// </summary>
public enum WeaponType
{
	DEFAULT = 0,
	FloorMachine = 2,
	CricketBat = 3,
	NerfBat = 4,
	FloorLamp = 5,
	CrowBar = 6,
	MorningStar = 7,
	PipeWrench = 8,
	VacuumCleaner = 9,
	Hoe = 10
}
