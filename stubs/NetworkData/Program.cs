// Replacement for the web service at Constants.NetworkDataURL: serves that address, or the one
// that it is given, until it is stopped.
using System;
using System.Threading;
using NetworkData;

string prefix = args.Length > 0 ? args[0] : mobileInfo.Constants.NetworkDataURL;
using (new NetworkDataServer(prefix))
{
    Console.WriteLine("serving " + prefix);
    Thread.Sleep(Timeout.Infinite);
}
