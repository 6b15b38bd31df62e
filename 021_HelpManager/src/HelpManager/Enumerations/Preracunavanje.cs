/*
 * Declares three conversion choices: None, plus two opposite directions.
 */
namespace HelpManager.Enumerations
{
    public enum Preracunavanje
    {
        None,
        IzDomaceValuteUStranu,
        IzStraneValuteUDomacu
    }
}
