using System.Windows.Forms;
using FarPoint.Win.Spread;

namespace galraRo
{
    public class clsSpreadSearch
    {
        /// <summary>
        /// Opens a modeless search pop-up at the mouse pointer for one column of one sheet. The
        /// form disposes itself when it loses focus, so no reference is kept.
        /// </summary>
        public void SprSearchShow(FpSpread Spread, int SheetIndex, int Column, string SearchTitle)
        {
            FrmSpreadSearch FrmType = new FrmSpreadSearch();
            FrmType.Spread = Spread;
            FrmType.SheetIdx = SheetIndex;
            FrmType.Column = Column;
            FrmType.lblSearchTitle.Text = SearchTitle + " 검색";
            FrmType.TopMost = true;
            FrmType.Location = Cursor.Position;
            FrmType.Show();
            FrmType = null;
        }
    }
}
