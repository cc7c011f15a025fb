/*
 * When the chase intro exits, it resets the time speed and starts random spawning on three
 * spawners, each with its own table. It then begins the chase timeline and aligns the skip button.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class startChaseSeq : DefaultEventSequence
{

    IEnumerator startspawning()
    {


        yield return null;

    }

    public override IEnumerator SequenceEnd()
    {
        yield return null;
    }


    public override void AfterExit()
    {
        FastForward.Instance.ResetTime();

        // Each table is passed to StartRandomSpawning as built. The first two tables' values add
        // up to 100 (45+35+15+5 and 35+35+15+15), while the wall table's values add up to 120.
        Dictionary<float, int> dic = new Dictionary<float, int>();

        dic[2] = 45;
        dic[4] = 35;
        dic[6] = 15;
        dic[8] = 5;

        GameObject.Find("ChaseArea").GetComponent<ChaseSpawner>().StartRandomSpawning(dic); 
      
        dic = new Dictionary<float, int>();

        dic[2] = 35;
        dic[4] = 35;
        dic[6] = 15;
        dic[8] = 15;

        GameObject.Find("ObstacleSpawner").GetComponent<ChaseSpawner>().StartRandomSpawning(dic); 
        
        dic = new Dictionary<float, int>();

        dic[3] = 55;
        dic[4] = 35;
        dic[8] = 25;
        dic[1] = 5;

        GameObject.Find("WallObjectSpawner").GetComponent<ChaseSpawner>().StartRandomSpawning(dic); 



		GameObject.Find("ChaseArea").GetComponent<ChaseSequenceMainTimeLine>().BeginTimeLine();
        GameObject.Find("SkipActionSeq").GetComponent<TextButtonBase>().Align();
    }
}
