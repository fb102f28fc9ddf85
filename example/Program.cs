using System;

/// <summary>Boots the game, then runs each line of standard input as a command.</summary>
static class Program
{
    static void Main()
    {
        Host.Boot();
        string line;
        while ((line = Console.ReadLine()) != null) {
            if (Console.IsInputRedirected) { Console.WriteLine("> " + line); }
            Host.Run(line);
        }
    }
}
