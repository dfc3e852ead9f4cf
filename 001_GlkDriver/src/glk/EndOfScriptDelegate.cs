/*
 * Parameterless callback type, with no return value, for end-of-script notifications.
 */
namespace GlkDriver.glk
{
    public delegate void EndOfScriptDelegate();
}
