/*
 * A click toggles selection of a spell that has charges; with no charges, it opens the spell shop.
 */
using UnityEngine;

public class StartSpell : Spell {
	public void OnClick() {
		if (!isChecked) {
			int num = Utils.GetSpellRemain (type);
			if (num > 0) {
				SelectSpell (true);
			} else {
				ShowSpellShop ();
			}
		} else {
			SelectSpell (false);
		}
	}
}
