/*
 * The start: does the host's part of a Unity player for the scripts. Builds the scene (canvas
 * width and height from the command line, 1024 768 by default), runs one simulated second so
 * Start runs, then reads lines: "Class.method ..." makes those calls in order as a button would,
 * "wait S" runs S simulated seconds. After each, prints what changed.
 */
using System;
using System.Globalization;

static class Program
{
    static void Main(string[] args)
    {
        var scene = args.Length == 2
            ? new Scene(float.Parse(args[0], CultureInfo.InvariantCulture), float.Parse(args[1], CultureInfo.InvariantCulture))
            : new Scene();
        scene.Run(1f);
        scene.Changes().ForEach(Console.WriteLine);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0 && words[0] == "wait")
            {
                if (words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                    scene.Run(seconds);
                else
                    Console.WriteLine("wait takes one number of seconds: " + line);
            }
            else
                foreach (var word in words)
                    if (!scene.Call(word)) Console.WriteLine("unknown call: " + word);
            scene.Changes().ForEach(Console.WriteLine);
        }
    }
}
