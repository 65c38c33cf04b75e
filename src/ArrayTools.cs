using UnityEngine;

public static class ArrayTools {

	public static T getRandomFromArray<T>(T[] _array) {
		return _array[Random.Range(0, _array.Length)];
	}

	/// <summary>
	/// Returns a shuffled copy; the given array is left as it is.
	/// </summary>
	public static T[] shuffleArray<T>(this T[] _array) {
		T[] shuffled = (T[])_array.Clone();
		for (int i = shuffled.Length - 1; i > 0; i--) {
			int j = Random.Range(0, i + 1);
			T swap = shuffled[i];
			shuffled[i] = shuffled[j];
			shuffled[j] = swap;
		}
		return shuffled;
	}
}
