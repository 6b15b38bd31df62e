using System.Runtime.CompilerServices;

// the HNB list download (RefreshTecajnaLista) is internal; the tests and the example call it
[assembly: InternalsVisibleTo("Program.Tests")]
[assembly: InternalsVisibleTo("Examples")]
