using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;

namespace DataEvvarenMaster
{
    // Model master baze (EDMX ne postoji): tablica = ime klase, FK po imenima <Navigacija>_Id, ručno samo ono što se iz imena ne vidi.
    internal static class EvvarenMasterModel
    {
        internal static void Izgradi(DbModelBuilder mb)
        {
            Database.SetInitializer<EvvarenMasterEntities>(null);
            Database.SetInitializer<EvvarenMasterContext>(null);

            mb.Conventions.Remove<PluralizingTableNameConvention>();
            mb.Conventions.AddBefore<ForeignKeyAssociationMultiplicityConvention>(new NavigacijaIdKonvencija());
            mb.Properties<decimal>().Configure(c => c.HasPrecision(38, 12));

            mb.Entity<Tvrtka_Aplikacija>().HasKey(x => new { x.Tvrtka_id, x.Aplikacija_id });
            mb.Entity<Tvrtka_Korisnik>().HasKey(x => new { x.Tvrtka_id, x.Korisnik_id });
            mb.Entity<Tvrtka_Modul>().HasKey(x => new { x.Tvrtka_Id, x.Modul_id });
            mb.Entity<SystemTableGrids>().HasKey(x => x.DGIDentifier);
            // MasterScript: Modul.Id smallint bez IDENTITY
            mb.Entity<Modul>().Property(x => x.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            mb.Entity<Korisnik>().Ignore(x => x.MasterAdminExp).Ignore(x => x.TvrtkeKorisnika);
            // stupce Solutions postavki stvara nadogradnja master baze 042 (verzija 15) pod imenima Zalnotec
            mb.Entity<KorisnikPostavke>().Property(x => x.SifraTemeVizitSolutions).HasColumnName("SifraTemeZalnotecSolutions");
            mb.Entity<KorisnikPostavke>().Property(x => x.ZadnjaTvrtkaVizitSolutions).HasColumnName("ZadnjaTvrtkaZalnotecSolutions");
            mb.Entity<KorisnikPostavke>().Property(x => x.JezikVizitSolutions).HasColumnName("JezikZalnotecSolutions");

            mb.Entity<SystemTableGridColumns>().HasRequired(x => x.SystemTableGrids).WithMany(x => x.SystemTableGridColumns).HasForeignKey(x => x.SystemTableGridID);
        }
    }

    // FK konvencija za imena <Navigacija>_Id (Tvrtka_id, KnjigaIra_Id, Partner_Id) i Id<Navigacija> (IdPartner); koristi je i model 009
    public class NavigacijaIdKonvencija : ForeignKeyDiscoveryConvention
    {
        protected override bool SupportsMultipleAssociations => true;

        protected override bool MatchDependentKeyProperty(AssociationType associationType, AssociationEndMember dependentAssociationEnd,
            EdmProperty dependentProperty, EntityType principalEntityType, EdmProperty principalKeyProperty)
        {
            var navigacija = dependentAssociationEnd.GetEntityType().NavigationProperties
                .SingleOrDefault(n => n.RelationshipType == associationType && n.FromEndMember == dependentAssociationEnd);
            if (navigacija == null)
                return false;
            return string.Equals(dependentProperty.Name, navigacija.Name + "_" + principalKeyProperty.Name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(dependentProperty.Name, principalKeyProperty.Name + navigacija.Name, StringComparison.OrdinalIgnoreCase);
        }
    }
}
