/*
 * Bit flags for file types; All is 0x3F, the first six flags together, and excludes dat.
 */
using System;

namespace Miralor.Utils
{
    [Flags]
    enum ImagerFileTypes : short
    {
        ravi = 0x1, avi = 0x2, jpg = 0x4, tiff = 0x8, png = 0x10, raw = 0x20, All = 0x3F, dat = 0x40
    }
}
