using System;

/// <summary>
/// Starts the game on a screen of 1080 x 1920 pixels, or of the two numbers given, and reads typed
/// commands from standard input until quit or the end of input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        int width = 1080, height = 1920;
        if (args.Length >= 2)
        {
            width = int.Parse(args[0]);
            height = int.Parse(args[1]);
        }
        new Host(width, height, Console.Out).Run(Console.In);
    }
}
