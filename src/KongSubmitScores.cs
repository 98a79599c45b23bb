/*
 * Posts the achievement count and tycoon level to the portal's leaderboards, first after two
 * minutes and then every five minutes.
 */
using UnityEngine;

public class KongSubmitScores : MonoBehaviour
{
    public GameObject kongApiObject;
    public Stats statsScript;
    public Level levelScript;

    void Start ()
    {
        // The delays are in seconds: a first call after 120 s, then one every 300 s.
        InvokeRepeating("SubmitEvery5m", 120, 300);
    }
	

	void Update ()
    {
		
	}

    void SubmitEvery5m()
    {
        kongApiObject.GetComponent<KongregateAPI>().Submit("Achievements", statsScript.achievementsEarned);
        kongApiObject.GetComponent<KongregateAPI>().Submit("TycoonLevel", levelScript.actualLevel);
    }
}
