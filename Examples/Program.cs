using System;
using System.Linq;
using System.Reflection;

namespace Examples
{
    /// <summary>
    /// One short example per library: `Examples.exe &lt;name&gt; [args]` runs the static Run(string[]) of the class
    /// Examples.&lt;name&gt; (each example is a file of its own in this folder).
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var primjeri = typeof(Program).Assembly.GetTypes()
                .Where(t => t.Namespace == "Examples" && t.GetMethod("Run", BindingFlags.Public | BindingFlags.Static) != null)
                .ToDictionary(t => t.Name.ToLowerInvariant());
            if (args.Length == 0 || !primjeri.ContainsKey(args[0].ToLowerInvariant()))
            {
                Console.WriteLine("Upotreba: Examples.exe <primjer> [argumenti]; primjeri: " + string.Join(", ", primjeri.Keys.OrderBy(k => k)));
                return 1;
            }
            primjeri[args[0].ToLowerInvariant()].GetMethod("Run").Invoke(null, new object[] { args.Skip(1).ToArray() });
            return 0;
        }
    }
}
