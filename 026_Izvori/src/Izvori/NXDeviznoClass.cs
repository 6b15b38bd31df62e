/*
 * Static entry points that wrap NXdev. Each call builds a fresh NXdev, with its own data context,
 * and either refreshes a day's exchange list or reads the HNB middle rate for a currency.
 */
using DataEvvarenMain;
using NXControlLibrary.UserControls;
using System;
using System.Data.Entity;
using System.Text;
using System.Windows;

namespace NXDeviznoPoslovanje
{
    public static class NXDeviznoClass
    {
        public static bool AzurirajTecajnuListuZaDan(DateTime date, BankeTecListiEnum banka = BankeTecListiEnum.HNB, object owner = null, bool async = false)
        {
            var uvoz = new NXdev();
            // Only HNB is handled; any other bank value returns false without doing any work.
            switch (banka)
            {
                case BankeTecListiEnum.HNB:
                    return uvoz.AzurirajTecajnuListuZaDanHNB(date,owner, async);
            }
            return false;
        }

        public static decimal? GetTecajVrijednostByValutaIDHNB(int valutaID, DateTime date)
        {
            var c = new NXdev();
            StringBuilder error = new StringBuilder();
            return c.GetTecajByValutaID(valutaID, date, ref error, HNBAPIRoutes.HNBInternaSifraBanke, true);
        }

    }
}
