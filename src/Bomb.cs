/*
 * A tile type that adds nothing to Brick, so it takes hits and breaks like any brick.
 */
using UnityEngine;

public class Bomb : Brick
{
}
