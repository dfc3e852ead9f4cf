// STAND-IN for the SourceGrid3 grid, which no package registry serves. Written from what AllaNix
// calls: a grid of cells sized by Redim, rows and columns of set heights and widths, each cell
// painted by its view, else by its image.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SourceGrid3
{
    /// <summary>
    /// Lays out a grid of cells whose row heights and column widths start at 20 pixels after Redim.
    /// The sizes sit in two SizeList objects, which find positions by summing sizes. Painting draws
    /// each non-null cell through its view, else its image, at those offsets moved by the scroll
    /// position. AutoSize only grows rows and columns to fit images, and PositionAtPoint maps a
    /// point back to a cell through IndexAt.
    /// </summary>
    [Flags]
    public enum GridSpecialKeys
    {
        None = 0, Arrows = 1, Tab = 2, PageDownUp = 4, Enter = 8, Escape = 16, Control = 32, Shift = 64
    }

    /// <summary>The cell being painted or read.</summary>
    public class CellContext
    {
        public CellContext(Cells.Real.Cell cell)
        {
            Cell = cell;
        }

        public Cells.Real.Cell Cell { get; }
    }

    /// <summary>Heights of the rows or widths of the columns.</summary>
    public class SizeList
    {
        internal readonly List<int> Sizes = new List<int>();
        readonly Grid _Grid;

        internal SizeList(Grid grid)
        {
            _Grid = grid;
        }

        public int Count { get { return Sizes.Count; } }

        public void SetHeight(int index, int size)
        {
            Sizes[index] = size;
            _Grid.Invalidate();
        }

        public void SetWidth(int index, int size)
        {
            SetHeight(index, size);
        }

        internal int Offset(int index)
        {
            var offset = 0;
            for (var i = 0; i < index; i++)
                offset += Sizes[i];
            return offset;
        }

        internal int IndexAt(int position)
        {
            for (var i = 0; i < Sizes.Count; i++)
            {
                if (position < Sizes[i])
                    return i;
                position -= Sizes[i];
            }
            return -1;
        }
    }

    public class Grid : UserControl
    {
        Cells.Real.Cell[,] _Cells = new Cells.Real.Cell[0, 0];

        public Grid()
        {
            Rows = new SizeList(this);
            Columns = new SizeList(this);
            AutoScroll = true;
            DoubleBuffered = true;
        }

        public SizeList Rows { get; }
        public SizeList Columns { get; }
        public GridSpecialKeys SpecialKeys { get; set; }
        public object StyleGrid { get; set; }
        public bool GridToolTipActive { get; set; }

        public Cells.Real.Cell this[int row, int column]
        {
            get { return _Cells[row, column]; }
            set { _Cells[row, column] = value; Invalidate(); }
        }

        public void Redim(int rows, int columns)
        {
            _Cells = new Cells.Real.Cell[rows, columns];
            Rows.Sizes.Clear();
            Columns.Sizes.Clear();
            for (var i = 0; i < rows; i++)
                Rows.Sizes.Add(20);
            for (var i = 0; i < columns; i++)
                Columns.Sizes.Add(20);
            Invalidate();
        }

        /// <summary>Sizes each row and column to the largest image in it.</summary>
        public new void AutoSize()
        {
            for (var r = 0; r < Rows.Count; r++)
                for (var c = 0; c < Columns.Count; c++)
                {
                    var image = _Cells[r, c] == null ? null : _Cells[r, c].Image;
                    if (image != null)
                    {
                        Rows.Sizes[r] = Math.Max(Rows.Sizes[r], image.Height);
                        Columns.Sizes[c] = Math.Max(Columns.Sizes[c], image.Width);
                    }
                }
            Invalidate();
        }

        /// <summary>The row and column under a point of the control, or false outside the cells.</summary>
        public bool PositionAtPoint(Point point, out int row, out int column)
        {
            row = Rows.IndexAt(point.Y - AutoScrollPosition.Y);
            column = Columns.IndexAt(point.X - AutoScrollPosition.X);
            return row >= 0 && column >= 0;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            AutoScrollMinSize = new Size(Columns.Offset(Columns.Count), Rows.Offset(Rows.Count));
            for (var r = 0; r < Rows.Count; r++)
                for (var c = 0; c < Columns.Count; c++)
                {
                    var cell = _Cells[r, c];
                    if (cell == null)
                        continue;
                    var rect = new Rectangle(Columns.Offset(c) + AutoScrollPosition.X, Rows.Offset(r) + AutoScrollPosition.Y,
                        Columns.Sizes[c] - 1, Rows.Sizes[r] - 1);
                    if (cell.View != null)
                        cell.View.DrawCell(new CellContext(cell), e, rect);
                    else if (cell.Image != null)
                        e.Graphics.DrawImage(cell.Image, rect.Location);
                }
        }
    }
}

namespace SourceGrid3.Cells.Real
{
    public class ValueModel
    {
        public object GetValue(CellContext cellContext)
        {
            return cellContext.Cell.Value;
        }
    }

    public class CellModel
    {
        public ValueModel ValueModel { get; } = new ValueModel();
    }

    public class Cell
    {
        public Cell(object value)
        {
            Value = value;
        }

        public object Value { get; set; }
        public Image Image { get; set; }
        public Views.ViewBase View { get; set; }
        public CellModel Model { get; } = new CellModel();
    }
}

namespace SourceGrid3.Cells.Views
{
    /// <summary>Paints a cell; the base paints its image.</summary>
    public class ViewBase : ICloneable
    {
        public ViewBase()
        {
        }

        public ViewBase(ViewBase p_Source)
        {
        }

        public virtual void DrawCell(CellContext cellContext, PaintEventArgs e, Rectangle p_ClientRectangle)
        {
            if (cellContext.Cell.Image != null)
                e.Graphics.DrawImage(cellContext.Cell.Image, p_ClientRectangle.Location);
        }

        public virtual object Clone()
        {
            return new ViewBase(this);
        }
    }
}
