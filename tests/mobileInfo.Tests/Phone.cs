using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

// The stand-in of the platform is static state: one phone at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mobileInfo.Tests
{
    /// <summary>
    /// Runs a script as the phone host does, on a phone as new: the stand-in, the app and the host
    /// are loaded afresh for each script.
    /// </summary>
    static class Phone
    {
        public static string Run(string script)
        {
            PhoneContext phone = new PhoneContext();
            try
            {
                Type runner = phone.LoadFromAssemblyName(new AssemblyName("PhoneHost")).GetType("PhoneHost.Script");
                StringWriter screen = new StringWriter();
                runner.GetMethod("Run").Invoke(Activator.CreateInstance(runner, screen), new object[] { new StringReader(script) });
                return screen.ToString();
            }
            finally
            {
                phone.Unload();
            }
        }

        class PhoneContext : AssemblyLoadContext
        {
            public PhoneContext() : base(true) { }

            protected override Assembly Load(AssemblyName name)
            {
                return name.Name == "WindowsPhone" || name.Name == "mobileInfo" || name.Name == "PhoneHost" ? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll")) : null;
            }
        }
    }
}
