// Stand-in for the game portal's KongregateAPI component: prints each statistic it is handed and keeps its last value.
using System;
using System.Collections.Generic;
using UnityEngine;

public class KongregateAPI : MonoBehaviour
{
    public Dictionary<string, int> submitted = new Dictionary<string, int>();

    public void Submit(string statName, int value)
    {
        submitted[statName] = value;
        Console.WriteLine("Kongregate submit " + statName + " " + value);
    }
}
