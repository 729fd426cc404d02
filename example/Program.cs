using System;
using UnityEngine;

/// <summary>
/// The program's start: builds the scene, then plays the commands read from standard input, one a
/// line. --lang NAME sets the device's language first.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        var language = SystemLanguage.English;
        for (int i = 0; i + 1 < args.Length; i++)
            if (args[i] == "--lang") language = Enum.Parse<SystemLanguage>(args[i + 1], true);
        Host.Start(language);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            try
            {
                Host.Execute(line, Console.Out);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException)
            {
                Console.WriteLine(e.Message);
            }
        }
        return 0;
    }
}
