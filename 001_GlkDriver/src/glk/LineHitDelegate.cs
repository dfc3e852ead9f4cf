/*
 * Callback type that receives a line number as an int.
 */
namespace GlkDriver.glk
{
    public delegate void LineHitDelegate(int Line);
}
