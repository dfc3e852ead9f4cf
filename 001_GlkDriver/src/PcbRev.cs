/*
 * Declares an int-backed enum whose two members hold values 1 and 2.
 */
using System.Timers;

namespace GlkDriver
{
    /// <summary>
    /// Explicit values keep casts to and from int stable.
    /// </summary>
    public enum PcbRev : int { rev1X = 1, rev20 = 2 }
}
