/*
 * Builds fonts from a 12-pixel bold sans serif for characters 65 to 67 in a per-test temporary
 * folder, which Dispose deletes. It checks that the saved .mgf loads back with the same name,
 * range, metrics and glyph bits. It checks that ModifyFont toggles one pixel and rewrites only
 * that glyph's bitmap. It also checks that a glyph bitmap of the wrong height is reported in the
 * warnings box.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AllaNix.Panels;
using GlkDriver;
using Xunit;

namespace AllaNix.Tests
{
    /// <summary>Generate a font from an installed one, edit its glyphs, and their warnings.</summary>
    public class FontTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so the random suffix gives each test its own
        /// folder and Dispose removes only that one.
        /// </summary>
        readonly string _Folder = Path.Combine(Path.GetTempPath(), "fonts" + Guid.NewGuid().ToString("N"));

        Mgf Generate(string name)
        {
            Mgf mgf;
            using (var font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold, GraphicsUnit.Pixel))
                mgf = GenerateFont.MakeFont(name, font, 65, 67);
            // Besides the .mgf, saving leaves a folder named after the font with one bitmap per
            // character, such as 65.bmp; the later tests read and overwrite those files.
            mgf.Save(Path.Combine(_Folder, name + ".mgf"));
            return mgf;
        }

        public void Dispose()
        {
            Directory.Delete(_Folder, true);
        }

        [Fact]
        public void AGeneratedFontLoadsBackAsDrawn()
        {
            var made = Generate("Sans12");
            var loaded = Mgf.Load(Path.Combine(_Folder, "Sans12.mgf"));
            Assert.Equal("Sans12", loaded.FontName);
            Assert.Equal(65, loaded.StartCharacter);
            Assert.Equal(67, loaded.EndCharacter);
            Assert.Equal(made.Height, loaded.Height);
            Assert.Equal(made.Width, loaded.Width);
            // ORing every byte of the bit streams makes the test fail if all three glyphs came out
            // blank, which equal streams alone would not catch.
            var inked = 0;
            for (var c = 65; c <= 67; c++)
            {
                Assert.Equal(made.Images[c].Size, loaded.Images[c].Size);
                Assert.Equal(GlkImageTools.GetBitStream(made.Images[c], ProtocolRev.rev85), GlkImageTools.GetBitStream(loaded.Images[c], ProtocolRev.rev85));
                foreach (var b in GlkImageTools.GetBitStream(loaded.Images[c], ProtocolRev.rev85))
                    inked |= b;
            }
            Assert.NotEqual(0, inked);
            Assert.Equal("No Warnings", loaded.Warnings);
        }

        [Fact]
        public void ModifyTogglesOnePixelAndSavesOnlyThatGlyph()
        {
            Generate("Edit");
            var glyphs = Path.Combine(_Folder, "Edit");
            var a = File.ReadAllBytes(Path.Combine(glyphs, "65.bmp"));
            var b = File.ReadAllBytes(Path.Combine(glyphs, "66.bmp"));
            // The panel runs without the main form; adding the loaded font to cboFonts and
            // selecting it is what loads its glyphs and warnings.
            using (var panel = new ModifyFont())
            {
                var fonts = Ui.Get<ComboBox>(panel, "cboFonts");
                fonts.Items.Add(Mgf.Load(Path.Combine(_Folder, "Edit.mgf")));
                fonts.SelectedIndex = fonts.Items.Count - 1;
                panel.EditGlyph(66);
                var cell = Ui.Get<SourceGrid3.Grid>(panel, "grdPixels")[0, 0];
                var before = (bool)cell.Value;
                panel.TogglePixel(0, 0);
                Assert.NotEqual(before, (bool)cell.Value);
                Ui.Click(panel, "pnlSave_Click");
            }
            // The saved bytes of 65.bmp are compared with those read before the edit, so saving
            // must leave unedited glyphs untouched.
            Assert.Equal(a, File.ReadAllBytes(Path.Combine(glyphs, "65.bmp")));
            Assert.NotEqual(b, File.ReadAllBytes(Path.Combine(glyphs, "66.bmp")));
            var edited = Mgf.Load(Path.Combine(_Folder, "Edit.mgf"));
            // The test expects pixel 0,0 of glyph 66 to start light, so after the toggle the
            // reloaded glyph must show it dark.
            Assert.True(edited.Images[66].GetPixel(0, 0).GetBrightness() < 0.5f);
        }

        [Fact]
        public void AGlyphOfTheWrongHeightIsWarned()
        {
            Generate("Bad");
            // A 3 by 40 bitmap replaces glyph 66 and is far taller than the others, so selecting
            // the font must put a height warning for character 66 in the text.
            new Bitmap(3, 40).Save(Path.Combine(_Folder, "Bad", "66.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            using (var panel = new ModifyFont())
            {
                var fonts = Ui.Get<ComboBox>(panel, "cboFonts");
                fonts.Items.Add(Mgf.Load(Path.Combine(_Folder, "Bad.mgf")));
                fonts.SelectedIndex = fonts.Items.Count - 1;
                Assert.Contains("Character :66 expected height", Ui.Get<TextBox>(panel, "txtWarnings").Text);
            }
        }
    }
}
