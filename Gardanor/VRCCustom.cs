/*
 * Defines two distinct single-bit long values; bitwise OR combining both gives 3.
 */
namespace Gardanor
{
    public enum VRCCustom : long
    {
        Editor = 0x1,       // Editor-Tool
        Runtime = 0x2       // Runtime-Window

    };

}
