// Stand-in for the ad network SDK behind the game's ads manager: rewarded videos per placement.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AdNetwork
{
    /// <summary>How many times Load was called.</summary>
    public static int loadCount;

    /// <summary>Each placement whose video was played, in order.</summary>
    public static List<string> shown = new List<string>();

    static readonly HashSet<string> ready = new HashSet<string>();

    /// <summary>A rewarded video for the placement becomes ready.</summary>
    public static void Load(string placement)
    {
        loadCount++;
        ready.Add(placement);
        Debug.Log("[AdNetwork] rewarded video loaded: " + placement);
    }

    public static bool IsReady(string placement)
    {
        return ready.Contains(placement);
    }

    /// <summary>Plays the ready video and calls onFinished(true); with none ready, onFinished(false).</summary>
    public static void Show(string placement, Action<bool> onFinished)
    {
        if (!ready.Remove(placement))
        {
            Debug.Log("[AdNetwork] no rewarded video ready: " + placement);
            if (onFinished != null) onFinished(false);
            return;
        }
        Debug.Log("[AdNetwork] rewarded video played: " + placement);
        shown.Add(placement);
        if (onFinished != null) onFinished(true);
    }
}
