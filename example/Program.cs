// The start: dotnet run --project example -- SCENE [android], then one input a line on standard input.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        int scene;
        if (args.Length == 0 || !int.TryParse(args[0], out scene) || scene < 0 || scene > 22)
        {
            Console.WriteLine("usage: dotnet run --project example -- SCENE [android]   (SCENE: 0 the main menu, 3 to 22 a level)");
            return 2;
        }
        Player player = new Player(scene, args.Length > 1 && args[1] == "android", Console.Out);
        for (string line; (line = Console.ReadLine()) != null;)
            if (line.Trim().Length > 0) player.Do(line);
        return 0;
    }
}
