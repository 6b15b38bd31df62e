/*
 * Declares a public class that has no members or state.
 */
using NXControlLibrary.HelpMethods;
using NXControlLibrary.UserControls;


namespace NXControlLibrary
{
    public class NXVisualMethods
    {

    }
}
