/*
 * Records whether a Godina is Zakljucena; it has no Id property, so its key comes from the model
 * mapping.
 */
using System.Data.Entity;
using System.ComponentModel.DataAnnotations.Schema;

namespace DataEvvarenMain
{
    public class FinZatvaranjeGodine
    {

        public int Godina { get; set; }
        public bool Zakljucena { get; set; }
        public bool Aktivan { get; set; }
    }
}
