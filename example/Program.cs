using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Plays a match as Unity would: the arena is built, then frames run at 60 per second while the
/// virtual buttons and axes are pressed as a player would.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The scripts' Debug.Log lines (the player log) are not shown.
        Console.SetError(TextWriter.Null);
        Arena arena = Play(Console.Out);
        Console.WriteLine($"Match over: Beta {Host.Get<int>(arena.Beta, "_score")}, Alfa {Host.Get<int>(arena.Alfa, "_score")}");
        Console.WriteLine($"ScoreGame {PlayerPrefs.GetInt("ScoreGame")}, TimesPlayed {PlayerPrefs.GetInt("TimesPlayed")}");
        Console.WriteLine($"Pause menu shown: {arena.UI.PauseMenu.activeSelf}, timeScale {Time.timeScale}");
    }

    /// <summary>
    /// Beta walks toward Alfa, jumps once, stops and fires until Alfa has lost all six lives three
    /// times; then one more second for the pause menu.
    /// </summary>
    public static Arena Play(TextWriter output)
    {
        Host.Reset();
        Arena arena = Arena.Build();

        Host.Axis("Horizontal", -1);
        Host.Run(0.2f);
        Host.Press("Beta_Jump");
        Host.Run(0.2f);
        output.WriteLine($"Beta jumped to y = {arena.Beta.transform.position.y:F1}");
        Host.Run(0.4f);
        Host.Axis("Horizontal", 0);
        Host.Run(0.5f);
        output.WriteLine($"Beta stopped at x = {arena.Beta.transform.position.x:F1}, y = {arena.Beta.transform.position.y:F1}, facing Alfa (yaw {arena.Beta.transform.eulerAngles.y:F0})");

        int lives = arena.Alfa.Health;
        for (int frame = 0; arena.UI.scoreBeta < 3 && frame < 60 * 60; frame++)
        {
            Host.Press("Beta_Fire");
            Host.Frame();
            if (arena.Alfa.Health < lives)
                output.WriteLine($"Alfa hit: {arena.Alfa.Health} lives left");
            else if (arena.Alfa.Health > lives)
                output.WriteLine($"Alfa down: Beta scores {Host.Get<int>(arena.Beta, "_score")}, " +
                    $"Alfa back at Spawn__Alfa {arena.Alfa.transform.position} with {arena.Alfa.Health} lives");
            lives = arena.Alfa.Health;
        }
        Host.Run(1.1f);
        return arena;
    }
}
