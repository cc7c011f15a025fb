/*
 * Waits one frame, then hands the parent's SpaceSeqSpawner a table of spawn delays in seconds
 * mapped to counts, starting its random spawning.
 */
using System.Collections;
using System.Collections.Generic;

public class AS1 : SpaceSeqPoolBase {
	private SpaceSeqSpawner spawner1;
	
	IEnumerator seq1() {
		yield return null;
				
		spawner1 = transform.parent.GetComponent<SpaceSeqSpawner>();
		
		Dictionary<float, int> shufflebag = new Dictionary<float, int>();
		shufflebag[8f] = 5;
		shufflebag[5f] = 45;
		shufflebag[4f] = 25;
		shufflebag[3f] = 25;
		
		spawner1.StartRandomSpawning(shufflebag);
	}
}
