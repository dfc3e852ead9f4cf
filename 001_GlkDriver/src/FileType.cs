/*
 * Seven kinds of file, matching the members of UploadType one for one.
 */
namespace GlkDriver
{
    public enum FileType
    {
        Font,
        Bitmap,
        Script,
        NineSlice,
        Animation,
        BitmapMask,
        NineSliceMask
    }
}
