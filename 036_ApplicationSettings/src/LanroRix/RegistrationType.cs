/*
 * Single internal registration type; RegV1 gets the implicit value zero, which is also the enum
 * default.
 */
namespace LanroRix
{
    internal enum RegistrationType
    {
        RegV1
    }
}
