/*
 * A tile type that adds nothing to Brick, so a ball hit works as on any brick.
 */
using UnityEngine;

public class Cage : Brick
{
}
