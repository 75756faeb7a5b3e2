using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine is static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh engine, empty PlayerPrefs and a fresh run of the game.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Console.SetOut(TextWriter.Null);
        Console.SetError(TextWriter.Null);
        Player.Reset();
        PlayerPrefs.DeleteAll();
        Debug.errors.Clear();
        MainMenu.firstTime = false;
        GameConstants.isAdsEnabled = true;
    }
}
