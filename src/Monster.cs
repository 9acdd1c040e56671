/*
 * Moves a monster around a tile board and tracks its lives. Start seeds the lives and can launch
 * IEAutoMove, which every few seconds asks FindTarget for a free neighbouring tile. MoveToPosition
 * then sets the grid position, informs TileRegion and tweens the sprite there. Update keeps the
 * grid position matched to the sprite during the tween, and CompleteMoving ends the walk. LostLife
 * recolours the life bars and hands the monster to TileRegion once its lives run out.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Monster : MonoBehaviour {
	public Image[] liveBars;
	public int lives;
	/// <summary>
	/// Lives left: reset from lives in Start, lowered by LostLife, and it sets how many life bars
	/// show.
	/// </summary>
	protected int currentLives;
	public bool moveOnStart;
	[HideInInspector]
	public Vector2 position;
	/// <summary>
	/// True from MoveToPosition until iTween calls CompleteMoving; IEAutoMove skips its turn while
	/// this is set.
	/// </summary>
	private bool moving;
	public Animator anim;
	public virtual void Start () {
		currentLives = lives;
		if (moveOnStart) {
			Move ();
		}
	}

	public virtual void Move() {
		StartCoroutine (IEAutoMove ());
	}
	/// <summary>
	/// Loops for the object's lifetime with a 2.5 to 4 second wait; a zero offset from FindTarget
	/// means no free neighbour, so the monster stays put.
	/// </summary>
	public IEnumerator IEAutoMove() {
		while (true) {
			yield return new WaitForSeconds (Random.Range (2.5f, 4f));
			if (moving) {
				continue;
			}
			Vector2 pos = FindTarget ();
			if (pos != Vector2.zero) {
				MoveToPosition (pos);
			}
		}
	}
	private void MoveToPosition(Vector2 pos) {
		anim.SetTrigger ("walk");
		moving = true;
		// The grid position jumps to the destination before the tween starts, and TileRegion is
		// updated with it at once.
		position = position + pos;
		TileRegion.instance.UpdateMonsterRegion (this);
		// Example: offset (1, 1) moves TILE_WIDTH/100 right and TILE_HEIGHT/100 down in world
		// units.
		Vector3 targetPos = transform.position + new Vector3 (pos.x * TileRegion.TILE_WIDTH / 100, -pos.y * TileRegion.TILE_HEIGHT / 100);
		// With speed set, iTween moves at a fixed rate rather than over a set time; oncomplete
		// calls CompleteMoving by name, so renaming that method leaves moving stuck at true.
		iTween.MoveTo (gameObject, iTween.Hash (
			"position", targetPos,
			"easetype", iTween.EaseType.easeOutQuad,
			"speed", 0.2f,
			"oncomplete", "CompleteMoving"
		));
	}

	void Update() {
		if (moving) {
			// Rounds the local position to tile units, e.g. localPosition (130, -70) with 100x100
			// tiles gives grid (1, 1).
			Vector3 pos = GetComponent<RectTransform> ().localPosition;
			int x = Mathf.RoundToInt(pos.x / TileRegion.TILE_WIDTH);
			int y = Mathf.RoundToInt(-pos.y / TileRegion.TILE_HEIGHT);
			Vector2 newPos = new Vector2 (x, y);
			if (position != newPos) {
				position = newPos;
			}
		}
	}
	private void CompleteMoving() {
		moving = false;
		anim.SetTrigger ("idle");
	}
	/// <summary>
	/// Keeps each of the eight neighbouring offsets whose tile is empty; a diagonal counts only
	/// when both orthogonal tiles beside it hold no Brick, so the monster never cuts past a brick
	/// corner. Returns a random pick, or Vector2.zero if none qualify.
	/// </summary>
	public virtual Vector2 FindTarget() {
		List<Vector2> posList = new List<Vector2> ();
		for (int i = -1; i <= 1; i++) {
			for (int j = -1; j <= 1; j++) {
				if (i == 0 && j == 0)
					continue;
				Vector2 pos = new Vector2 (i, j);
				if (TileRegion.instance.IsEmptyTileInBoard (position + pos, 1)) {

					if (i == 0 || j == 0) {
						posList.Add (pos);
					} else {
						Brick t1 = TileRegion.instance.GetTile (position + new Vector2 (0, j));
						Brick t2 = TileRegion.instance.GetTile (position + new Vector2 (i, 0));
						if (t1 == null && t2 == null) {
							posList.Add (pos);
						}
					}
				}
			}
		}
		if (posList.Count > 0) {
			return posList [UnityEngine.Random.Range (0, posList.Count)];
		}
		return Vector2.zero;
	}
	public virtual void LostLife() {
		currentLives--;
		UpdateLiveBars ();
		anim.SetTrigger ("hurt");
		// At zero or fewer lives the monster goes to TileRegion.RemoveMonster, after the hurt
		// trigger is already set.
		if (currentLives <= 0) {
			TileRegion.instance.RemoveMonster (this);
		}
	}
	public void SpawnAItem() {
		TileRegion.instance.SpawnACoin (transform.position + new Vector3 (0.275f, -0.275f));
	}
	public void UpdateLiveBars() {
		// The hue grows with lives as (lives*10 - 5)/255, so 3 lives give 25/255 and 1 life gives
		// 5/255; bars with an index of currentLives or more are hidden.
		Color color = CUtils.HSVToRGB ((currentLives * 10 - 5) / 255f, 240 / 255f, 240 / 255f);
		for (int i = 0; i < liveBars.Length; i++) {
			liveBars [i].gameObject.SetActive (i < currentLives);
			if (i < currentLives) {
				liveBars [i].color = color;
			}
		}
	}
}
