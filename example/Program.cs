using System;

/// <summary>
/// Plays Unity's part: boots the game with the device options, then runs one command a line
/// from standard input.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        ExampleHost.Boot(args);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Split('#')[0].Trim();
            if (line.Length > 0)
            {
                Console.WriteLine("> " + line);
                ExampleHost.Execute(line);
            }
        }
    }
}
