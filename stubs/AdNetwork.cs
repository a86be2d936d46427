// Stand-in for the ad network SDK behind the game's ads manager: rewarded videos per placement.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdNetwork
{
    static readonly HashSet<string> ready = new HashSet<string>();

    /// <summary>A rewarded video for the placement becomes ready.</summary>
    public static void Load(string placement)
    {
        ready.Add(placement);
        Debug.Log("[AdNetwork] rewarded video loaded: " + placement);
    }

    public static bool IsReady(string placement)
    {
        return ready.Contains(placement);
    }

    /// <summary>Plays the ready video (the game loads one first) and calls onFinished(true).</summary>
    public static void Show(string placement, Action<bool> onFinished)
    {
        ready.Remove(placement);
        Debug.Log("[AdNetwork] rewarded video played: " + placement);
        if (onFinished != null) onFinished(true);
    }
}
