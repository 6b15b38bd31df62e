/*
 * Lists licence modules, each tied to a fixed integer code.
 */
namespace GarveVex
{
    public enum LicenceModules
    {        
        LoccoVoznja = 59,
        PutniNalozi = 58,
        Dogadanja = 57
    }
}
