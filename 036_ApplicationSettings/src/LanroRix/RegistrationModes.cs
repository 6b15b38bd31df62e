/*
 * Registration modes numbered from one, so the default value zero matches no member.
 */
namespace LanroRix
{
    public enum RegistrationModes
    {
        Trial = 1,

        FullLicence = 2,

        UndefinedTime = 3,

        Monthly= 4,

        Quartal = 5,

        Yearly = 6,
    }
}
