using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>Starts the game in a data folder of its own and plays it as a player would.</summary>
static class Play
{
    public static string Folder([CallerMemberName] string test = "")
    {
        string folder = Path.Combine(Path.GetTempPath(), "game-tests", test);
        if (Directory.Exists(folder)) Directory.Delete(folder, true);
        return folder;
    }

    public static Scene Start([CallerMemberName] string test = "") => new Scene(Folder(test));

    public static GameObject Hero => GameObject.FindGameObjectWithTag("Player");

    /// <summary>Holds the mouse while the hero, looking eight frames ahead, is below the target.</summary>
    public static void Steer(Scene scene, Func<float> target, Func<bool> until)
    {
        float previous = Hero.transform.position.y;
        for (int i = 0; i < 5000 && !until(); i++)
        {
            float y = Hero.transform.position.y;
            scene.Run(y + (y - previous) * 8 < target() ? "hold 1" : "wait 1");
            previous = y;
        }
    }

    /// <summary>Starts a run of the current mode and flies through the box gaps until the score reaches count.</summary>
    public static void PassBoxes(Scene scene, int count)
    {
        scene.Run("click Btn_select.select");
        scene.Run("tap");
        GameObject bottom = scene.refs.Boxes.GetComponent<BoxesSlide>().box_bottom;
        Steer(scene, () => bottom.transform.position.y + 5.5f, () => ScoreManager.score >= count);
    }

    /// <summary>Taps once, then lets the hero fall until the GameOver panel shows.</summary>
    public static void Crash(Scene scene)
    {
        scene.Run("tap");
        for (int i = 0; i < 600 && !scene.refs.GameOver.activeSelf; i++) scene.Run("wait 1");
    }

    public static int Count(string line) => Engine.Lines.Count(l => l == line);
}
