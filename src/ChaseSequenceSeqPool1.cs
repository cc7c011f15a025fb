using UnityEngine;
using System.Collections;

//The chase area's sequence pool: ChaseSequenceMainTimeLine starts its sequences, which run as named coroutines
//of this pool as in SpaceSeqPoolBase (seqRunning stays true until the coroutine ends)
public class ChaseSequenceSeqPool1 : SpaceSeqPoolBase 
{
	//each name is a coroutine below
	public enum Sequence { EnemyWave }
	
	public void StartSeq(Sequence seq)
	{
		StartSeq(seq.ToString());
	}
	
	//every enemy prefab of the area's spawner comes in once, by name, just past the right edge at a random height,
	//one a second
	IEnumerator EnemyWave()
	{
		ChaseSpawner spawner = GetComponent<ChaseSpawner>();
		int count = 0;
		foreach (GameObject prefab in spawner.randomSpawnObjects)
		{
			count++;
			spawner.SpawnEnemy(prefab.name, new Vector2(0f, Random.Range(spawner.SpawnTopMax, spawner.SpawnBottomMax)), prefab.name + "Wave" + count);
			yield return new WaitForSeconds(1f);
		}
	}
}
