// The phone host: stands in for the phone's runtime. It runs a script of the phone's commands
// (../../README.md) from the file that it is given, or from standard input.
using System;
using System.IO;
using PhoneHost;

try
{
    using (TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In)
    {
        new Script(Console.Out).Run(input);
    }
    return 0;
}
catch (ScriptException e)
{
    Console.Out.Flush();
    Console.Error.WriteLine("error: " + e.Message);
    return 2;
}
