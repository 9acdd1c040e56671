/*
 * Runs one level of the brick board: LoadGame reads the level JSON, builds bricks into a
 * dictionary keyed by column and row, and schedules monsters and bosses, then sets up star
 * thresholds, the quest counter and the ball tray before optional start spells move the game to
 * READY. During play, the removal methods score each destroyed piece and raise breakedCount for
 * the level's goal type, and MissionComplete runs when it reaches numOfItems, clearing the board
 * and showing the win dialog. Balls report their end through OnBallDestroyed, which either readies
 * the next ball or ends the level as a loss. Other objects reach it through the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using SimpleJSON;

public class TileRegion : MonoBehaviour
{
	/// <summary>
	/// Tile size in local UI units; SpawnItem places column c, row r at (c*55, -r*55), so rows grow
	/// downward.
	/// </summary>
	public const int TILE_WIDTH = 55, TILE_HEIGHT = 55;
	/// <summary>
	/// Also used as the row limit in IsEmptyTileInBoard, which treats the board as 12 by 12.
	/// </summary>
	public const int NUM_COL = 12;

	public Player player;
	public static TileRegion instance;
	/// <summary>
	/// Keyed by the column and row of a tile's top-left cell; a 2-cell tile holds a single key and
	/// GetTile resolves its other cells.
	/// </summary>
	private Dictionary<Vector2, Brick> tiles = new Dictionary<Vector2, Brick>();
	[HideInInspector] public List<Monster> monsters = new List<Monster>();
    public List<Boss> bosses = new List<Boss>();
    public List<Cannon> cannons = new List<Cannon>();
	public Ball ballPrefab;
	[HideInInspector]
	public int totalBall = 3;
	[HideInInspector]
	public int remainBall;
	public GameObject[] remainBalls;
	public GameObject[] ballHoles;
	[HideInInspector] public List<Ball> balls = new List<Ball>();
	public RectTransform ballRegion;
	public RectTransform[] rowRegions;
	//quest
	public Const.LevelType levelType;
	public Image questIcon;
	public Sprite[] questIconSprites;
	public Text questText;
	/// <summary>
	/// numOfItems counts goal pieces for the level type while spawning, breakedCount counts those
	/// removed, and equality of the two triggers MissionComplete.
	/// </summary>
	int numOfItems = 0, breakedCount = 0;

	//processbar
	int score;
	public Image progress;
	public Text scoreText;
	public Image[] starBgs;
	public Image[] stars;
	/// <summary>
	/// Star thresholds from the level's scores array; the first one sets the bar scale at 50 units
	/// per threshold.
	/// </summary>
	List<int> designScores;

	public Spell[] ballSpells;
	public Animator spellAnim;

	int numRow;
    int currWorld;
    public GameObject slowRegionEffect;

    void Awake()
    {
		instance = this;
    }

    void Start()
    {
		LoadGame();
    }

    void FixedUpdate()
    {
        // The slow region lasts 12000 ms after ShowSlowRegion stamps slowTime; then it hides and
        // each ball in play is told.
        if (slowRegionEffect.activeSelf && CUtils.GetCurrentTimeInMills() - slowTime > 12000)
        {
            slowRegionEffect.SetActive(false);
            foreach (var ball in balls)
            {
                ball.OnSlowRegionHide();
            }
        }
    }

    double slowTime;

    void LoadGame()
	{
		GameState.LoadNewLevel();
        // Levels are grouped 25 per world: levels 1 to 25 give 0 and 26 to 50 give 1; SpawnItem
        // uses the third brick and grass sets for every world from 2 on.
        currWorld = (LevelController.GetCurrentLevel() - 1) / 25;
		// Rows are separated by '.' and cells within a row by whitespace; each cell code goes to
		// SpawnItem with its row and column.
		string spriteString = GameState.LoadedLevelNode["bricks"].Value.Trim();
		string[] rows = spriteString.Split('.');
		levelType = (Const.LevelType)GameState.LoadedLevelNode["type"].AsInt;

		numOfItems = 0;
		numRow = rows.Length;
		for (int i = 0; i < rows.Length; i++)
		{
			string row = rows[i].Trim();
			string[] items = Regex.Split(row, @"\s+");
			for (int j = 0; j < items.Length; j++)
			{
				SpawnItem(items[j], i, j);
			}
		}
		SetUpStar();
		// Runs after the spawn loop because SpawnItem fills numOfItems, which the quest text
		// shows.
		SetUpQuest();
		SetUpStartBalls();

        // The first ball is spawned before spells run; UseSpells chains the transform-bomb spell
        // into the meteor spell, and each path ends by setting READY.
        SpawnBall();

        UseSpells();
	}

	private void UseSpells()
	{
		int transformBombCount = Utils.GetSpellRemain(Spell.SpellType.TransformBomb);
		// The flag is cleared and one charge spent before the coroutine starts, so the charge is
		// used even if the random picks convert no brick.
		if (GameState.transformBombUsed && transformBombCount > 0)
		{
			GameState.transformBombUsed = false;
			Utils.SetSpellRemain(Spell.SpellType.TransformBomb, transformBombCount - 1);
			StartCoroutine(IETransformToBombs());
		}
		else
		{
			UseMeteorStorm();
		}
	}

	private void UseMeteorStorm()
	{
		int meteorCount = Utils.GetSpellRemain(Spell.SpellType.Meteor);
		if (GameState.meteorUsed && meteorCount > 0)
		{
			GameState.meteorUsed = false;
			Utils.SetSpellRemain(Spell.SpellType.Meteor, meteorCount - 1);
			StartCoroutine(IEMeteorStorm());
		}
		else
		{
			GameState.currentState = GameState.State.READY;
		}
	}

	IEnumerator IEMeteorStorm()
	{
		yield return new WaitForSeconds(1);
		int count = 0, loop = 0;
		// Passes repeat while fewer than 4 bricks were hit, up to 3 passes; within a single pass
		// hits may exceed 4 until the count reaches 10, after which every row's column loop stops
		// at once.
		while (count < 4 && loop < 3)
		{
			for (int i = 0; i < numRow; i++)
			{
				for (int j = 0; j < NUM_COL; j++)
				{
					if (count == 10)
						break;
					Brick tile = GetTile(new Vector2(j, i));
					// Only single-cell bricks that are not bombs, monster boxes, gifts or rocks
					// qualify, each with a 15% chance per visit.
					if (tile != null && tile.cellSize == 1 && !(tile is Bomb) && !(tile is MonsterBox) && !(tile is Gift) && !(tile is Rock) && Random.Range(0f, 1f) < 0.15f)
					{
						ShowMeteorEffect(tile);
						// The hit follows the effect by 0.3 s and goes through the brick's own
						// ball-collision handling, so it behaves like a ball hit.
						Timer.Schedule(this, 0.3f, () =>
						{
							tile.OnCollisWithBall(tile.GetCenterPosition());
						});
						count++;
						yield return new WaitForSeconds(0.4f);
					}
				}
			}
			loop++;
		}
		GameState.currentState = GameState.State.READY;
	}

	IEnumerator IETransformToBombs()
	{
		yield return new WaitForSeconds(1);
		int count = 0, loop = 0;
		// Same pass scheme as the meteor storm, with a goal of 3 conversions and a cap of 6 in one
		// pass.
		while (count < 3 && loop < 3)
		{
			for (int i = 0; i < numRow; i++)
			{
				for (int j = 0; j < NUM_COL; j++)
				{
					if (count == 6)
						break;
					Brick tile = GetTile(new Vector2(j, i));
					if (tile != null && tile.cellSize == 1 && !(tile is Bomb) && !(tile is MonsterBox) && !(tile is Gift) && !(tile is Rock) && Random.Range(0f, 1f) < 0.15f)
					{
						ShowUnlockEffect(tile);
						// Removing first matters because SpawnItem adds with Dictionary.Add, which
						// throws on a key already present; RemoveTile also scores the brick, and
						// in Quest levels it counts as broken while the new bomb adds one to
						// numOfItems.
						RemoveTile(new Vector2(j, i));
						SpawnItem("x", i, j);
						count++;
						yield return new WaitForSeconds(0.4f);
					}
				}
			}
			loop++;
		}
		// The meteor storm runs only after all conversions, so both spells can fire in one start.
		UseMeteorStorm();
	}

	void SetUpStar()
	{
		JSONArray starsData = GameState.LoadedLevelNode["scores"].AsArray;
		designScores = new List<int>();
		foreach (var score in starsData.Childs)
		{
			designScores.Add(score.AsInt);
		}
		// Markers sit at threshold divided by the first threshold times 50: with scores 1000, 2000
		// and 4000 the second and third go to x 100 and 200. At least three scores are needed.
		starBgs[1].rectTransform.anchoredPosition = new Vector3((float)designScores[1] / designScores[0] * 50f, -10);
		starBgs[2].rectTransform.anchoredPosition = new Vector3((float)designScores[2] / designScores[0] * 50f, -10);
		progress.rectTransform.sizeDelta = new Vector2(0, 19);
	}

	void SetUpQuest()
	{
		questIcon.sprite = questIconSprites[(int)levelType];
		questIcon.SetNativeSize();
		UpdateQuestText();
	}

	void UpdateQuestText()
	{
		questText.text = breakedCount + "/" + numOfItems;
	}

	public void PlusScore(Vector3 position, int newScore)
	{
		score += newScore;
		scoreText.text = score.ToString();
		// Width is 50 per first threshold, capped at 210; with a first threshold of 1000, a score
		// of 2500 gives width 125.
		float width = (float)score / designScores[0] * 50f;
		progress.rectTransform.sizeDelta = new Vector2(width < 210 ? width : 210, 19);
		for (int i = 0; i < designScores.Count; i++)
		{
			// Each star shows once the score reaches its threshold; stars needs at least as many
			// entries as designScores.
			stars[i].gameObject.SetActive(designScores[i] <= score);
		}
		ShowPlusScore(position, newScore);
	}

	public void ShowPlusScore(Vector3 position, int score)
	{
		PlusScore plusScore = GameObject.Instantiate(MonoUtil.instance.plusScorePrefab, position, Quaternion.identity);
		plusScore.transform.SetParent(transform);
		// Pop-ups scale to 1.2 above 400 points, 1 above 100 and 0.8 otherwise, so a 300-point
		// brick gets scale 1.
		plusScore.transform.localScale = score > 400 ? Vector3.one * 1.2f : score > 100 ? Vector3.one :  Vector3.one * 0.8f;
		plusScore.transform.position = position;
		plusScore.SetText("+" + score);
		Destroy(plusScore.gameObject, 0.6f);
	}

	private void UpdateRemainBalls()
	{
		for (int i = 0; i < totalBall; i++)
		{
			// Tray icons disappear from the front: with 3 balls and 1 left, only index 2 stays
			// active.
			remainBalls[i].SetActive(i >= totalBall - remainBall);
		}
	}

	void SetUpStartBalls()
	{
		// Start with 3 balls, or 4 when the extra-ball spell was chosen and a charge remains; that
		// charge is spent here.
		int ballNum = 3;
		int extraBall = Utils.GetSpellRemain(Spell.SpellType.ExtraBall);
		if (GameState.extraBallUsed && extraBall > 0)
		{
			ballNum = 4;
			GameState.extraBallUsed = false;
			Utils.SetSpellRemain(Spell.SpellType.ExtraBall, extraBall - 1);
		}
		totalBall = ballNum;
		remainBall = ballNum;

		for (int i = 0; i < remainBalls.Length; i++)
		{
			// With 4 balls the icons form a 2x2 grid at plus or minus 18, even indexes on the left
			// and the first two on top; with 3, index 0 sits at top centre (0, 18) and indexes 1
			// and 2 at bottom left and right.
			remainBalls[i].GetComponent<RectTransform>().anchoredPosition = new Vector3(ballNum > 3 ? (i % 2 == 0 ? -18 : 18) : i < 1 ? 0 : i == 1 ? -18 : 18, ballNum > 3 ? (i < 2 ? 18 : -18) : (i < 1 ? 18 : -18));
			ballHoles[i].GetComponent<RectTransform>().anchoredPosition = new Vector3(ballNum > 3 ? (i % 2 == 0 ? -18 : 18) : i < 1 ? 0 : i == 1 ? -18 : 18, ballNum > 3 ? (i < 2 ? 18 : -18) : (i < 1 ? 18 : -18));
			remainBalls[i].SetActive(i < ballNum);
			ballHoles[i].SetActive(i < ballNum);
		}
	}

	public Ball SpawnBall()
	{
		Ball ball = GameObject.Instantiate(ballPrefab);
		ball.transform.SetParent(ballRegion);
		ball.transform.localScale = Vector3.one;
		ball.transform.position = PlayerControll.instance.startPos.position;
		// The subscription is how this region learns when the last ball in play is gone.
		ball.onBallDestroyed += this.OnBallDestroyed;
		balls.Add(ball);
		return ball;
	}

	public void SpawnACoin(Vector3 newPos)
	{
		float rand = Random.Range(0f, 1f);
		// One roll picks the coin: below 0.1 gives 0, below 0.5 gives 1, else 2, so 10%, 40% and
		// 50%.
		int coinType = rand < 0.1f ? 0 : rand < 0.5f ? 1 : 2;
		Item coin = GameObject.Instantiate(MonoUtil.instance.coinPrefabs[coinType]);
		coin.transform.SetParent(ballRegion);
		coin.transform.localScale = Vector3.one;
		coin.transform.position = newPos;
	}

	/// <summary>
	/// Every ball in play launches in the same direction; remainBall drops by one per launch, not
	/// per ball.
	/// </summary>
	public void StartPlaying(Vector3 direct)
	{
		foreach (var ball in balls)
		{
			ball.StartMoving(direct);
		}

		GameState.currentState = GameState.State.PLAYING;

		StartAllCannon();

		remainBall--;
		UpdateRemainBalls();
		
		ResetSpell();
		spellAnim.SetTrigger("hide");
	}

	private void ResetSpell()
	{
		// Charges are spent at launch only for checked spells, then each spell is deselected.
		foreach (BallSpell spell in ballSpells)
		{
			if (spell.isChecked)
			{
				int count = Utils.GetSpellRemain(spell.type);
				Utils.SetSpellRemain(spell.type, count - 1);
			}
			spell.SelectSpell(false);
		}
	}

	public void OnBallDestroyed(Ball destroyedBall)
	{
		// The ball is destroyed here; only when no ball remains does the region ready the next one
		// or, with none left, show the loss after 1.5 s.
		balls.Remove(destroyedBall);
		GameObject.Destroy(destroyedBall.gameObject);

		//if has no balls left in game
		if (balls.Count == 0)
		{
			if (remainBall > 0)
			{
				MainController.instance.TurnReadyState();
				ResetPlayer();
			}
			else
			{
				Toast.instance.ShowMessage("OUT OF BALLS!", 1.5f);
				ShowEndDialog(false, 1.5f);
			}
		}
	}

	private void ShowEndDialog(bool isWin, float delay = 0)
	{
		// A loss debits one life immediately; the sound and end dialog follow after delay seconds.
		if (!isWin)
		{
			LivesController.DebitBalance();
		}
		Timer.Schedule(this, delay, () =>
		{
			Sound.instance.Play(isWin ? Sound.Others.Win : Sound.Others.Lose);
			EndLevelDialog end = (EndLevelDialog)DialogController.instance.GetDialog(DialogType.EndLevel);
			end.SetInfo(isWin, score, designScores.ToArray());
			DialogController.instance.ShowDialog(end, DialogShow.REPLACE_CURRENT);
		});
	}

	public void ResetPlayer()
	{
		player.Reset();
		SpawnBall();
		StopAllCannon();
		spellAnim.SetTrigger("show");
	}

	void SpawnItem(string itemType, int row, int col)
	{
		Brick spawnedTile = null;
		Vector3 pos = new Vector3(col * TileRegion.TILE_WIDTH, -row * TileRegion.TILE_HEIGHT);
		// The second digit of a two-character code is a 1-based prefab index, so "b3" picks index
		// 2; codes of any other length use 0.
		int type = itemType.Length == 2 ? int.Parse(itemType[1] + "") - 1 : 0;
		switch (itemType[0])
		{
			case 'b':
                spawnedTile = Instantiate(currWorld == 0 ? MonoUtil.instance.brickPrefabs[type] : currWorld == 1 ? MonoUtil.instance.brick2Prefabs[type]: MonoUtil.instance.brick3Prefabs[type]);
				spawnedTile.UpdateSprite();
				break;
			case 'h':
				spawnedTile = Instantiate(MonoUtil.instance.bigBrickPrefabs[type]);
				spawnedTile.UpdateSprite();
				break;
			case 'g':
                spawnedTile = Instantiate(currWorld == 0 ? MonoUtil.instance.grassPrefabs[type] : currWorld == 1 ? MonoUtil.instance.grass2Prefabs[type] : MonoUtil.instance.grass3Prefabs[type]);
				break;
			case 'p':
				spawnedTile = Instantiate(MonoUtil.instance.giftPrefab);
				break;
			case 'r':
				spawnedTile = Instantiate(MonoUtil.instance.rockPrefabs[type]);
				break;
			case 'k':
				spawnedTile = Instantiate(MonoUtil.instance.keyPrefabs[type]);
				((Key)spawnedTile).keyType = type;
				break;
			case 'l':
				spawnedTile = Instantiate(MonoUtil.instance.lockPrefabs[type]);
				((Lock)spawnedTile).lockType = type;
				break;
			case 'x':
				spawnedTile = Instantiate(MonoUtil.instance.bombPrefab);
				break;
			case 's':
				spawnedTile = Instantiate(MonoUtil.instance.cannonPrefab);
				// Cannons are also kept in cannons so launches and resets start and stop them
				// together.
				cannons.Add((Cannon)spawnedTile);
				break;
			case 'n':
				spawnedTile = Instantiate(MonoUtil.instance.monsterBoxPrefabs[type]);
				if (levelType == Const.LevelType.Defeat)
				{
					numOfItems++;
				}
				break;
			case 'm':
				// Monsters and bosses never enter tiles: they go into their own lists when their
				// scheduled spawn runs.
				SpawnMonster(pos, type, new Vector2(col, row));
				if (levelType == Const.LevelType.Defeat)
				{
					numOfItems++;
				}
				break;
			case 'o':
				SpawnBoss(pos, type, new Vector2(col, row));
				if (levelType == Const.LevelType.Boss)
				{
					numOfItems++;
				}
				break;
			case 'c':
				spawnedTile = Instantiate(MonoUtil.instance.cagePrefab);
				if (levelType == Const.LevelType.Rescue)
				{
					numOfItems++;
				}
				break;
		}
		if (spawnedTile != null)
		{
			spawnedTile.position = new Vector2(col, row);
			spawnedTile.transform.SetParent(rowRegions[row]);
			spawnedTile.transform.localScale = Vector3.one;
			spawnedTile.transform.localPosition = pos;
			// A position listed twice in the level string makes Add throw.
			tiles.Add(spawnedTile.position, spawnedTile);
			// In Quest levels every spawned tile except codes "r" and "r1" is a goal, including
			// cannons, cages and other rock codes such as "r2".
			if (levelType == Const.LevelType.Quest && itemType != "r" && itemType != "r1")
			{
				numOfItems++;
			}
		}
	}

    public void SpawnMonster(Vector3 newPos, int index, Vector2 pos, float delay = 0)
    {
        // The monster joins monsters only when the scheduled callback runs, after delay seconds.
        Timer.Schedule(this, delay, () =>
        {
            Monster spawnedMonster = Instantiate(MonoUtil.instance.monsterPrefabs[index]);
            spawnedMonster.transform.SetParent(rowRegions[(int)pos.y]);
            spawnedMonster.transform.localScale = Vector3.one;
            spawnedMonster.transform.localPosition = newPos;
            spawnedMonster.position = pos;
            monsters.Add(spawnedMonster);
        });
    }

    public void SpawnBoss(Vector3 newPos, int index, Vector2 pos, float delay = 0)
    {
        Timer.Schedule(this, delay, () =>
        {
            Boss spawnedBoss = Instantiate(MonoUtil.instance.bossPrefabs[index]);
            spawnedBoss.transform.SetParent(rowRegions[(int)pos.y]);
            spawnedBoss.transform.localScale = Vector3.one;
            spawnedBoss.transform.localPosition = newPos;
            spawnedBoss.position = pos;
            bosses.Add(spawnedBoss);
        });
    }

	public void UpdateMonsterRegion(Monster monster)
	{
		// Monsters are parented to the row region of their current row, so this must follow a
		// change of position.
		monster.transform.SetParent(rowRegions[(int)monster.position.y]);
	}

	//0-12, 0-12
	public Vector2 GetLocalPosition(Vector3 pos)
	{
		// The offset from the region's origin is scaled by 100 into UI units and floored to cells;
		// an offset of (1.2, -0.6) gives (120, -60) and cell (2, 1).
		Vector3 vect = (pos - transform.position) * 100;
		return new Vector2(Mathf.Floor(vect.x / TILE_WIDTH), Mathf.Floor(-vect.y / TILE_HEIGHT));
	}

	void ShowBombEffect(Brick tile)
	{
		Sound.instance.Play(Sound.Others.Bomb);
		Vector3 pos = tile.GetCenterPosition();
		GameObject.Instantiate(MonoUtil.instance.bombExplosionEffect, pos, Quaternion.identity);
	}

	public void ShowUnlockEffect(Brick tile)
	{
		Vector3 pos = tile.GetCenterPosition();
		GameObject.Instantiate(MonoUtil.instance.keyUnlockEffect, pos, Quaternion.identity);
	}

	public void ShowMeteorEffect(Brick tile)
	{
		Vector3 pos = tile.GetCenterPosition();
		GameObject effect = GameObject.Instantiate(MonoUtil.instance.meteorEffect, pos, Quaternion.identity);
		effect.transform.localScale = Vector3.one * 0.4f;
	}

	public void RemoveTile(Vector2 pos)
	{
		// Only a tile keyed exactly at pos is removed; unlike GetTile, a covered cell of a 2-cell
		// tile is not resolved here.
		if (tiles.ContainsKey(pos))
		{
			Brick tile = tiles[pos];
			if (tile != null)
			{
				// The key goes before RemoveAround runs, so a chain of neighbouring bombs cannot
				// come back to this tile.
				tiles.Remove(pos);
				if (tile is Bomb)
				{
					ShowBombEffect(tile);
					RemoveAround(pos);
				} else if (tile is Cannon)
				{
					cannons.Remove((Cannon) tile);
				} else if (tile is Gift)
				{
					tile.SpawnAItem();
				} else if (tile is MonsterBox)
				{
					((MonsterBox)tile).SpawnAMonster();
				}
				// Scores 1000 for a cage, 300 for a multi-cell tile and 100 otherwise, shown at
				// the tile's position.
				PlusScore(tile.transform.position, tile is Cage ? 1000 : tile.cellSize > 1 ? 300 : 100);
				GameObject.Destroy(tile.gameObject);

				// Quest levels count every removed tile and Rescue levels only cages; Defeat and
				// Boss levels count through RemoveMonster and RemoveBoss.
				if (levelType == Const.LevelType.Quest || (levelType == Const.LevelType.Rescue && tile is Cage))
				{
					UpdateBreakedCount();
				}
			}
		}
	}

	void UpdateBreakedCount()
	{
		breakedCount++;
		UpdateQuestText();
		// The check is equality, so a count that goes past numOfItems does not trigger again.
		if (breakedCount == numOfItems)
		{
			MissionComplete();
		}
	}

	public void RemoveAround(Vector2 pos)
	{
		// Covers the eight neighbouring cells; locks and normal rocks are skipped, and neighbours
		// that are bombs chain through RemoveTile.
		for (int j = -1; j <= 1; j++)
		{
			for (int i = -1; i <= 1; i++)
			{
				if (j != 0 || i != 0)
				{
					if (tiles.ContainsKey(pos + new Vector2(i, j)))
					{
						Brick tile = tiles[pos + new Vector2(i, j)];
						if (tile != null)
						{
							if (!IsBreakable(tile))
								continue;
							tile.ShowExplodeEffect();
							RemoveTile(pos + new Vector2(i, j));
						}
					}
				}
			}
		}
		// Iterates a copy, so monsters may leave the list while LostLife runs.
		foreach (var m in monsters.ToArray())
		{
			if (Mathf.Abs(m.position.x - pos.x) <= 1.0f && Mathf.Abs(m.position.y - pos.y) <= 1.0f)
				m.LostLife();
		}
	}

	public void StartAllCannon()
	{
		foreach (var c in cannons)
		{
			c.StartShooting();
		}
	}

	public void StopAllCannon()
	{
		foreach (var c in cannons)
		{
			c.StopShooting();
		}
	}

	public void RemoveMonster(Monster monster)
	{
		// The Contains check keeps a monster from being scored or counted twice.
		if (monsters.Contains(monster))
		{
			PlusScore(monster.transform.position, 500);
			monsters.Remove(monster);
			Destroy(monster.gameObject);

			if (levelType == Const.LevelType.Defeat)
			{
				UpdateBreakedCount();
			}
		}
	}

	public void RemoveBoss(Boss boss)
	{
		if (bosses.Contains(boss))
		{
			// Bosses give 2000 points and count only in Boss levels.
			PlusScore(boss.transform.position, 2000);
			bosses.Remove(boss);
			Destroy(boss.gameObject);

			if (levelType == Const.LevelType.Boss)
			{
				UpdateBreakedCount();
			}
		}
	}

	void MissionComplete()
	{
		StartCoroutine(IERemoveRemainTiles());
	}

	/// <summary>
	/// Win sequence: each ball in play becomes a coin, breakable tiles drop an item and vanish 0.25
	/// s apart, monsters drop items, then remainBall*2+3 coins fall, so 1 ball left gives 5, before
	/// the win dialog after a further 3.5 s.
	/// </summary>
	IEnumerator IERemoveRemainTiles()
	{
		foreach (var ball in balls)
		{
			instance.SpawnACoin(ball.transform.position);
			Destroy(ball.gameObject);
		}
		balls.Clear();

		foreach (var tile in tiles.Values)
		{
			if (IsBreakable(tile))
			{
				tile.SpawnAItem();
				Destroy(tile.gameObject);
				yield return new WaitForSeconds(0.25f);
			}
		}
		tiles.Clear();

		foreach (var monster in monsters)
		{
			monster.SpawnAItem();
			Destroy(monster.gameObject);
		}
		monsters.Clear();

		for (int i = 0; i < remainBall * 2 + 3; i++)
		{
			yield return new WaitForSeconds(0.15f);
			instance.SpawnACoin(new Vector3(Random.Range(-3f, 3f), Random.Range(1f, 4f)));
		}
		
		ShowEndDialog(true, 3.5f);
	}

	public void RemoveLock(int type)
	{
		StartCoroutine(IERemoveLock(type));
	}

	public IEnumerator IERemoveLock(int type)
	{
		List<Brick> removeList = new List<Brick>();
		// Locks are gathered first and removed after the 0.35 s effect, since the dictionary
		// cannot change while it is enumerated.
		foreach (var tile in tiles.Values)
		{
			if (tile is Lock && ((Lock)tile).lockType == type)
			{
				removeList.Add(tile);
				ShowUnlockEffect(tile);
			}
		}
		yield return new WaitForSeconds(0.35f);
		foreach (var tile in removeList)
		{
			tiles.Remove(tile.position);
			tile.SpawnAItem();
			Destroy(tile.gameObject);

			if (levelType == Const.LevelType.Quest)
			{
				UpdateBreakedCount();
			}
		}
	}

	public static bool IsBreakable(Brick tile)
	{
		// Locks and normal rocks are unbreakable; any other tile, including rocks of other types,
		// is breakable.
		if (tile is Rock && ((Rock)tile).type == Rock.RockType.Normal)
		{
			return false;
		}
		if (tile is Lock)
		{
			return false;
		}
		return true;
	}

    /// <summary>
    /// Resolves a cell to its tile: a tile keyed there, else a 2-cell tile anchored one column
    /// left, one row up or diagonally up-left, so a 2-cell tile covers a 2x2 block.
    /// </summary>
    public Brick GetTile(Vector2 pos)
    {
        if (tiles.ContainsKey(pos))
        {
            return tiles[pos];
        }
        else if (tiles.ContainsKey(pos - Vector2.right) && tiles[pos - Vector2.right].cellSize == 2)
        {
            return tiles[pos - Vector2.right];
        }
        else if (tiles.ContainsKey(pos - Vector2.up) && tiles[pos - Vector2.up].cellSize == 2)
        {
            return tiles[pos - Vector2.up];
        }
        else if (tiles.ContainsKey(pos - Vector2.up - Vector2.right) && tiles[pos - Vector2.up - Vector2.right].cellSize == 2)
        {
            return tiles[pos - Vector2.up - Vector2.right];
        }
        return null;
    }

	public Brick FindNear(Vector3 point)
	{
		Brick nearest = null;
		// Returns the nearest breakable tile whose centre is within 2 units, or null; on equal
		// distances the first found is kept.
		float dist = 2;
		foreach (var tile in tiles.Values)
		{
			float newDist = Vector3.Distance(point, tile.GetCenterPosition());
			if (IsBreakable(tile) && newDist < dist)
			{
				dist = newDist;
				nearest = tile;
			}
		}
		return nearest;
	}

	public bool IsEmptyTileInBoard(Vector2 pos, int size = 1)
	{
		// Both axes are bounded by NUM_COL, and only pos is range-checked; the size by size block
		// is then tested through GetTile, so covered cells of 2-cell tiles count as occupied.
		if (pos.x < 0 || pos.x >= NUM_COL || pos.y < 0 || pos.y >= NUM_COL)
		{
			return false;
		}
		for (int i = 0; i < size; i++)
		{
			for (int j = 0; j < size; j++)
			{
				Vector2 newPos = pos + new Vector2(j, i);
				if (GetTile(newPos) != null)
				{
					return false;
				}
			}
		}
		return true;
	}

	public void ShowSlowRegion()
	{
		// Stamps the start time that FixedUpdate compares against the 12000 ms limit.
		slowTime = CUtils.GetCurrentTimeInMills();
		slowRegionEffect.SetActive(true);
	}

	public void SelectBallSpell(BallSpell spell)
	{
		// Passing null deselects every spell and returns each ball in play to SpellType.None;
		// otherwise only the given spell stays selected and each ball takes its type.
		foreach (BallSpell s in ballSpells)
		{
			s.SelectSpell(s == spell);
		}
		foreach (var ball in balls)
		{
			if (spell != null)
			{
				ball.ChangeType(spell.type);
			} else
			{
				ball.ChangeType(Spell.SpellType.None);
			}
		}
	}
}
