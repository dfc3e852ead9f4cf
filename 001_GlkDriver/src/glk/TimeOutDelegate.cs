/*
 * The ref flag lets the handler tell the caller whether to keep executing.
 */
namespace GlkDriver.glk
{
    public delegate void TimeOutDelegate(ref bool continueExecuting);
}
