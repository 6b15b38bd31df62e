using System.Runtime.CompilerServices;

// the AVEPAR row filling of PartnerService.SyncDataWithRobno is internal; the tests call it
[assembly: InternalsVisibleTo("Program.Tests")]
