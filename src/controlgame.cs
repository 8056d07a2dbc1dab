/*
 * Runs two independent, endless spawn loops, one for enemy1 and one for gold. Each loop waits its
 * start delay, then spawns a wave of its set count with a short pause between objects and a longer
 * pause between waves. Spawn points use this object's x, a random y within plus or minus the
 * configured y, and the configured z.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Random = UnityEngine.Random;
using UnityEngine;

public class controlgame : MonoBehaviour
{
    //variables enemigo
    public float startwait;
    public float startwaitgold;
    public float spawnwait;
    public float spawnwaitgold;
    public float wavewait;
    public float wavewaitgold;

    public GameObject enemy1;
    public GameObject gold;
    public int enemy1num;
    public int goldnum;
    public Vector3 enemypos;
    public Vector3 goldpos;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(spawnenemy());
        StartCoroutine(spawngold());

    }

    IEnumerator spawnenemy()
    {
        yield return new WaitForSeconds(startwait);

        while (true)
        {
            for (int i = 0; i < enemy1num; i++)
            {
                // For example, with enemypos.y = 3 the y is a random float in [-3, 3]; enemypos.x
                // is ignored.
                Vector3 spawnposition = new Vector3(transform.position.x, Random.Range(-enemypos.y, enemypos.y), enemypos.z);
                Quaternion spawnrotation = Quaternion.identity;
                Instantiate(enemy1, spawnposition, spawnrotation);

                // WaitForSeconds uses scaled time, so spawning pauses while world has
                // Time.timeScale set to 0.
                yield return new WaitForSeconds(spawnwait);
            }
            // If enemy1num is 0 only this wait runs, and a wait of zero still yields a frame, so
            // the loop never stalls the game.
            yield return new WaitForSeconds(wavewait);
        }
    }

    IEnumerator spawngold()
    {
        yield return new WaitForSeconds(startwaitgold);

        while (true)
        {
            for (int i = 0; i < goldnum; i++)
            {
                Vector3 spawnpositiongold = new Vector3(transform.position.x, Random.Range(-goldpos.y, goldpos.y), goldpos.z);
                Quaternion spawnrotationgold = Quaternion.identity;
                Instantiate(gold, spawnpositiongold, spawnrotationgold);

                yield return new WaitForSeconds(spawnwaitgold);
            }
            yield return new WaitForSeconds(wavewaitgold);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
