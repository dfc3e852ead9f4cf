/*
 * Draws a grid cell as one pixel of a monochrome image: black when the cell's value is true, white
 * when false, each with a light gray outline.
 */
namespace AllaNix.Editors
{
    using SourceGrid3.Cells.Views;
    using System.Drawing;
    using System.Windows.Forms;

    public class CellPixel : ViewBase
    {
        public CellPixel(ViewBase p_Source)
            : base(p_Source)
        {
        }

        public CellPixel()
        {
        }

        public override void DrawCell(SourceGrid3.CellContext cellContext, PaintEventArgs e, Rectangle p_ClientRectangle)
        {
            // The value is cast straight to bool, so the cell's value model must hold a boolean; a
            // null or any other type throws here.
            bool bValue= (bool)cellContext.Cell.Model.ValueModel.GetValue(cellContext);
            if (bValue)
            {
                e.Graphics.FillRectangle(Brushes.Black, p_ClientRectangle);
            }
            else
            {
                e.Graphics.FillRectangle(Brushes.White, p_ClientRectangle);
            }
            // The outline is drawn after the fill so it stays visible on top, keeping a grid line
            // between neighbouring pixels.
            e.Graphics.DrawRectangle(Pens.LightGray, p_ClientRectangle);
            
        }

        public override object Clone()
        {
            return new CellPixel(this);
        }
    }

}
