/*
 * Scene-wide registry of prefabs and effect objects, filled in the Inspector and reached through
 * the static instance set in Awake. Spawning code indexes these arrays with digits from the level
 * data, and TileRegion picks brickPrefabs, brick2Prefabs or brick3Prefabs by world, so each array
 * must be ordered by that type index.
 */
using UnityEngine;

public class MonoUtil : MonoBehaviour
{
	public Brick[] brickPrefabs;
	public Brick[] brick2Prefabs;
	public Brick[] brick3Prefabs; 
	public Brick[] bigBrickPrefabs;
	public Brick[] grassPrefabs;
	public Brick[] grass2Prefabs;
	public Brick[] grass3Prefabs;
	public Rock[] rockPrefabs;
	public Item[] itemPrefabs;
	public Key[] keyPrefabs;
	public Lock[] lockPrefabs;
	public Gift giftPrefab;
	public Cage cagePrefab;
	public Bomb bombPrefab;
	public GameObject lineBallPrefab;

	public Monster[] monsterPrefabs;
	public MonsterBox[] monsterBoxPrefabs;
	public Boss[] bossPrefabs;

	public static MonoUtil instance;
    /// <summary>
    /// SpawnACoin indexes this with 0, 1 or 2, so it needs at least three entries.
    /// </summary>
    public Item[] coinPrefabs;
    public Cannon cannonPrefab;
    public Item bulletPrefab;
    public Bullet playerBulletPrefab;

    public GameObject collisionEffect;
	public GameObject bombExplosionEffect;
	public GameObject brickExplosionEffect;
	public GameObject keyUnlockEffect;
	public GameObject meteorEffect;
    public GameObject minotaurSkillEffect;
    public GameObject skeletonSkillEffect;
    public GameObject iceBearSkill;
    public GameObject stunEffect;

	public PlusScore plusScorePrefab;

    void Awake()
    {
		instance = this;   
    }
}
