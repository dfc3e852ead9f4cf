/*
 * Fill direction of a bar graph, each value fitting in one byte.
 */
namespace GlkDriver
{
    public enum BarType : byte
    {
        BottomToTop = 0x00,
        LeftToRight = 0x01,
        TopToBottom = 0x02,
        RightToLeft = 0x03

    }
}
