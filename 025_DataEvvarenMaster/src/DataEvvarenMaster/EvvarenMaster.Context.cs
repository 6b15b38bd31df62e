/*
 * Entity Framework 6 context for the master database. It exposes one DbSet per entity type, and
 * Entity Framework uses these to query and save rows. The model is not left to conventions alone:
 * OnModelCreating hands the builder to EvvarenMasterModel.Izgradi, so mapping changes belong
 * there.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DataEvvarenMaster
{
    public partial class EvvarenMasterEntities : DbContext
    {
        /// <summary>
        /// The argument is ignored and the base DbContext() constructor runs, so Entity Framework
        /// chooses the connection by convention from the context type name, not from the named
        /// config entry.
        /// </summary>
        public EvvarenMasterEntities(bool custom)
        {

        }
        /// <summary>
        /// Reads the connection string named EvvarenMasterEntities from the application config and
        /// fails at first use if it is missing.
        /// </summary>
        public EvvarenMasterEntities()
            : base("name=EvvarenMasterEntities")
        {
        }
    
        /// <summary>
        /// Entity Framework calls this once per context type and caches the built model, so Izgradi
        /// does not run again for each new instance.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            EvvarenMasterModel.Izgradi(modelBuilder);
        }
    
        public virtual DbSet<Aplikacija> Aplikacija { get; set; }
        public virtual DbSet<Korisnik> Korisnik { get; set; }
        public virtual DbSet<Modul> Modul { get; set; }
        public virtual DbSet<Tvrtka> Tvrtka { get; set; }
        public virtual DbSet<Tvrtka_Aplikacija> Tvrtka_Aplikacija { get; set; }
        public virtual DbSet<Tvrtka_Baza> Tvrtka_Baza { get; set; }
        public virtual DbSet<Tvrtka_Baza_Godina> Tvrtka_Baza_Godina { get; set; }
        public virtual DbSet<Tvrtka_Korisnik> Tvrtka_Korisnik { get; set; }
        public virtual DbSet<Tvrtka_Modul> Tvrtka_Modul { get; set; }
        public virtual DbSet<SystemVerzija> SystemVerzija { get; set; }
        public virtual DbSet<MasterDetails> MasterDetails { get; set; }
        public virtual DbSet<SystemTableLoggedIn> SystemTableLoggedIn { get; set; }
        public virtual DbSet<KorisnikPostavke> KorisnikPostavke { get; set; }
        public virtual DbSet<ReportSettings> ReportSettings { get; set; }
        public virtual DbSet<SystemDataGridColumnsOrder> SystemDataGridColumnsOrder { get; set; }
        public virtual DbSet<SystemTableGridColumns> SystemTableGridColumns { get; set; }
        public virtual DbSet<SystemTableGrids> SystemTableGrids { get; set; }
        public virtual DbSet<EracuniDatabase> EracuniDatabase { get; set; }
    }
}
