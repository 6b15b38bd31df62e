using System;
using System.Data.Entity.Core;
using System.IO;
using System.Linq;
using Xunit;

namespace Program.Tests
{
    // Provjere poslova s bazom bez SQL Servera: T-SQL upita (IQueryable.ToString()) ili greška pružatelja pri otvaranju veze.
    internal static class Baza
    {
        public static string Sql<T>(IQueryable<T> upit)
        {
            Assert.NotNull(upit);
            return upit.ToString();
        }

        // posao nema svoj catch: završava greškom pružatelja pri otvaranju veze
        public static void NaOpen(Action posao)
        {
            Exception ex = Assert.ThrowsAny<Exception>(posao);
            while (!(ex is EntityException) && ex.InnerException != null)
                ex = ex.InnerException;
            Assert.Contains("failed on Open", ex.Message);
        }

        // posao bez povratne vrijednosti: njegov catch ispiše grešku pružatelja pri otvaranju veze (EF ili zadanu)
        public static void Tiho(Action posao, string greska = "failed on Open")
        {
            TextWriter prije = Console.Out;
            var ispis = new StringWriter();
            Console.SetOut(ispis);
            try { posao(); }
            finally { Console.SetOut(prije); }
            Assert.Contains(greska, ispis.ToString());
        }
    }
}
