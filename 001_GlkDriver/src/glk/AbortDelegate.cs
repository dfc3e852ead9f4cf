 


/*
 * Parameterless callback type, with no return value, for abort notifications.
 */
namespace GlkDriver.glk
{
    public delegate void AbortDelegate();
}
