// Starts the game as the Unity player would, then reads commands from standard input, one a line:
// show [PATH], tap PATH, wait SECONDS, key KEY, quit. The optional argument names the EChannelType.
using System;
using System.IO;

public static class Program
{
    public static void Main(string[] args)
    {
        var channel = args.Length > 0 ? (EChannelType)Enum.Parse(typeof(EChannelType), args[0], true) : EChannelType.None;
        var host = new GameHost(channel, Path.Combine(Environment.CurrentDirectory, "playerprefs.txt"));
        string line;
        while ((line = Console.ReadLine()) != null && host.Run(line))
        {
        }
    }
}
