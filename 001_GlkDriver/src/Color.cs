/*
 * Two drawing colours, with Black as 0 and White as 1.
 */
namespace GlkDriver
{
    public enum Color
    {
        Black,
        White,
    }
}
