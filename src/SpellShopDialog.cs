/*
 * Titles the dialog after a spell type, using its enum index into TITLES, and passes the
 * watch-video click to onWatchVideo, doing nothing when it is unset.
 */
using UnityEngine.UI;

public class SpellShopDialog : Dialog
{
	// Indexed by Spell.SpellType.
	public static readonly string[] TITLES = { "Meteor Storm", "Transform Bomb", "Extra Ball", "Fire Ball", "Lightning Ball", "Steel Ball" };

	public Text titleText;
	public System.Action onWatchVideo;

	public void SetType(Spell.SpellType type)
	{
		titleText.text = TITLES[(int)type];
	}

	public void OnWatchVideoClick()
	{
		if (onWatchVideo != null)
			onWatchVideo();
	}
}
