/*
 * Byte-sized bit flags: None is 0, and setting both flips gives 3.
 */
using System;

namespace System.Drawing.Drawing3D
{
    [Flags]
    public enum Effects : byte
    {
        None = 0,
        FlipHorizontally = 1,
        FlipVertically = 2
    }
}
