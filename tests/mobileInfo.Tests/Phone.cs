using System;
using System.IO;
using PhoneHost;
using Xunit;

// The stand-in of the platform is static state: one phone at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mobileInfo.Tests
{
    /// <summary>
    /// Runs a script as the phone host does, on a phone as new.
    /// </summary>
    static class Phone
    {
        public static string Run(string script)
        {
            foreach (Type type in typeof(System.Windows.Application).Assembly.GetTypes())
            {
                if (!type.ContainsGenericParameters && type.TypeInitializer != null) type.TypeInitializer.Invoke(null, null);
            }
            StringWriter screen = new StringWriter();
            new Script(screen).Run(new StringReader(script));
            return screen.ToString();
        }
    }
}
