/*
 * Numeric codes for seven upload kinds, one for each FileType member.
 */
namespace GlkDriver
{
        public enum UploadType
        {
            Font = 0x24,
            Bitmap = 0x5E,
            Script = 0x02,
            NineSlice = 0x03,
            Animation = 0x04,
            BitmapMask = 0x05,
            NineSliceMask = 0x06
        }
}
