/*
 * Keeps a mission's enemy and boss populations topped up by spawning prefabs at random move
 * points. Awake resets the mission counters and matches the mission's enemy and boss names to the
 * prefab arrays. Start registers the instance in the static holder and schedules an initial wave
 * one second later. Update then runs two countdowns, while deaths reported through the static
 * EnemyDie and BossDie lower the counts and schedule replacements. All counts, limits and timers
 * are read from StaticStatus_Mission.NowMission.
 */
using UnityEngine;
using UnityEngine.UI;

public class ValneRia_SpawnEnemyAndBossController : MonoBehaviour
{
	[Header("Spawn Object")]
	public GameObject[] enemyList;
	public GameObject[] bossList;

	[Tooltip("Normal Variable")]
	public GameObject[] spawnEnemyList;
	public GameObject[] spawnBossList;
	private float nowTimeToSpawnEnemy;
	private float nowTimeToSpawnBoss;

	//==============================================================================
	// Monobehavior
	//==============================================================================
	void Awake()
	{
		LoadData();
	}

	void Start()
	{
		StaticValneRia_SpawnEnemyAndBossController.spawnEnemyAndBossController = this;
		Invoke("SpawnAtFirst", 1f);
	}

	void Update()
	{
		CheckEnemySpawnTime();
		CheckBossSpawnTime();
	}

	//==============================================================================
	// Normal Method
	//==============================================================================
	private void LoadData()
	{
		StaticStatus_Mission.NowMission.nowEnemyNumber = 0;
		StaticStatus_Mission.NowMission.nowBossNumber = 0;
		StaticStatus_Mission.NowMission.isGameEnd = false;
		StaticStatus_Mission.NowMission.isWaitStageClear = false;

		// ==> Load Enemy
		spawnEnemyList = new GameObject[StaticStatus_Mission.NowMission.enemyName.Length];
		for (int i = 0; i < StaticStatus_Mission.NowMission.enemyName.Length; i++)
		{
			for (int j = 0; j < enemyList.Length; j++)
			{
				// Names are matched against the prefab GameObject names. The first match wins, and
				// setting j ends the inner loop. A name with no match leaves that slot null.
				if (StaticStatus_Mission.NowMission.enemyName[i] == enemyList[j].name)
				{
					spawnEnemyList[i] = enemyList[j];
					j = enemyList.Length;
				}
			}
		}

		// ==> Load Boss
		spawnBossList = new GameObject[StaticStatus_Mission.NowMission.bossName.Length];
		for (int i = 0; i < StaticStatus_Mission.NowMission.bossName.Length; i++)
		{
			for (int j = 0; j < bossList.Length; j++)
			{
				if (StaticStatus_Mission.NowMission.bossName[i] == bossList[j].name)
				{
					spawnBossList[i] = bossList[j];
					j = bossList.Length;
				}
			}
		}
	}

	private void SpawnAtFirst()
	{
		// The first wave tries five enemies; SpawnEnemy's own limit check stops it early if
		// maxEnemyNumber is lower.
		for (int i = 0; i < 5; i++)
		{
			SpawnEnemy();
		}

		// Since Awake reset the boss count to 0, this fills bosses up to their limit.
		for (int i = 0; i < StaticStatus_Mission.NowMission.maxBossNumber; i++)
		{
			SpawnBoss();
		}
	}

	private void SpawnEnemy()
	{
		// Refuses to spawn at the limit, or once the game has ended or is waiting for stage clear.
		// In that case the timer is not reset, so CheckEnemySpawnTime keeps calling this every
		// frame.
		if (StaticStatus_Mission.NowMission.nowEnemyNumber >= StaticStatus_Mission.NowMission.maxEnemyNumber
			|| StaticStatus_Mission.NowMission.isGameEnd || StaticStatus_Mission.NowMission.isWaitStageClear)
		{
			return;
		}

		int randomEnemy = Random.Range(0, spawnEnemyList.Length);
		int randomPoint = Random.Range(0, StaticStatus_ValneRiaObject.normalMovePoints.Count);
		Vector3 spawnPoint = StaticStatus_ValneRiaObject.normalMovePoints[randomPoint];

		// ==> Find float y value
		// ==> Raycast
		float groundY = 0;
		RaycastHit hit;
		// Casts straight down from height 100 against layer 9 only; with no hit, the ground height
		// stays 0.
		if (Physics.Raycast(new Vector3(spawnPoint.x, 100, spawnPoint.z), -Vector3.up, out hit, Mathf.Infinity, 1 << 9))
		{
			groundY = hit.point.y;
		}
		// ==> Find distance capsule
		float distanceCapsule = spawnEnemyList[randomEnemy].GetComponent<CapsuleCollider>().radius - spawnEnemyList[randomEnemy].GetComponent<CapsuleCollider>().center.y;
		Vector3 position = new Vector3(spawnPoint.x, groundY + distanceCapsule, spawnPoint.z);

		Instantiate(spawnEnemyList[randomEnemy], position, Quaternion.identity);
		StaticStatus_Mission.NowMission.nowEnemyNumber++;
		// Restarts the countdown after each successful spawn.
		nowTimeToSpawnEnemy = StaticStatus_Mission.NowMission.timeToSpawnEnemy;
	}

