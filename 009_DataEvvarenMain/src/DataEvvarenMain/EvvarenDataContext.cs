/*
 * Derives from QuateTiaEntities, forwarding the custom flag, default true, to its constructor.
 */
using DataManager;

namespace DataEvvarenMain
{
    public class EvvarenDataContext : QuateTiaEntities
    {

        public EvvarenDataContext(bool custom = true) : base(custom)
        {
        }
    }

}
