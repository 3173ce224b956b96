/*
 * Decides when to prompt for a store review, using a step kept in PlayerPrefs that indexes into
 * APvDZ_Platform.review_level_numbers.
 */
using UnityEngine;
using System;

public static class Review_APvDZ {
	private static string _KEY_REVIEW = "APvDZ_Reviw";
	private static int _step {
		get {
			return PlayerPrefs.GetInt(_KEY_REVIEW, 1);
		}
		set {
			PlayerPrefs.SetInt(_KEY_REVIEW, value);
			PlayerPrefs.Save();
		}
	}

	public static bool MustShow(int number) {
		// The step is 1-based and starts at 1. The search begins at entry step-1, matches level
		// number+1 and stores the match index+1; Leave then increments it, so each entry prompts
		// once. The step 0 that is set after rating makes pos -1 and stops all prompts.
		int pos = _step - 1;
		if (pos >= 0 && pos < APvDZ_Platform.review_level_numbers.Length) {
			for (int i = pos; i < APvDZ_Platform.review_level_numbers.Length; i++) {
				if (number + 1 == APvDZ_Platform.review_level_numbers[i]) {
					_step = i + 1;
					return true;
				}
			}
		}
		return false;
	}

	public static void Leave(int number = 0) {
		Debug.Log("Review_APvDZ " + number);
		if (MustShow(number)) {
			Debug.LogWarning("Review_APvDZ SHOW");
			_step++;
			// The review text holds a title and a message separated by a newline; button 0 is
			// later and button 1 is rate.
			string[] text = LocalizedTexts.values[(int)TEXT_ID.REVIEW].values[(int)Localization_APvDZ.language].Split('\n');
			string cancel = LocalizedTexts.values[(int)TEXT_ID.LATER].values[(int)Localization_APvDZ.language];
			string yes = LocalizedTexts.values[(int)TEXT_ID.RATE].values[(int)Localization_APvDZ.language];
			Debug.Log(AMAlerts.Show(text[0], text[1], new []{cancel, yes}, ReviewCallback));
		}
	}
	
	public static void ReviewCallback(int index) {
		Debug.Log("Review_APvDZ ClickedButtonAtIndex " + index);
		if (index == 1) {
			Application.OpenURL(APvDZ_Platform.review_link);
			_step = 0;
		}
	}
}
