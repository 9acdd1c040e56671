/*
 * Static helpers that load level JSON and that read or write spell counts and the lives purchase
 * flag in CPlayerPrefs.
 */
using UnityEngine;

public class Utils {
	public static void LoadLevelJson(int level) {
		string content = CUtils.ReadFileContent ("level_" + level);
		// A missing level file falls back to the level 1 data.
		if (content == null) {
			content = CUtils.ReadFileContent ("level_1");
		}
		GameState.LoadedLevelNode = SimpleJSON.JSON.Parse (content);
	}
	public static int GetSpellRemain(Spell.SpellType type) {
		// The key is built from the enum name, e.g. num_spell_Meteor, and a spell that was never
		// stored counts as 1.
		return CPlayerPrefs.GetInt ("num_spell_" + type.ToString (), 1);
	}

	public static void SetSpellRemain(Spell.SpellType type, int value) {
		CPlayerPrefs.SetInt ("num_spell_" + type.ToString (), value);
	}

	public static bool IsBuyedLives() {
		return CPlayerPrefs.GetBool ("buyed_lives", false);
	}
	public static void SetBuyedLives() {
		CPlayerPrefs.SetBool ("buyed_lives", true);
	}
}
