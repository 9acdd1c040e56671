// The start plays Unity's part: it builds the map scene (1) and the game scene (2) as a Unity scene
// would hold them, with every object's fields set, prefabs under an inactive root and blank sprites.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// The scene index last passed to Build, recorded even for scenes with nothing to build; -1
	/// before any load. Program's Run, Buttons and Status read it to decide which objects exist: 0
	/// home screen, 1 map, 2 game.
	/// </summary>
	public static int current = -1;
	/// <summary>
	/// Set only by BuildMap; Status reads its position only while scene 1 is current.
	/// </summary>
	public static Movement mover;

	/// <summary>
	/// Holder for the current build's templates, replaced on each Build. Prefab puts every template
	/// under it, so Prefab may only run during a build, after the holder is made.
	/// </summary>
	static Transform prefabs;

	/// <summary>Builds the scene that CUtils.LoadScene asked for; scene 0, the home screen, holds
	/// none of the game's scripts.</summary>
	public static void Build(int scene)
	{
		// Set before the early return, so the home screen (0) is recorded even though nothing is
		// built for it.
		current = scene;
		if (scene != 1 && scene != 2)
			return;
		GameObject root = new GameObject("scene " + scene);
		// The root stays inactive while every field is filled in, and is activated last. Under
		// Unity's rule that components on inactive objects do not wake, each script's Awake and
		// Start then see a fully wired scene, including the instance fields other scripts read.
		root.SetActive(false);
		prefabs = Make("prefabs", root.transform).transform;
		// Kept inactive even after the root is activated, so the templates' own scripts never run.
		// Only copies made with Instantiate and parented elsewhere take part, for example Cannon's
		// bullets under ballRegion.
		prefabs.gameObject.SetActive(false);
		Transform canvas = Make("canvas", root.transform).transform;
		// Children are placed in UI pixel units, and this scale turns them into world units at
		// 1/100. For example, a wall at local x 380 sits at world x 3.8.
		canvas.localScale = Vector3.one * 0.01f;
		if (scene == 1)
			BuildMap(canvas);
		else
			BuildGame(canvas);
		BuildCommon(canvas, scene);
		root.SetActive(true);
	}

	static void BuildMap(Transform canvas)
	{
		MapMenu menu = Add<MapMenu>("map menu", canvas);
		// An empty object; only its activeSelf matters, to Program's Buttons and Status.
		menu.buyLivesBtn = Make("buy lives button", menu.transform);

		iTweenPath path = Add<iTweenPath>("path", canvas);
		path.pathName = "complex_1";
		// Four nodes under the name "complex_1"; the mover is placed on the first node, (-2, -3).
		path.nodes = new List<Vector3> { new Vector3(-2, -3), new Vector3(0, -1), new Vector3(2, 1), new Vector3(1, 3) };
		mover = Add<Movement>("mover", canvas);
		mover.transform.position = new Vector3(-2, -3);
	}

	static void BuildGame(Transform canvas)
	{
		MonoUtil util = Add<MonoUtil>("mono util", canvas);
		Transform ballRegion = Make("ball region", canvas).transform;

		Transform bottom = Make("bottom", canvas, 0, -600).transform;
		// Nested offsets add up: bottom at -600 plus the player at 200 gives -400 pixels, so the
		// paddle sits at world y -4.
		Player player = Add<Player>("player", bottom, 0, 200);
		player.gameObject.AddComponent<Animator>();
		player.stand = Make("stand", player.transform);
		player.left = Make("left", player.transform);
		player.right = Make("right", player.transform);
		player.shield = Add<Image>("shield", player.transform);
		player.shieldSprites = Sprites(3);

		PlayerControll control = Add<PlayerControll>("player controll", canvas);
		control.player = player;
		control.leftWall = Make("left wall", canvas, -380).transform;
		control.rightWall = Make("right wall", canvas, 380).transform;
		// A width of 50 pixels becomes 0.5 in Ball.Step, which divides sizeDelta by 100. The inner
		// edges are therefore -3.8 + 0.5 = -3.3 and 3.8 - 0.5 = 3.3.
		control.leftWall.sizeDelta = control.rightWall.sizeDelta = new Vector2(50, 1100);
		// A child of the player, 30 pixels up, so it stays 0.3 above the paddle as the paddle
		// moves.
		control.startPos = Make("start pos", player.transform, 0, 30).transform;

		// World position (-3.3, 4.5). Ball reflects off world y 4.5 as the top of the board, and x
		// -3.3 matches the left wall's inner edge.
		TileRegion region = Add<TileRegion>("tile region", canvas, -330, 450);
		region.player = player;
		region.ballRegion = ballRegion.GetComponent<RectTransform>();
		// One row holder per TileRegion.NUM_COL entry. Status counts tiles by summing the Brick
		// children of these rows.
		region.rowRegions = new RectTransform[TileRegion.NUM_COL];
		for (int i = 0; i < region.rowRegions.Length; i++)
			region.rowRegions[i] = Make("row " + i, region.transform).transform;
		region.remainBalls = new GameObject[4];
		region.ballHoles = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			region.ballHoles[i] = Make("ball hole " + i, canvas);
			region.remainBalls[i] = Make("remain ball " + i, canvas);
		}
		region.questIcon = Add<Image>("quest icon", canvas);
		region.questIconSprites = Sprites(4);
		region.questText = Add<Text>("quest text", canvas);
		region.progress = Add<Image>("progress", canvas);
		region.scoreText = Add<Text>("score text", canvas);
		// Starts at "0" so that Status has a score to print before any update.
		region.scoreText.text = "0";
		region.starBgs = new Image[3];
		region.stars = new Image[3];
		for (int i = 0; i < 3; i++)
		{
			region.starBgs[i] = Add<Image>("star bg " + i, canvas);
			region.stars[i] = Add<Image>("star " + i, region.starBgs[i].transform);
			region.stars[i].gameObject.SetActive(false);
		}
		// Program hides the ball spell buttons while this Animator's last trigger is "hide".
		region.spellAnim = Add<Animator>("spells", canvas);
		region.ballSpells = new Spell[3];
		// The three SpellType values from Fire onward, one button each.
		for (int i = 0; i < 3; i++)
			region.ballSpells[i] = MakeSpell<BallSpell>(region.spellAnim.transform, Spell.SpellType.Fire + i);
		region.slowRegionEffect = Make("slow region", canvas);
		// Hidden at first; Ball halves its speed once it sees this object active.
		region.slowRegionEffect.SetActive(false);

		Ball ball = Prefab<Ball>("ball");
		ball.gameObject.AddComponent<Image>();
		region.ballPrefab = ball;
		util.lineBallPrefab = Prefab<Image>("line ball").gameObject;

		// Variant i takes i + 1 hits and has i + 1 sprites. For example, "brick 3" starts at 3
		// hits, and Brick.UpdateSprite shows sprites[hits - 1].
		util.brickPrefabs = Bricks<Brick>("brick", 3);
		util.brick2Prefabs = Bricks<Brick>("brick world 2", 3);
		util.brick3Prefabs = Bricks<Brick>("brick world 3", 3);
		util.grassPrefabs = Bricks<Brick>("grass", 1);
		util.grass2Prefabs = Bricks<Brick>("grass world 2", 1);
		util.grass3Prefabs = Bricks<Brick>("grass world 3", 1);
		util.bigBrickPrefabs = Bricks<Brick>("big brick", 1);
		util.bigBrickPrefabs[0].cellSize = 2;
		// Overrides the single hit from Bricks but keeps one sprite. Brick.UpdateSprite clamps
		// hits to the sprite count, so this brick always shows index 0.
		util.bigBrickPrefabs[0].hits = 3;
		util.rockPrefabs = Bricks<Rock>("rock", 4);
		for (int i = 0; i < 4; i++)
		{
			util.rockPrefabs[i].type = (Rock.RockType)i;
			// Resets the 1 to 4 hits that Bricks gave, so every rock breaks on its first hit; the
			// type is the index cast to RockType.
			util.rockPrefabs[i].hits = 1;
		}
		util.keyPrefabs = Bricks<Key>("key", 2);
		util.lockPrefabs = Bricks<Lock>("lock", 2);
		// Single-element arrays; only element [0] is kept.
		util.giftPrefab = Bricks<Gift>("gift", 1)[0];
		util.cagePrefab = Bricks<Cage>("cage", 1)[0];
		// Cage and cannon both take 2 hits instead of Bricks' 1.
		util.cagePrefab.hits = 2;
		util.bombPrefab = Bricks<Bomb>("bomb", 1)[0];
		util.cannonPrefab = Bricks<Cannon>("cannon", 1)[0];
		util.cannonPrefab.hits = 2;
		util.monsterBoxPrefabs = Bricks<MonsterBox>("monster box", 1);

		// The plain monster has 2 lives and moves on start; both bosses have 5 lives and do not.
		// MakeMonster builds one live bar per life.
		util.monsterPrefabs = new Monster[] { MakeMonster<Monster>("monster", 2, true) };
		util.bossPrefabs = new Boss[] { MakeMonster<Minotaur>("minotaur", 5, false), MakeMonster<Skeleton>("skeleton", 5, false) };

		util.coinPrefabs = Items(Const.ItemType.Copper, Const.ItemType.Silver, Const.ItemType.Gold);
		util.itemPrefabs = Items(Const.ItemType.Shooter, Const.ItemType.Slow, Const.ItemType.X3, Const.ItemType.Magnet);
		// The cannon's shot is an Item of type CannonBullet, which Cannon instantiates. The
		// paddle's shot is a separate Bullet prefab.
		util.bulletPrefab = Items(Const.ItemType.CannonBullet)[0];
		util.playerBulletPrefab = Prefab<Bullet>("player bullet");

		util.collisionEffect = Prefab<Image>("collision effect").gameObject;
		util.bombExplosionEffect = Prefab<Image>("bomb explosion effect").gameObject;
		util.brickExplosionEffect = Prefab<Image>("brick explosion effect").gameObject;
		util.keyUnlockEffect = Prefab<Image>("key unlock effect").gameObject;
		util.meteorEffect = Prefab<Image>("meteor effect").gameObject;
		util.minotaurSkillEffect = Prefab<Image>("minotaur skill effect").gameObject;
		util.skeletonSkillEffect = Prefab<SkeletonBullet>("skeleton skill effect").gameObject;
		util.iceBearSkill = Prefab<Image>("ice bear skill").gameObject;
		util.stunEffect = Prefab<Image>("stun effect").gameObject;
		PlusScore plusScore = Prefab<PlusScore>("plus score");
		// The Text sits on the same object as PlusScore.
		plusScore.text = plusScore.gameObject.AddComponent<Text>();
		util.plusScorePrefab = plusScore;

		Add<MainController>("main controller", canvas);
		Toast toast = Add<Toast>("toast", canvas);
		toast.panel = Make("toast panel", toast.transform);
		toast.messageText = Add<Text>("toast text", toast.panel.transform);
		// Hidden at first; Status prints the toast only while this panel is active.
		toast.panel.SetActive(false);
	}

	/// <summary>Dialogs, sound, loading progress, ads and analytics, in both scenes.</summary>
	static void BuildCommon(Transform canvas, int scene)
	{
		DialogController dialogs = Add<DialogController>("dialogs", canvas);
		// Sized to the number of DialogType values, so (int)type indexes it directly. Entries for
		// types a scene does not build stay null.
		dialogs.baseDialogs = new Dialog[System.Enum.GetValues(typeof(DialogType)).Length];
		if (scene == 1)
		{
			StartLevelDialog start = MakeDialog<StartLevelDialog>(dialogs, DialogType.StartLevel);
			start.spells = new StartSpell[3];
			// The three SpellType values from Meteor onward, offered before a level.
			for (int i = 0; i < 3; i++)
				start.spells[i] = MakeSpell<StartSpell>(start.transform, Spell.SpellType.Meteor + i);
			// Shop and LivesShop get no fields beyond the base Dialog.
			MakeDialog<Dialog>(dialogs, DialogType.Shop);
			MakeDialog<Dialog>(dialogs, DialogType.LivesShop);
		}
		else
		{
			EndLevelDialog end = MakeDialog<EndLevelDialog>(dialogs, DialogType.EndLevel);
			end.titleText = Add<Text>("title", end.transform);
			end.scoreText = Add<Text>("score", end.transform);
			end.stars = new GameObject[3];
			for (int i = 0; i < 3; i++)
				end.stars[i] = Make("star " + i, end.transform);
		}
		// Spell shop and Ok dialogs exist in both scenes; the rest depend on scene.
		SpellShopDialog shop = MakeDialog<SpellShopDialog>(dialogs, DialogType.SpellShop);
		shop.titleText = Add<Text>("title", shop.transform);
		OkDialog ok = MakeDialog<OkDialog>(dialogs, DialogType.Ok);
		ok.titleText = Add<Text>("title", ok.transform);
		ok.messageText = Add<Text>("message", ok.transform);

		Sound sound = Add<Sound>("sound", canvas);
		sound.audioSource = sound.gameObject.AddComponent<AudioSource>();
		sound.buttonClips = new AudioClip[] { new AudioClip { name = "button" } };
		sound.otherClips = new AudioClip[6];
		for (int i = 0; i < 6; i++)
			sound.otherClips[i] = new AudioClip { name = ((Sound.Others)i).ToString() };

		LoadingProgress loading = Add<LoadingProgress>("loading progress", canvas);
		loading.panel = Make("loading panel", loading.transform);
		loading.panel.SetActive(false);
		AdmobController admob = Add<AdmobController>("admob", canvas);
		admob.interstitialId = "interstitial";
		// AdmobController passes these ids to each new InterstitialAd it requests.
		admob.videoInterstitialId = "video interstitial";
		Add<GoogleAnalyticsV3>("analytics", canvas);
	}

	static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
	{
		GameObject gameObject = new GameObject(name);
		// With worldPositionStays false, the local position set next is measured in the parent's
		// units, which is what gives the scaled layout above.
		gameObject.transform.SetParent(parent, false);
		gameObject.transform.localPosition = new Vector3(x, y);
		return gameObject;
	}

	static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component, new()
	{
		return Make(name, parent, x, y).AddComponent<T>();
	}

	/// <summary>
	/// Lands under the current build's inactive holder.
	/// </summary>
	static T Prefab<T>(string name) where T : Component, new() => Add<T>(name, prefabs);

	static Sprite[] Sprites(int count)
	{
		Sprite[] sprites = new Sprite[count];
		for (int i = 0; i < count; i++)
			sprites[i] = new Sprite { name = "blank" };
		return sprites;
	}

	/// <summary>Tile prefabs; variant i of a brick takes i + 1 hits.</summary>
	static T[] Bricks<T>(string name, int count) where T : Brick, new()
	{
		T[] bricks = new T[count];
		for (int i = 0; i < count; i++)
		{
			// Names count from 1: "brick 1", "brick 2", and so on.
			bricks[i] = Prefab<T>(name + " " + (i + 1));
			bricks[i].gameObject.AddComponent<Image>();
			bricks[i].hits = i + 1;
			bricks[i].sprites = Sprites(i + 1);
		}
		return bricks;
	}

	static T MakeMonster<T>(string name, int lives, bool moveOnStart) where T : Monster, new()
	{
		T monster = Prefab<T>(name);
		monster.lives = lives;
		monster.moveOnStart = moveOnStart;
		monster.anim = monster.gameObject.AddComponent<Animator>();
		monster.liveBars = new Image[lives];
		for (int i = 0; i < lives; i++)
			monster.liveBars[i] = Add<Image>("live bar " + i, monster.transform);
		return monster;
	}

	static Item[] Items(params Const.ItemType[] types)
	{
		Item[] items = new Item[types.Length];
		for (int i = 0; i < types.Length; i++)
		{
			items[i] = Prefab<Item>(types[i].ToString());
			items[i].type = types[i];
		}
		return items;
	}

	static T MakeDialog<T>(DialogController dialogs, DialogType type) where T : Dialog, new()
	{
		T dialog = Prefab<T>(type.ToString());
		dialog.dialogType = type;
		// Kept inactive and registered at its enum index. DialogController.GetDialog copies it,
		// and ShowDialog activates the copy.
		dialog.gameObject.SetActive(false);
		dialogs.baseDialogs[(int)type] = dialog;
		return dialog;
	}

	static T MakeSpell<T>(Transform parent, Spell.SpellType type) where T : Spell, new()
	{
		// The object is named after its spell type.
		T spell = Add<T>(type.ToString(), parent);
		spell.type = type;
		spell.iconImage = Add<Image>("icon", spell.transform);
		spell.numberText = Add<Text>("number", spell.transform);
		spell.checkSprite = new Sprite { name = "check" };
		spell.plusSprite = new Sprite { name = "plus" };
		return spell;
	}
}
