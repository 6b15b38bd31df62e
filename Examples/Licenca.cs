using System;
using System.Threading;
using LanroRix;
using LanroRix.LocalData;

namespace Examples
{
    /// <summary>
    /// licenca [adresa licencnog poslužitelja]: licencna provjera programa Putni nalozi (šifra 9) za ovo računalo.
    /// Bez valjanog ključa i uz stand-in koji sve odbija (stubs/LicenceServer) završava kao neregistrirana verzija.
    /// </summary>
    public static class Licenca
    {
        public static void Run(string[] args)
        {
            if (args.Length > 0) APIRoutesAndStuff.server = args[0];
            var gotovo = new ManualResetEventSlim();
            var registracija = new RegistrationMain("Vizit", "9", @"Vizit\PutniNalozi\Primjer");
            registracija.Zavrseno += (s, e) => gotovo.Set();
            string verzija = registracija.GetActualVersionOnline(); // čeka učitavanje s poslužitelja
            gotovo.Wait(TimeSpan.FromSeconds(10));

            Console.WriteLine("Licencni poslužitelj: " + APIRoutesAndStuff.server);
            Console.WriteLine("Serijski broj: " + registracija.SerialNumber);
            Console.WriteLine("Ključ u registryju: " + (string.IsNullOrEmpty(registracija.Args.RegistrationKey) ? "(nema)" : registracija.Args.RegistrationKey));
            Console.WriteLine("Način licence: " + registracija.RegMode);
            Console.WriteLine("Verzija na poslužitelju: " + (verzija == "" ? "(nije dohvaćena)" : verzija));
            Console.WriteLine(registracija.IsRegistered ? "Registrirana verzija" : "Neregistrirana verzija");
        }
    }
}
