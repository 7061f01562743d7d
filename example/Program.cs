// Starts the game at Melvitia, or at the scene named on the command line, and reads the host's
// commands from standard input, one a line, until quit or the end of input.
using System;
using System.IO;

public static class Program
{
    public static int Main(string[] args)
    {
        string scene = args.Length > 0 ? args[0] : "Melvitia";
        string data = Environment.GetEnvironmentVariable("CATCOLLE_DATA");
        if (string.IsNullOrEmpty(data))
            data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "catcolle");
        Host.Start(scene, data, Host.LanguageFromLocale(Environment.GetEnvironmentVariable("LANG")));
        string line;
        while ((line = Console.ReadLine()) != null)
            if (!Host.Execute(line)) break;
        return 0;
    }
}
