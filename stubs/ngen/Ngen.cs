// Stand-in for the .NET Framework Native Image Generator, %WINDIR%\Microsoft.NET\Framework\v4.0.30319\ngen.exe
// (only "install" and "uninstall", as 037_NgenInstaller calls it). Instead of the native image cache it keeps its own
// list of installed assemblies in NativeImages.txt beside itself; it reads the assembly and its references for real.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace NgenStandIn
{
    static class Ngen
    {
        static int Main(string[] args)
        {
            Console.WriteLine("Microsoft (R) CLR Native Image Generator - Version 4.8 (stand-in)");
            if (args.Length < 2 || (args[0] != "install" && args[0] != "uninstall"))
            {
                Console.WriteLine("Usage: ngen install|uninstall <assembly path>");
                return -1;
            }

            string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "NativeImages.txt");
            List<string> images = File.Exists(store) ? File.ReadAllLines(store).ToList() : new List<string>();
            Assembly assembly;
            try
            {
                assembly = Assembly.ReflectionOnlyLoadFrom(Path.GetFullPath(args[1]));
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return -1;
            }
            string name = assembly.FullName;
            bool installed = images.Any(l => l.StartsWith(name + "|"));

            if (args[0] == "install")
            {
                Console.WriteLine("Installing assembly " + Path.GetFullPath(args[1]));
                Console.WriteLine("    Compiling assembly " + name + " (CLR v4.0.30319) ...");
                foreach (AssemblyName reference in assembly.GetReferencedAssemblies())
                {
                    Console.WriteLine("    Compiling assembly " + reference.FullName + " (CLR v4.0.30319) ...");
                }
                images.RemoveAll(l => l.StartsWith(name + "|"));
                images.Add(name + "|" + Path.GetFullPath(args[1]));
            }
            else
            {
                if (!installed)
                {
                    Console.WriteLine("Error: The specified assembly is not installed.");
                    return -1;
                }
                Console.WriteLine("Uninstalling assembly " + name);
                images.RemoveAll(l => l.StartsWith(name + "|"));
            }
            File.WriteAllLines(store, images);
            return 0;
        }
    }
}
