/*
 * Drives the spread search pop-up over a shown form whose grid holds four names in column 0, two
 * of which start with "lee" in different cases. Open puts the pointer at a fixed point, calls
 * SprSearchShow and fetches the single FrmSpreadSearch. The tests cover its title and place, regex
 * search by button, Enter stepping from the active row with wrap-around, and closing. Press sends
 * real keys through the xdotool program, so the tests need it and a display.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using galraRo;
using Xunit;

namespace Tests
{
    public class SpreadSearchTests : IDisposable
    {
        private readonly Form main = new Form { ClientSize = new Size(320, 220) };
        private readonly FpSpread spread = new FpSpread { Size = new Size(300, 200) };

        public SpreadSearchTests()
        {
            SheetView sheet = new SheetView();
            string[] names = { "Kim Minjun", "Lee Seoyeon", "Park Jiho", "lee Doyun" };
            for (int row = 0; row < names.Length; row++) sheet.Cells[row, 0].Value = names[row];
            spread.Sheets.Add(sheet);
            main.Controls.Add(spread);
            main.Show();
        }

        public void Dispose()
        {
            main.Dispose();
        }

        private FrmSpreadSearch Open()
        {
            // The pop-up opens at the pointer, so this fixes the expected location and keeps the
            // pointer over the pop-up, where Press's keys must land.
            Cursor.Position = new Point(150, 120);
            new clsSpreadSearch().SprSearchShow(spread, 0, 0, "수진자명");
            // Pending window messages are handled first, so the pop-up is up before OpenForms is
            // searched.
            Application.DoEvents();
            return Application.OpenForms.OfType<FrmSpreadSearch>().Single();
        }

        // A real key press: it reaches the pop-up under the pointer, and there the focused control.
        private static void Press(string key)
        {
            Process.Start("xdotool", "key " + key).WaitForExit();
            // Twenty rounds of 10 ms give the key events time to arrive and be handled before the
            // test checks the result.
            for (int i = 0; i < 20; i++)
            {
                Thread.Sleep(10);
                Application.DoEvents();
            }
        }

        [Fact]
        public void OpensTitledAtTheMousePointer()
        {
            using (FrmSpreadSearch search = Open())
            {
                Assert.Equal("수진자명 검색", search.lblSearchTitle.Text);
                Assert.Equal(new Point(150, 120), search.Location);
            }
        }

        [Fact]
        public void SearchButtonFindsTheTextAsACaseInsensitivePattern()
        {
            using (FrmSpreadSearch search = Open())
            {
                // "^LEE" matches only "Lee Seoyeon" when case is ignored, since "lee Doyun" also
                // matches but comes later; the invalid pattern "(" then must leave row 1 active.
                search.txtSearch.Text = "^LEE";
                search.btnSearch.PerformClick();
                Assert.Equal(1, spread.Sheets[0].ActiveRowIndex);
                Assert.Equal(1, spread.GetViewportTopRow(0));
                search.txtSearch.Text = "(";
                search.btnSearch.PerformClick();
                Assert.Equal(1, spread.Sheets[0].ActiveRowIndex);
            }
        }

        [Fact]
        public void EnterStepsPastTheActiveRowAndWrapsToTheTop()
        {
            using (FrmSpreadSearch search = Open())
            {
                // Starting from row 1, the next "lee" match below it is row 3, and the following
                // Enter wraps past the unmatched row 0 back to row 1.
                spread.Sheets[0].SetActiveCell(1, 0);
                search.txtSearch.Text = "lee";
                search.txtSearch.Focus();
                Press("Return");
                Assert.Equal(3, spread.Sheets[0].ActiveRowIndex);
                Assert.Equal(3, spread.GetViewportTopRow(0));
                Press("Return");
                Assert.Equal(1, spread.Sheets[0].ActiveRowIndex);
                // With no match for "Choi", the active row stays as it was.
                search.txtSearch.Text = "Choi";
                Press("Return");
                Assert.Equal(1, spread.Sheets[0].ActiveRowIndex);
            }
        }

        [Fact]
        public void EscapeAndTheCloseButtonDisposeThePopUp()
        {
            FrmSpreadSearch search = Open();
            search.txtSearch.Focus();
            Press("Escape");
            Assert.True(search.IsDisposed);
            search = Open();
            search.btnExit.PerformClick();
            Assert.True(search.IsDisposed);
        }
    }
}
