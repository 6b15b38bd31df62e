using System.Data.Entity;

namespace DataEvvarenReports
{
    /// <summary>Lokalna baza izvještaja VizitReports (tablica dbo.Reports, skripta u 002 ReportDBScript).</summary>
    public class EvvarenReportsEntities : DbContext
    {
        public const string NazivBaze = "VizitReports";

        static EvvarenReportsEntities()
        {
            Database.SetInitializer<EvvarenReportsEntities>(null);
        }

        public EvvarenReportsEntities()
            : base(DataManager.ConnectionStringData.GenerateConnStringByAllData(DataManager.ConnectionStringData.ServerName, DataManager.ConnectionStringData.UserName, DataManager.ConnectionStringData.Password, NazivBaze))
        {
        }

        public virtual DbSet<Reports> Reports { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            var r = modelBuilder.Entity<Reports>();
            r.ToTable("Reports", "dbo").HasKey(x => x.ID);
            r.Ignore(x => x.ImaPravo);
            r.Ignore(x => x.PrikaziGa);
            r.Ignore(x => x.TitleChanged);
        }
    }
}
