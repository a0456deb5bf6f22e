// Stand-in for FarPoint Spread for Windows Forms, which is not to be had here: a grid control that
// holds sheets of cell values and paints the shown rows of its first sheet, with the members that
// galraRo, its example and its tests call.
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace FarPoint.Win.Spread
{
    public enum NonEmptyItemFlag { Data }

    public class FpSpread : Control
    {
        private const int ColumnWidth = 100;
        private int topRow;

        public List<SheetView> Sheets { get; } = new List<SheetView>();

        public FpSpread()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
        }

        // The stand-in has one viewport.
        public int GetViewportTopRow(int viewport)
        {
            return topRow;
        }

        public void SetViewportTopRow(int viewport, int row)
        {
            topRow = row;
            Invalidate();
        }

        /// <summary>
        /// Only the first sheet's cells are painted here, with no row or column headers, whereas
        /// Spread draws the active sheet along with its headers.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Sheets.Count == 0) return;
            SheetView sheet = Sheets[0];
            int rowHeight = Font.Height + 6;
            for (int row = topRow; (row - topRow) * rowHeight < Height; row++)
            {
                for (int column = 0; column * ColumnWidth < Width; column++)
                {
                    Rectangle cell = new Rectangle(column * ColumnWidth, (row - topRow) * rowHeight, ColumnWidth - 1, rowHeight - 1);
                    bool active = row == sheet.ActiveRowIndex && column == sheet.ActiveColumnIndex;
                    if (active) e.Graphics.FillRectangle(Brushes.LightSteelBlue, cell);
                    e.Graphics.DrawRectangle(active ? Pens.Black : Pens.LightGray, cell);
                    TextRenderer.DrawText(e.Graphics, sheet.Cells[row, column].Value + "", Font, cell, ForeColor, TextFormatFlags.VerticalCenter);
                }
            }
        }
    }

    public class SheetView
    {
        // A row holds the values of its non-empty cells by column.
        private List<Dictionary<int, object>> rows = new List<Dictionary<int, object>>();

        public SheetView()
        {
            Cells = new Cells(this);
        }

        public Cells Cells { get; }
        public int ActiveRowIndex { get; private set; }
        public int ActiveColumnIndex { get; private set; }

        public void SetActiveCell(int row, int column)
        {
            ActiveRowIndex = row;
            ActiveColumnIndex = column;
        }

        /// <summary>
        /// The flag is ignored: any row with a stored value counts, and -1 comes back when no row
        /// has one.
        /// </summary>
        public int GetLastNonEmptyRow(NonEmptyItemFlag flag)
        {
            return rows.FindLastIndex(row => row.Count > 0);
        }

        // Rows without a value in the column go last, as blank cells do.
        public void SortRows(int column, bool ascending, bool showIndicator)
        {
            IEnumerable<Dictionary<int, object>> filled = rows.Where(row => row.ContainsKey(column));
            filled = ascending ? filled.OrderBy(row => row[column]) : filled.OrderByDescending(row => row[column]);
            rows = filled.Concat(rows.Where(row => !row.ContainsKey(column))).ToList();
        }

        internal object GetValue(int row, int column)
        {
            object value = null;
            if (row < rows.Count) rows[row].TryGetValue(column, out value);
            return value;
        }

        internal void SetValue(int row, int column, object value)
        {
            while (rows.Count <= row) rows.Add(new Dictionary<int, object>());
            if (value == null) rows[row].Remove(column);
            else rows[row][column] = value;
        }
    }

    public class Cells
    {
        private readonly SheetView sheet;

        internal Cells(SheetView sheet)
        {
            this.sheet = sheet;
        }

        public Cell this[int row, int column]
        {
            get { return new Cell(sheet, row, column); }
        }
    }

    public class Cell
    {
        private readonly SheetView sheet;
        private readonly int row;
        private readonly int column;

        internal Cell(SheetView sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        public object Value
        {
            get { return sheet.GetValue(row, column); }
            set { sheet.SetValue(row, column, value); }
        }
    }
}
