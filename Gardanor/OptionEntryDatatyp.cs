/*
 * Declares five value kinds, numbered 0 to 4 in declaration order.
 */
using System;
using System.Drawing;


namespace Gardanor
{
    public enum OptionEntryDatatyp
    {
        Long,
        Bool,
        Double,
        Color,
        Text
    };
}
