/*
 * Two-state switch for automatic scrolling, Off being 0 and On 1.
 */
namespace GlkDriver
{
    public enum AutoScroll
    {
        Off,
        On
    }
}
