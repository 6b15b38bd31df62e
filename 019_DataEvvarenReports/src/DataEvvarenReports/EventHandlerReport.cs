/*
 * Event arguments that carry two print flags: DirektanIspis defaults to false and
 * KoristiZadaniPisac to true.
 */
using System;

namespace DataEvvarenReports
{
    public class EventHandlerReport : EventArgs
    {

        public bool DirektanIspis;

        public bool KoristiZadaniPisac = true;
    }
}
