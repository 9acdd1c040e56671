// The start: plays Unity's part for the game's scripts. It builds the scene that is asked for
// (Scenes), starts on the map, reads one command a line from standard input and prints a status
// line after each:
//   level N          choose level N on the map and open the StartLevel dialog
//   click NAME       press a button: Back, Shop, BuyLives (while shown), Play, WatchVideo, Ok, Close, or a spell
//   down|drag|up X Y touch the play area at a world point
//   wait S           run S seconds of frames
//   pause | resume   the app goes to the background and back
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public static class Example
{
	static bool paused;

	public static void Main()
	{
		Begin();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0)
				Console.WriteLine(Run(line));
		}
	}

	/// <summary>Starts on the map scene, as the game does after its home screen.</summary>
	public static void Begin()
	{
		Host.sceneBuilder = Scenes.Build;
		paused = false;
		CUtils.LoadScene(1, false);
		Host.Run(Host.FRAME_TIME);
	}

	/// <summary>Runs one command, then a frame, and returns the status line.</summary>
	public static string Run(string command)
	{
		string[] words = command.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
		switch (words[0])
		{
			case "level":
				if (Scenes.current == 1)
				{
					LevelController.selectedLevel = (int)Number(1);
					DialogController.instance.ShowDialog(DialogType.StartLevel, DialogShow.REPLACE_CURRENT);
				}
				break;
			case "click":
				Click(words[1]);
				break;
			case "down":
			case "drag":
			case "up":
				Touch(words[0], new Vector3(Number(1), Number(2)));
				break;
			case "wait":
				if (paused)
					System.Threading.Thread.Sleep((int)(Number(1) * 1000));
				else
					Host.Run(Number(1));
				return Status();
			case "pause":
			case "resume":
				paused = words[0] == "pause";
				Host.Broadcast("OnApplicationPause", paused);
				break;
		}
		if (!paused)
			Host.Run(Host.FRAME_TIME);
		return Status();
	}

	static void Click(string name)
	{
		Dialog top = Scenes.current == 0 ? null : DialogController.instance.current;
		if (Buttons(top).TryGetValue(name, out Action handler))
			handler();
		else
			Console.Error.WriteLine("no button " + name + " to press here");
	}

	/// <summary>The buttons a player can press now: those of the dialog on top, the map's, and the
	/// ball spells while no dialog shows and the spell panel is not hidden.</summary>
	static Dictionary<string, Action> Buttons(Dialog top)
	{
		Dictionary<string, Action> buttons = new Dictionary<string, Action>();
		if (top != null)
		{
			buttons["Close"] = top.Close;
			if (top is StartLevelDialog start)
			{
				buttons["Play"] = start.OnPlayClick;
				foreach (StartSpell spell in start.spells)
					buttons[spell.type.ToString()] = spell.OnClick;
			}
			if (top is SpellShopDialog shop)
				buttons["WatchVideo"] = shop.OnWatchVideoClick;
			if (top is OkDialog ok)
				buttons["Ok"] = ok.OnOkClick;
		}
		if (Scenes.current == 1)
		{
			MapMenu menu = MapMenu.instance;
			buttons["Back"] = menu.OnBackClick;
			buttons["Shop"] = menu.OnShopClick;
			if (menu.buyLivesBtn.activeSelf)
				buttons["BuyLives"] = menu.OnShopLivesClick;
		}
		else if (top == null && Scenes.current == 2 && TileRegion.instance.spellAnim.lastTrigger != "hide")
		{
			foreach (BallSpell spell in TileRegion.instance.ballSpells)
				buttons[spell.type.ToString()] = spell.OnClick;
		}
		return buttons;
	}

	static void Touch(string kind, Vector3 point)
	{
		if (Scenes.current != 2 || DialogController.instance.current != null)
			return;
		Input.mousePosition = point;
		PlayerControll control = PlayerControll.instance;
		if (kind == "down")
			control.OnPointerDown(new PointerEventData());
		else if (kind == "drag")
			control.OnDrag(new PointerEventData());
		else
			control.OnPointerUp(new PointerEventData());
	}

	/// <summary>One line: keys that don't apply to the scene show -.</summary>
	public static string Status()
	{
		bool map = Scenes.current == 1, game = Scenes.current == 2;
		TileRegion region = game ? TileRegion.instance : null;
		Dialog top = map || game ? DialogController.instance.current : null;
		Spell[] shown = game ? region.ballSpells : top is StartLevelDialog start ? start.spells : new Spell[0];
		Spell.SpellType[] types = (Spell.SpellType[])Enum.GetValues(typeof(Spell.SpellType));
		string Key(string key, bool applies, Func<string> value) => " " + key + "=" + (applies ? value() : "-");
		return "scene=" + Scenes.current
			+ Key("state", game, () => GameState.currentState.ToString())
			+ Key("score", game, () => region.scoreText.text)
			+ Key("quest", game, () => region.questText.text)
			+ Key("balls", game, () => region.remainBall.ToString())
			+ Key("tiles", game, () => region.rowRegions.Sum(row => Enumerable.Range(0, row.childCount).Count(i => row.GetChild(i).GetComponent<Brick>() != null)).ToString())
			+ Key("lives", true, () => LivesController.GetBalance().ToString())
			+ Key("spells", map || game, () => string.Join(",", types.Where(t => t != Spell.SpellType.None)
				.Select(t => t + ":" + Utils.GetSpellRemain(t) + (shown.Any(s => s.type == t && s.isChecked) ? "*" : ""))))
			+ Key("dialog", top != null, () => top.dialogType.ToString())
			+ Key("toast", game && Toast.instance.panel.activeSelf, () => "\"" + Toast.instance.messageText.text + "\"")
			+ Key("paddle", game, () => Player.instance.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture))
			+ Key("dots", game, () => PlayerControll.instance.transform.childCount.ToString())
			+ Key("monsters", game, () => region.monsters.Count.ToString())
			+ Key("bosses", game, () => region.bosses.Count.ToString())
			+ Key("buylives", map, () => MapMenu.instance.buyLivesBtn.activeSelf ? "shown" : "hidden")
			+ Key("mover", map, () => Position(Scenes.mover)) + (Scenes.current == 0 ? " home screen" : "");
	}

	static string Position(Component component)
	{
		Vector3 p = component.transform.position;
		return p.x.ToString("0.00", CultureInfo.InvariantCulture) + "," + p.y.ToString("0.00", CultureInfo.InvariantCulture);
	}
}
