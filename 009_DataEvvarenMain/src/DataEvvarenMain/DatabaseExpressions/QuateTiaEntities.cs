/*
 * Entity Framework DbContext subclass whose constructor just runs the parameterless base
 * constructor.
 */
namespace DataEvvarenMain.DatabaseExpressions
{
    using System.Data.Entity;
    
    public class QuateTiaEntities : DbContext
    {
        public QuateTiaEntities(bool custom)
        {
        }
    }
}
