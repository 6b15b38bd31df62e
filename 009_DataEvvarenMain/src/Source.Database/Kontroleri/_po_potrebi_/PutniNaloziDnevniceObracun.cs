/*
 * Second part of PutniNaloziDnevniceObracun. It formats the decimal hours in BrojSati as HH:mm
 * text and returns 00:00 for null or on any exception.
 */
using System;

namespace DataEvvarenMain
{
    public partial class PutniNaloziDnevniceObracun
    {
        public string BrojSatMinute
        {
            get
            {
                try
                {
                    if (BrojSati == null)
                    {
                        var noDate = new DateTime(2000, 1, 1, 0, 0, 0);
                        return noDate.ToString("HH:mm");
                    }
                    else
                    {
                        int hours = (int)Math.Truncate(Convert.ToDecimal(BrojSati));
                        // The fraction is read as a share of an hour. For 3.30 this gives 0.003 ×
                        // 60 = 0.18, which stays 0.18 after rounding and becomes 18 after the ×
                        // 100, so the result is 03:18.
                        int minutes = (int)((Math.Round((Convert.ToDecimal(BrojSati) - Math.Truncate(Convert.ToDecimal(BrojSati))) / 100 * 60, 2)) * 100);
                        return hours.ToString().PadLeft(2, '0') + ":" + minutes.ToString().PadLeft(2, '0');
                    }
                }
                catch
                {
                    var noDate = new DateTime(2000, 1, 1, 0, 0, 0);
                    return noDate.ToString("HH:mm");
                }
            }
        }
    }
}
