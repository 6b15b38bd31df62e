/*
 * A TextBlock carrying two extra untyped slots, Tag2 and Tag3, beside the inherited Tag.
 */
using System.Windows;
using System.Windows.Controls;

namespace NXControlLibrary.UserControls
{
    public class NXTextBlock : TextBlock
    {
        public object Tag2 { get; set; }
        public object Tag3 { get; set; }
        public NXTextBlock()
        {
        }
    }
}
