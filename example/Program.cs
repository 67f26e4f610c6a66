// The example host, in Unity's place: dotnet run --project example -- SCENE [SCRIPT]
// Starts at SCENE and plays the input script from the file, or from standard input.
using System;
using System.IO;

if (args.Length < 1)
{
    Console.Error.WriteLine("usage: example SCENE [SCRIPT]");
    return 2;
}
string script = args.Length > 1 ? File.ReadAllText(args[1]) : Console.In.ReadToEnd();
Player.Run(args[0], script, Console.WriteLine);
return 0;
