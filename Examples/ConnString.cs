using System;
using DataManager;

namespace Examples
{
    /// <summary>connstring [company]: the data and master connection strings after a company switch.</summary>
    public static class ConnString
    {
        public static void Run(string[] args)
        {
            if (args.Length > 0) ConnectionStringData.EvvarenData_2part = args[0];
            Console.WriteLine("Podaci: " + ConnectionStringData.ConnStrEvvarenData);
            Console.WriteLine("Master: " + ConnectionStringData.ConnStrEvvarenMaster);
        }
    }
}