	private void SpawnBoss()
	{
		if (StaticStatus_Mission.NowMission.nowBossNumber >= StaticStatus_Mission.NowMission.maxBossNumber
			|| StaticStatus_Mission.NowMission.isGameEnd || StaticStatus_Mission.NowMission.isWaitStageClear)
		{
			return;
		}

		int randomEnemy = Random.Range(0, spawnBossList.Length);
		int randomPoint = Random.Range(0, StaticStatus_ValneRiaObject.bossMovePoints.Count);
		Vector3 spawnPoint = StaticStatus_ValneRiaObject.bossMovePoints[randomPoint];

		// ==> Find float y value
		// ==> Raycast
		float groundY = 0;
		RaycastHit hit;
		if (Physics.Raycast(new Vector3(spawnPoint.x, 100, spawnPoint.z), -Vector3.up, out hit, Mathf.Infinity, 1 << 9))
		{
			groundY = hit.point.y;
		}
		// ==> Find distance capsule
		float distanceCapsule = spawnBossList[randomEnemy].GetComponent<CapsuleCollider>().radius - spawnBossList[randomEnemy].GetComponent<CapsuleCollider>().center.y;
		Vector3 position = new Vector3(spawnPoint.x, groundY + distanceCapsule, spawnPoint.z);

		// Bosses spawn turned 180 degrees about the y axis.
		Instantiate(spawnBossList[randomEnemy], position, Quaternion.Euler(0, 180, 0));
		StaticStatus_Mission.NowMission.nowBossNumber++;
		nowTimeToSpawnBoss = StaticStatus_Mission.NowMission.timeToSpawnBoss;
	}

	private void CheckEnemySpawnTime()
	{
		// Counting pauses only when the count is at the limit and time is still left. Below the
		// limit the countdown runs and spawns when it reaches zero; for example, timeToSpawnEnemy
		// 5 gives one spawn every 5 seconds while slots are free.
		if (StaticStatus_Mission.NowMission.nowEnemyNumber >= StaticStatus_Mission.NowMission.maxEnemyNumber
			&& nowTimeToSpawnEnemy > 0)
		{
			return;
		}

		nowTimeToSpawnEnemy -= Time.deltaTime;
		if (nowTimeToSpawnEnemy <= 0)
		{
			SpawnEnemy();
		}
	}

	private void CheckBossSpawnTime()
	{
		if (StaticStatus_Mission.NowMission.nowBossNumber >= StaticStatus_Mission.NowMission.maxBossNumber
			&& nowTimeToSpawnBoss > 0)
		{
			return;
		}

		nowTimeToSpawnBoss -= Time.deltaTime;
		if (nowTimeToSpawnBoss <= 0)
		{
			SpawnBoss();
		}
	}

	public void EnemyDie()
	{
		// Besides the Update countdown, each death schedules its own delayed SpawnEnemy. A
		// replacement may therefore come from either path, and both are bound by the limit check.
		StaticStatus_Mission.NowMission.nowEnemyNumber--;
		Invoke("SpawnEnemy", StaticStatus_Mission.NowMission.timeToSpawnEnemy);
	}

	public void BossDie()
	{
		StaticStatus_Mission.NowMission.nowBossNumber--;
		Invoke("SpawnBoss", StaticStatus_Mission.NowMission.timeToSpawnBoss);
	}
}

public static class StaticValneRia_SpawnEnemyAndBossController
{
	//==============================================================================
	// Object
	//==============================================================================
	public static ValneRia_SpawnEnemyAndBossController spawnEnemyAndBossController;

	//==============================================================================
	// Normal Method
	//==============================================================================
	public static void EnemyDie()
	{
		// Calls made before Start registers an instance, or after that instance is destroyed, are
		// ignored.
		if (spawnEnemyAndBossController != null)
		{
			spawnEnemyAndBossController.EnemyDie();
		}
	}

	public static void BossDie()
	{
		if (spawnEnemyAndBossController != null)
		{
			spawnEnemyAndBossController.BossDie();
		}
	}
}
