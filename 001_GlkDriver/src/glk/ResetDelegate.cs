/*
 * Parameterless callback type, with no return value, for reset notifications.
 */
namespace GlkDriver.glk
{
    public delegate void ResetDelegate();
}
