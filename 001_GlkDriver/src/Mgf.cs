/*
 * Represents a bitmap font stored as a small header file plus a folder of per-character .bmp
 * images. Load reads only the header. The glyph images are read on first use of Images, and Save
 * and GetFontStream both go through Images, so glyphs not yet read are loaded before they are
 * written or encoded. The glyph folder sits beside the header file and takes the header's name up
 * to the first dot. GetFontStream packs a header, an offset table and the glyph bits into one byte
 * stream using GlkImageTools.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;


namespace GlkDriver
{
    public class Mgf
    {
        /// <summary>
        /// Indexed by character code, so 256 slots cover every byte value; LoadImages fills only
        /// StartCharacter to EndCharacter.
        /// </summary>
        private Bitmap[] _Images = new Bitmap[256];

        /// <summary>
        /// Gets one line from LoadImages for each glyph whose height differs from Height.
        /// </summary>
        public String Warnings = "";

        private String _FontName;
        private Int32 _Width;
        private Int32 _Height;
        private Byte _StartCharacter;
        private byte _EndCharacter;
        private String _FullName;
        /// <summary>
        /// False until LoadImages has run; the Images getter checks it so the files are read only
        /// once.
        /// </summary>
        private bool _LoadedImages;


         
        public Bitmap[] Images
        {
            get
            {
                if (!this._LoadedImages)
                {
                    this.LoadImages();
                }
                return this._Images;
            }
        }

        public String FontPath
        {
            get
            {
                FileInfo fontFile = new FileInfo(this._FullName);
                // For a header at fonts/big.mgf this gives fonts/big/, using the platform's
                // separator.
                return fontFile.Directory.FullName + Path.DirectorySeparatorChar + fontFile.Name.Substring(0, fontFile.Name.IndexOf(".")) + Path.DirectorySeparatorChar;
            }
        }
        public String FontName
        {
            get
            {
                return this._FontName;
            }
            set
            {
                this._FontName = value;
            }
        }
        public Int32 Width
        {
            set
            {
                this._Width = value;
            }
            get
            {
                return this._Width;
            }
        }

        public Int32 Height
        {
            set
            {
                this._Height = value;
            }
            get
            {
                return this._Height;
            }
        }

        public Byte StartCharacter
        {
            set
            {
                this._StartCharacter = value;
            }
            get
            {
                return this._StartCharacter;
            }
        }

        public Byte EndCharacter
        {
            set
            {
                this._EndCharacter = value;
            }
            get
            {
                return this._EndCharacter;
            }
        }


        public void Save()
        {
            // Needs a file name from an earlier Load or Save(string).
            if (this._FullName == null)
            {
                throw new Exception("Filename not known");
            }
            this.Save(this._FullName);
        }

        public void Save(string fileName)
        {
            // Images not read yet are loaded from the old folder before the name changes below.
            Bitmap[] Glyphs = this.Images;
            FileInfo NewFile = new FileInfo(fileName);
            Directory.CreateDirectory(NewFile.Directory.ToString());
            FileStream FontFile = File.Create(fileName);
            // The name is written as ASCII: a length byte capped at 20, then exactly 20 bytes
            // padded with zeros, so longer names are cut to their first 20 characters.
            int FontNameLength = System.Text.Encoding.ASCII.GetByteCount(this._FontName);
            byte[] FontNameBytes = System.Text.Encoding.ASCII.GetBytes(this._FontName);
            if (FontNameLength > 20)
            {
                FontNameLength = 20;
            }
            FontFile.WriteByte((byte)FontNameLength);
            for (int i = 0; i < 20; i++)
            {
                if (i < FontNameBytes.Length)
                {
                    FontFile.WriteByte(FontNameBytes[i]);
                }
                else
                {
                    FontFile.WriteByte(0);
                }
            }
            // Height comes before Width, and Load reads them back in that order; each is cut to
            // its low byte.
            FontFile.WriteByte((byte)this._Height);
            FontFile.WriteByte((byte)this._Width);
            FontFile.WriteByte(this._StartCharacter);
            FontFile.WriteByte(this._EndCharacter);
            FontFile.Close();
            // From here on FontPath points at the new file's folder, so the glyphs are written
            // next to the new header.
            this._FullName = FontFile.Name;
            Directory.CreateDirectory(this.FontPath);

            // Characters with no image are skipped. Save errors are written to the console and
            // the first is thrown once every image has been tried, so one bad image does not stop
            // the others.
            Exception Failed = null;
            for (int i = this._StartCharacter; i <= this._EndCharacter; i++)
            {
                try
                {
                    // Each glyph file is named by its decimal code, such as 65.bmp for code 65.
                    if(Glyphs[i] != null)
                        Glyphs[i].Save(this.FontPath + i.ToString() + ".bmp", ImageFormat.Bmp);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                    if (Failed == null)
                        Failed = e;
                }
            }
            if (Failed != null)
                throw Failed;

        }

        public static Mgf Load(string fileName)
        {

            Mgf MGF = new Mgf();
            // Only the 25-byte header is read here; the glyph images wait for the first Images
            // access.
            FileStream FontFile = File.Open(fileName, FileMode.Open);
            try
            {
                byte[] FontNameBytes = new byte[20];

                int FontNameLength = FontFile.ReadByte();
                FontFile.Read(FontNameBytes,0,20);
                MGF._FullName = FontFile.Name;
                // Only the first FontNameLength of the 20 name bytes form the name, so the zero
                // padding is dropped.
                MGF._FontName = System.Text.Encoding.ASCII.GetString(FontNameBytes,0,FontNameLength);
                MGF._Height = FontFile.ReadByte();
                MGF._Width = FontFile.ReadByte();
                MGF._StartCharacter = (byte)FontFile.ReadByte();
                MGF._EndCharacter = (byte)FontFile.ReadByte();
            }
            finally
            {
                // The finally block closes the file even when a read throws.
                FontFile.Close();
            }

            return MGF;
        }

        private void LoadImages()
        {
            this._Images = new Bitmap[256];
            for (int i = this._StartCharacter; i <= this._EndCharacter; i++)
            {
                try
                {
                    // Bitmap.FromFile keeps the file open while the image lives. The pixels are
                    // therefore copied into a fresh bitmap and the loaded one is disposed, so Save
                    // can later write over the same files.
                    Bitmap loaded = (Bitmap)Bitmap.FromFile(this.FontPath + i.ToString() + ".bmp");
                    Bitmap bitmap = new Bitmap(loaded.Width, loaded.Height);

                    // A height mismatch is only reported; the glyph keeps its own size.
                    if (loaded.Height != this.Height)
                    {
                        this.Warnings = this.Warnings + String.Format("Character :{0} expected height :{1}, Actual height:{2}\r\n", i, this.Height, loaded.Height);
                    }

                    // Mono's libgdiplus reads a .bmp's resolution as 0, which SetResolution refuses.
                    if (loaded.HorizontalResolution > 0)
                        bitmap.SetResolution(loaded.HorizontalResolution, loaded.VerticalResolution);
                    using (Graphics g = Graphics.FromImage(bitmap))
                    {

                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        g.DrawImage(loaded, 0, 0);
                    }
                    this._Images[i] = bitmap;
                    loaded.Dispose();
                }
                catch (Exception)
                {
                    // Any failure to read a glyph, such as a file that cannot be opened, puts a
                    // blank bitmap of the font's Width and Height in that slot.
                    this._Images[i] = new Bitmap(this._Width, this._Height);
                }
            }
            // A font with no mismatches ends up with this marker rather than an empty string.
            if (this.Warnings == "")
            {
                this.Warnings = "No Warnings";
            }
            this._LoadedImages = true;
        }

        /// <summary>
        /// Layout: two zero bytes for rev1X only, then width, height, first code and last code,
        /// then 3 table bytes per code, then all glyph bits. For codes 32 to 33 without the rev1X
        /// prefix, the header is 4 bytes and the table 6, so the first glyph's bits start at 10; if
        /// they take 8 bytes, the next glyph starts at 18.
        /// </summary>
        public byte[] GetFontStream(ProtocolRev revision, bool invert)
        {
            ArrayList list = new ArrayList();
            ArrayList glyphBits = new ArrayList();

            if (revision == ProtocolRev.rev1X)
            {
                list.Add((byte)0);
                list.Add((byte)0);
            }

            list.Add((byte)this._Width);
            list.Add((byte)this._Height);
            list.Add(this._StartCharacter);
            list.Add(this._EndCharacter);

            int tableSize =(this._EndCharacter -this._StartCharacter + 1) * 3;
            int dataStart = list.Count + tableSize;
            // Images loads them from disk if they have not been read yet.
            Bitmap[] Glyphs = this.Images;
            for (int i = this._StartCharacter; i <= this.EndCharacter; i++)
            {
                // A null slot adds no table entry. LoadImages fills every slot in range, so unless
                // a caller has cleared one, the table matches tableSize.
                if (Glyphs[i] != null)
                {

                    // Offsets are 16-bit counts from the start of the stream, high byte first. The
                    // third table byte is the glyph's own width, which can differ from the font
                    // Width.
                    list.Add((byte)((dataStart + glyphBits.Count) >> 8));
                    list.Add((byte)((dataStart + glyphBits.Count) & 0xff));
                    glyphBits.AddRange(GlkImageTools.GetBitStream(Glyphs[i], revision, invert));
                    list.Add((byte)Glyphs[i].Width);
                }
            }
            for (int j = 0; j < glyphBits.Count; j++)
            {
                list.Add((byte)glyphBits[j]);
            }
            return (byte[])list.ToArray(typeof(byte));
        }

        public override string ToString()
        {
            // Returns the font name, which is null until it is loaded or set.
            return this._FontName;
        }
    }
}
