/*
 * Builds a small borderless search pop-up for one column of a grid sheet and finds the next cell
 * matching the typed text. The caller sets Spread, SheetIdx and Column before showing it, and
 * SpreadSeek reads all three on every search. Enter or the search button runs a wrapping
 * regular-expression search from below the active row, then selects and scrolls to the hit. The
 * pop-up disposes itself on Escape, on the x button or as soon as it loses activation.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace galraRo
{
    public class FrmSpreadSearch : Form
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.LabelX lblSearchTitle;
        internal DevComponents.DotNetBar.Controls.TextBoxX txtSearch;
        internal DevComponents.DotNetBar.ButtonX btnSearch;
        internal DevComponents.DotNetBar.ButtonX btnExit;

        /// <summary>
        /// Spread, SheetIdx and Column must be set before any search runs; none is checked for null
        /// or range.
        /// </summary>
        internal FpSpread Spread;
        internal int SheetIdx;
        internal int Column;

        public FrmSpreadSearch()
        {
            // Clicking anywhere outside the pop-up deactivates it, which disposes it, so it never
            // lingers behind other windows.
            Deactivate += FrmSpreadSearch_Deactivate;
            KeyDown += FrmSpreadSearch_KeyDown;
            Paint += FrmSpreadSearch_Paint;

            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null) components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            lblSearchTitle = new DevComponents.DotNetBar.LabelX();
            txtSearch = new DevComponents.DotNetBar.Controls.TextBoxX();
            btnSearch = new DevComponents.DotNetBar.ButtonX();
            btnExit = new DevComponents.DotNetBar.ButtonX();
            SuspendLayout();

            lblSearchTitle.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            lblSearchTitle.BackgroundStyle.BorderBottomWidth = 1;
            lblSearchTitle.BackgroundStyle.BorderColor = Color.Blue;
            lblSearchTitle.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            lblSearchTitle.BackgroundStyle.BorderLeftWidth = 1;
            lblSearchTitle.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            lblSearchTitle.BackgroundStyle.BorderRightWidth = 1;
            lblSearchTitle.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            lblSearchTitle.BackgroundStyle.BorderTopWidth = 1;
            lblSearchTitle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblSearchTitle.Location = new Point(12, 12);
            lblSearchTitle.Name = "lblSearchTitle";
            lblSearchTitle.Size = new Size(179, 23);
            lblSearchTitle.TabIndex = 0;
            lblSearchTitle.Text = "수진자명 검색";
            lblSearchTitle.TextAlignment = StringAlignment.Center;

            txtSearch.Border.Class = "TextBoxBorder";
            txtSearch.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            txtSearch.ImeMode = ImeMode.Hangul;
            txtSearch.Location = new Point(12, 41);
            txtSearch.Name = "txtSearch";
            txtSearch.PreventEnterBeep = true;
            txtSearch.Size = new Size(128, 21);
            txtSearch.TabIndex = 1;
            txtSearch.KeyDown += txtSearch_KeyDown;

            btnSearch.AccessibleRole = AccessibleRole.PushButton;
            btnSearch.Location = new Point(146, 41);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new Size(45, 21);
            btnSearch.TabIndex = 2;
            btnSearch.Text = "검색";
            btnSearch.Click += btnSearch_Click;

            btnExit.AccessibleRole = AccessibleRole.PushButton;
            btnExit.ColorTable = (DevComponents.DotNetBar.eButtonColor)8;
            btnExit.Location = new Point(188, 2);
            btnExit.Name = "btnExit";
            btnExit.Size = new Size(13, 10);
            btnExit.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            btnExit.TabIndex = 3;
            btnExit.Text = "x";
            btnExit.Click += btnExit_Click;

            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(203, 75);
            Controls.Add(btnExit);
            Controls.Add(btnSearch);
            Controls.Add(txtSearch);
            Controls.Add(lblSearchTitle);
            FormBorderStyle = FormBorderStyle.None;
            KeyPreview = true;
            Name = "FrmSpreadSearch";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = "Form1";
            ResumeLayout(false);
        }

        private void FrmSpreadSearch_Deactivate(object sender, EventArgs e)
        {
            Dispose();
        }

        private void FrmSpreadSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so Escape reaches this handler even while
            // the text box has focus.
            if (e.KeyCode == Keys.Escape) Dispose();
        }

        private void FrmSpreadSearch_Paint(object sender, PaintEventArgs e)
        {
            using (Pen Frame = new Pen(Brushes.DeepSkyBlue, 2)) e.Graphics.DrawRectangle(Frame, 1, 1, Width - 2, Height - 2);
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            // Both triggers pass NotSort true, so the grid's row order is kept, and NotFocus true, so
            // the pop-up keeps the focus and Enter steps on to the next match.
            if (e.KeyCode == Keys.Enter) SpreadSeek(txtSearch.Text, true, true);
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            SpreadSeek(txtSearch.Text, true, true);
        }

        /// <summary>
        /// With NotSort, seekCode is a case-insensitive regular expression, so "(" or "*" act as
        /// pattern syntax, and a text that is no valid pattern finds nothing. An empty code matches
        /// every cell. Otherwise the sheet is sorted and the first row starting with seekCode is
        /// taken.
        /// </summary>
        private void SpreadSeek(string seekCode, bool NotSort = false, bool NotFocus = false)
        {
            int SeekRow;
            string TempCode;
            bool BlnSearch;
            SheetView _Sht = Spread.Sheets[SheetIdx];

            BlnSearch = false;
            if (NotSort)
            {
                // An invalid pattern throws ArgumentException here, before any row is read, so the
                // search ends with the active cell unchanged.
                try { Regex.IsMatch("", seekCode); }
                catch (ArgumentException) { return; }
                // Starting one row below the active row lets repeated Enter presses step through
                // the matches. For example, with active row 4 and last data row 10, rows 5 to 10
                // are tried first.
                for (SeekRow = _Sht.ActiveRowIndex + 1; SeekRow <= _Sht.GetLastNonEmptyRow(NonEmptyItemFlag.Data); SeekRow++)
                {
                    // Appending "" turns a null cell value into an empty string, which an empty
                    // pattern still matches.
                    TempCode = _Sht.Cells[SeekRow, Column].Value + "";
                    BlnSearch = Regex.IsMatch(TempCode, seekCode, RegexOptions.IgnoreCase);
                    if (BlnSearch) break;
                }

                if (BlnSearch == false)
                {
                    // This wrap-around pass includes the active row itself, so a single match in
                    // the sheet is found again rather than missed.
                    for (SeekRow = 0; SeekRow <= _Sht.ActiveRowIndex; SeekRow++)
                    {
                        TempCode = _Sht.Cells[SeekRow, Column].Value + "";
                        BlnSearch = Regex.IsMatch(TempCode, seekCode, RegexOptions.IgnoreCase);
                        if (BlnSearch) break;
                    }
                }
            }
            else
            {
                // This reorders the sheet's rows by Column, so row indexes seen before the search
                // no longer point at the same data.
                _Sht.SortRows(Column, true, false);

                for (SeekRow = 0; SeekRow <= _Sht.GetLastNonEmptyRow(NonEmptyItemFlag.Data); SeekRow++)
                {
                    TempCode = _Sht.Cells[SeekRow, Column].Value + "";
                    // InStr is 1-based and compares case-insensitively here, so a result of 1
                    // means a prefix match: "kim" against "Kimura" gives 1.
                    if (Microsoft.VisualBasic.Strings.InStr(1, TempCode, seekCode, Microsoft.VisualBasic.CompareMethod.Text) == 1)
                    {
                        BlnSearch = true;
                        break;
                    }
                }
            }
            _Sht = null;

            if (BlnSearch)
            {
                // Focusing the grid would activate its form and deactivate this pop-up, and the
                // Deactivate handler would then dispose it.
                if (!NotFocus) Spread.Focus();
                Spread.Sheets[SheetIdx].SetActiveCell(SeekRow, Column);
                // This scrolls viewport 0 so that the found row becomes its top visible row.
                Spread.SetViewportTopRow(0, SeekRow);
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            Dispose();
        }
    }
}
