/*
 * Opens the search pop-up at the mouse pointer for one column of a grid sheet. It hands over the
 * grid, sheet index and column before showing the pop-up, which then disposes itself.
 */
using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace galraRo
{
    public class clsSpreadSearch
    {
        public void SprSearchShow(FpSpread Spread, int SheetIndex, int Column, string SearchTitle)
        {
            FrmSpreadSearch FrmSearch = new FrmSpreadSearch();
            FrmSearch.Spread = Spread;
            FrmSearch.SheetIdx = SheetIndex;
            FrmSearch.Column = Column;
            FrmSearch.lblSearchTitle.Text = SearchTitle + " 검색";
            FrmSearch.TopMost = true;
            FrmSearch.Location = Cursor.Position;
            FrmSearch.Show();
            FrmSearch = null;
        }
    }
}
