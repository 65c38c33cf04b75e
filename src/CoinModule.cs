/// <summary>
/// The player's coin balance, saved under "coins".
/// </summary>
public static class CoinModule {
	private const string KEY = "coins";

	public static int getBalance() {
		return SaveManager.loadValueInt(KEY);
	}

	public static void addCoins(int _amount) {
		// Reads the balance and writes it back changed by _amount, so a negative amount lowers it.
		SaveManager.saveValue(KEY, getBalance() + _amount);
	}

	public static bool checkBalance(int _cost) {
		return getBalance() >= _cost;
	}

	/// <summary>
	/// Makes no balance test of its own: checkBalance is the separate check, and a charge above the
	/// balance leaves it negative.
	/// </summary>
	public static void chargeCoins(int _amount) {
		SaveManager.saveValue(KEY, getBalance() - _amount);
	}
}
