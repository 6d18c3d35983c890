/*
 * Spawns a ball every currentTimeGenerateBalls seconds at a random spot around this object,
 * choosing a prefab by index. It reuses a disabled ball from that index's pool, or instantiates
 * one with its own shadow. IncreaseDifficulty shortens the interval and widens the range of
 * indices that can be picked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class BallsGenerator : MonoBehaviour 
{
    const float MIN_TIME_GENERATE_BALLS = 1.0f;
    const float MAX_TIME_GENERATE_BALLS = 2.5f;
    public List<Ball> BallsPrefabs;
    public int RANGE_GENERATE_BALLS = 20;

    [SerializeField]
    float dificultyMin;
    [SerializeField]
    float dificultyMax = 1.4f;
    [SerializeField]
    float currentTimeGenerateBalls = MAX_TIME_GENERATE_BALLS;

    public bool DemoMode;
    public GameObject ShadowPrefab;

    [SerializeField]
    public List<Ball>[] poolPelotas = new List<Ball>[5];

    public List<Ball> pool1 { get { return poolPelotas[0]; } }
    public List<Ball> pool2 { get { return poolPelotas[1]; } }
    public List<Ball> pool3 { get { return poolPelotas[2]; } }
    public List<Ball> pool4 { get { return poolPelotas[3]; } }
    public List<Ball> pool5 { get { return poolPelotas[4]; } }


    void Start()
    {
        StartCoroutine("GenerateBall");
    }

    IEnumerator GenerateBall()
    {
        while (true)
        {
            // The int overload of Random.Range has an exclusive maximum. With the default 20 the x
            // offset is a whole number in -20..19, and the z offset is in -4..3.
            Vector3 position = new Vector3(UnityEngine.Random.Range(-RANGE_GENERATE_BALLS, RANGE_GENERATE_BALLS) + transform.position.x, transform.position.y, UnityEngine.Random.Range(-RANGE_GENERATE_BALLS / 5, RANGE_GENERATE_BALLS / 5) + transform.position.z);

            int index = getIndexBallPrefab();

            if (poolPelotas[index] == null)
                poolPelotas[index] = new List<Ball>();

            // Balls that removed themselves (demo mode, after 20 seconds) leave the pool.
            poolPelotas[index].RemoveAll(item => item == null);

            Ball ball = null;
            
            foreach (var item in poolPelotas[index])
            {
                // A disabled Ball is one whose life ended in DestroyBall or GoalPost.
                if (!item.enabled)
                {
                    ball = item;
                    ball.ResetBall(position);
                    break;
                }
            }

            if (ball == null)
            {
                ball = (Ball)Instantiate(BallsPrefabs[index], position, Quaternion.identity);
                // The shadow is assigned right after instantiation, before the ball's Start and
                // FixedUpdate use it.
                ball.shadow = (GameObject)Instantiate(ShadowPrefab, position, ShadowPrefab.transform.rotation);
                poolPelotas[index].Add(ball);
            }
            yield return new WaitForSeconds(currentTimeGenerateBalls);
        }
    }

    int getIndexBallPrefab()
    {
        // The maximum is exclusive after rounding. With dificultyMin 0 and dificultyMax 1.4 only
        // index 0 comes out, and at 1.6 it rounds to 2, allowing indices 0 and 1.
        return DemoMode ? UnityEngine.Random.Range(0, BallsPrefabs.Count) : UnityEngine.Random.Range(Mathf.RoundToInt(dificultyMin), Mathf.RoundToInt(dificultyMax));
    }

    /// <summary>
    /// Each call cuts the interval by 0.1 down to about 1 second. It raises dificultyMax by 0.2
    /// until it reaches the prefab count, and only after that raises dificultyMin by 0.1 up to half
    /// the count (integer division).
    /// </summary>
    public void IncreaseDifficulty()
    {
        if (currentTimeGenerateBalls > MIN_TIME_GENERATE_BALLS)
            currentTimeGenerateBalls -= 0.1f;

        if (dificultyMax < BallsPrefabs.Count)
            dificultyMax += 0.2f;
        else if (dificultyMin < BallsPrefabs.Count / 2)
            dificultyMin += 0.1f;
    }
}
