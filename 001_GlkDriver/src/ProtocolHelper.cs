/*
 * Compares protocol revisions by their enum values, which are higher for newer revisions.
 */
namespace GlkDriver
{
    public static class ProtocolHelper
    {
        public static bool Atleast(ProtocolRev rev, ProtocolRev minRequired)
        {
            return rev >= minRequired;
        }
        public static bool Equals(ProtocolRev rev, ProtocolRev Required)
        {
            return rev == Required;
        }
    }
}
