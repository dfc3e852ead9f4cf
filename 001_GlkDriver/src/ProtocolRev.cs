/*
 * Revisions are numbered 1 to 6, so later ones compare greater.
 */
namespace GlkDriver
{
    public enum ProtocolRev
    {
       rev1X = 1,
       rev20 = 2,
       rev81 = 3,
       rev83 = 4,
       rev84 = 5,
       rev85 = 6
    }
}
