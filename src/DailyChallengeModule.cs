using System;
using UnityEngine;

/// <summary>
/// The word of the day: collecting all of its letters pays the reward and starts the word over.
/// </summary>
public static class DailyChallengeModule {
	public const int WORD_REWARD = 100;
	private const string WORDS_PATH = "DailyWords";

	public static event Action<string, int> wordCompletedEvent;

	private static string word;
	private static DateTime wordDay;
	private static bool[] collected;

	/// <summary>
	/// Picked from the word list by the day of the year.
	/// </summary>
	public static string getWord() {
		if (word == null || wordDay != DateTime.Today) {
			string[] words = Resources.Load<TextAsset>(WORDS_PATH).text.Split(new char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			wordDay = DateTime.Today;
			word = words[wordDay.DayOfYear % words.Length].Trim().ToUpperInvariant();
			collected = new bool[word.Length];
		}
		return word;
	}

	/// <summary>
	/// Marks every place of the letter in the word as collected.
	/// </summary>
	public static void collectLetter(char _letter) {
		string current = getWord();
		char letter = char.ToUpperInvariant(_letter);

		for (int i = 0; i < current.Length; i++) {
			if (current[i] == letter) {
				collected[i] = true;
			}
		}

		if (Array.IndexOf(collected, false) >= 0) {
			return;
		}

		collected = new bool[current.Length];
		CoinModule.addCoins(WORD_REWARD);
		if (wordCompletedEvent != null) {
			wordCompletedEvent(current, WORD_REWARD);
		}
	}
}
