/*
 * The game's start: builds the scene in the data folder given as the first argument (./data by default)
 * and plays it from commands on standard input, one a line, each followed by a status line.
 */
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        var scene = new Scene(args.Length > 0 ? args[0] : "data");
        Console.WriteLine(scene.Status());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (line.Trim() == "") continue;
            try
            {
                scene.Run(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Console.WriteLine(scene.Status());
        }
    }
}
