/*
 * Checks an IBAN, taken from the first argument or a built-in sample, and converts a valid
 * Croatian one to a giro account number. An OIB given as the second argument is checked too.
 */
using System;
using HelpManager;

namespace Examples
{
    /// <summary>iban IBAN [OIB]: provjera IBAN-a (kontrolni broj, hrvatski IBAN, žiro račun) i OIB-a.</summary>
    public static class Iban
    {
        public static void Run(string[] args)
        {
            string iban = args.Length > 0 ? args[0] : "HR1210010051863000160";
            string greska = "";
            // On failure, the check writes its reason into greska, which is printed in
            // parentheses.
            bool ispravan = HelpBusinessMethods.Iban.KontrolaIbanBroja(iban, ref greska);
            Console.WriteLine("IBAN " + iban + ": " + (ispravan ? "ispravan" : "neispravan (" + greska + ")"));
            // The conversion runs only for an IBAN that passed the check and is Croatian, and it
            // works on the compacted form.
            if (ispravan && HelpBusinessMethods.Iban.IsHRIban(iban))
                Console.WriteLine("  hrvatski IBAN, žiro račun " + HelpBusinessMethods.Iban.IbanToZiro(HelpBusinessMethods.Iban.CompactIban(iban)));
            if (args.Length > 1)
                Console.WriteLine("OIB " + args[1] + ": " + (HelpBusinessMethods.CheckOIB(args[1]) ? "ispravan" : "neispravan"));
        }
    }
}
