/*
 * Holds the selected weapon and the number of purchased weapons as static state, saved under
 * "weapondata" as "<weapon enum value>:<count>". For example, weapon value 2 with 3 purchased
 * saves "2:3". A missing or empty value, or one without exactly two parts, resets to NerfBat with
 * one weapon purchased.
 */
using System;

public static class WeaponData {
	private const char SERIALIZATION_SEPARATOR = ':';

	public static WeaponType currentWeapon;
	public static int weaponsPurchased = 0;

	public static void loadWeaponData() {
		string loadedString = SaveManager.loadValueString("weapondata", false);
		
		if (string.IsNullOrEmpty(loadedString)) {
			weaponsPurchased = 1;
			currentWeapon = WeaponType.NerfBat;
			return;
		}
		
		char[] delimiter = { SERIALIZATION_SEPARATOR };
		string[] numberStringArray = loadedString.Split(delimiter);
		
		if (numberStringArray.Length == 2) {
			// int.Parse throws on a non-numeric part rather than falling back to the defaults.
			int currentWeaponValue = int.Parse(numberStringArray[0]);
			currentWeapon = (WeaponType)currentWeaponValue;
			weaponsPurchased = int.Parse(numberStringArray[1]);
		} else {
			weaponsPurchased = 1;
			currentWeapon = WeaponType.NerfBat;
		}
	}

	public static void saveWeaponData() {
		int currentWeaponValue = (int)currentWeapon;
		string serializedString = string.Empty + currentWeaponValue + SERIALIZATION_SEPARATOR + weaponsPurchased;
		SaveManager.saveValue("weapondata", serializedString, false);
	}
}
