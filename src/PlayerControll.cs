/*
 * Turns pointer input into actions according to GameState. While READY, pressing and dragging draw
 * a ten-dot aim line from startPos, and releasing starts play in that direction. While PLAYING,
 * pressing and dragging set the player's target x, and releasing frees a held ball. The touched
 * flag ensures a release launches only after a valid aim.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class PlayerControll : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler {
	public static PlayerControll instance;

	public Player player;

	public RectTransform leftWall;
	public RectTransform rightWall;

	public Transform startPos;

	private List<GameObject> lineBalls;
	private bool touched;

	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start() {
		lineBalls = new List<GameObject>();
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		if (GameState.currentState == GameState.State.READY)
		{
			Vector3 direct = GetDirect();

			// GetDirect always points upward, so the angle to up is at most 90. The aim is
			// accepted only when it is under 80 degrees from vertical.
			if (Vector3.Angle(direct, Vector3.up) < 80 || Vector3.Angle(direct, Vector3.up) > 100)
			{
				CreateLineBalls(direct);

				touched = true;
			}
		}
		else if (GameState.currentState == GameState.State.PLAYING)
		{
			Vector3 touchPos = GetTouchPos();
			SetTarget(touchPos);
		}
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (GameState.currentState == GameState.State.READY)
		{
			Vector3 direct = GetDirect();

			if (Vector3.Angle(direct, Vector3.up) < 80 || Vector3.Angle(direct, Vector3.up) > 100)
			{
				MoveLineBalls(direct);

				touched = true;
			}
			else
			{
				DestroyLineBalls();

				touched = false;
			}
		}
		else if (GameState.currentState == GameState.State.PLAYING)
		{
			Vector3 touchPos = GetTouchPos();
			SetTarget(touchPos);
		}
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		if (touched == true && GameState.currentState == GameState.State.READY)
		{
			Vector3 direct = GetDirect();

			if (Vector3.Angle(direct, Vector3.up) < 80 || Vector3.Angle(direct, Vector3.up) > 100)
			{
				TileRegion.instance.StartPlaying(direct);
			}
			
			DestroyLineBalls();

			touched = false;
		}
		else if (GameState.currentState == GameState.State.PLAYING)
		{
			if (player.attractedBall != null)
				player.FreeTheBall();
		}
	}

	private void CreateLineBalls(Vector3 direct)
	{
		// Dots sit 0.5 apart along the aim, from 0.5 to 5.0 units beyond startPos.
		for (int i = 0; i < 10; i++)
		{
			GameObject ball = Instantiate(MonoUtil.instance.lineBallPrefab);
			ball.transform.SetParent(transform);
			ball.transform.localScale = Vector3.one;
			ball.transform.position = (direct * 0.5f * (i + 1) + startPos.position);

			lineBalls.Add(ball);
		}
	}

	private void MoveLineBalls(Vector3 direct)
	{
		if (lineBalls.Count > 0)
		{
			for (int i = 0; i < lineBalls.Count; i++)
				lineBalls[i].transform.position = (direct * 0.5f * (i + 1) + startPos.position);
		}
		else
		{
			CreateLineBalls(direct);
		}
	}

	private void SetTarget(Vector3 currTouchPos)
	{
		// Clamps x so the player's half width stays inside the walls, using each wall's
		// sizeDelta.x / 100 as an extra margin. For example, a left wall at -3 with sizeDelta.x 50
		// and widthSize 1.2 gives a minimum of -3 + 0.6 + 0.5 = -1.9.
		Vector3 targetPos = new Vector3(currTouchPos.x, 0);

		if (targetPos.x - player.widthSize / 2 < leftWall.transform.position.x + leftWall.sizeDelta.x / 100)
			targetPos = new Vector3(leftWall.transform.position.x + player.widthSize / 2 + leftWall.sizeDelta.x / 100, targetPos.y);

		if (targetPos.x + player.widthSize / 2 > rightWall.transform.position.x - rightWall.sizeDelta.x / 100)
			targetPos = new Vector3(rightWall.transform.position.x - player.widthSize / 2 - rightWall.sizeDelta.x / 100, targetPos.y);

		player.SetTargetPosition(targetPos);
	}

	private void DestroyLineBalls()
	{
		for (int i = 0; i < lineBalls.Count; i++)
			Destroy(lineBalls[i].gameObject);

		lineBalls.Clear();
	}

	private Vector3 GetDirect()
	{
		Vector3 touchPos = GetTouchPos();
		Vector3 direct = (touchPos - startPos.position).normalized;
		// Because downward directions are flipped, touches below startPos aim in the mirrored
		// upward direction.
		if (direct.y < 0)
			direct = -direct;

		return direct;
	}

	private Vector3 GetTouchPos()
	{
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		worldPoint.z = 0;

		return worldPoint;
	}
}
