/*
 * Two-state backlight setting, Off being 0 and On 1.
 */
namespace GlkDriver
{
    public enum BacklightStatus
    {
        Off,
        On
    }
}
