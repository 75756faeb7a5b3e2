/*
 * Defines the game modes, control modes, game-over outcomes, and the analytics view and event
 * names used across scenes.
 */
using UnityEngine;

public enum GameMode
{
    FreeMode = 0,
    CareerMode
}

public enum ControlMode
{
    simple = 1,touch
}

public enum GameOverState
{
    success = 0,fail,timeUp,crashed
}
public enum GameAnalytics_Views
{
    Main_Menu,
    Mode_Selection,
    Vehicle_Selection,
    Level_Selection,
    Game_Play,
    Game_Over
}

public enum GameAnalytics_Events
{
    VehicleSelected,
    LevelStarted,
    LevelEnded,
    InAppPurchased
}
