/*
 * Declares a delegate type for handlers that take a HiddenColumnsEventArgs argument.
 */
using NXControlLibrary;
using NXControlLibrary.UserControls.Interfaces;


namespace NXControlLibrary
{
    public delegate void HiddenColumnsDelegate(HiddenColumnsEventArgs _args);
}
