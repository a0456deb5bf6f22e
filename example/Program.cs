// The library's start: a window that calls both helpers as the larger program does.
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using galraRo;

namespace Example
{
    public class MainForm : Form
    {
        private readonly FpSpread spread = new FpSpread { Location = new Point(12, 12), Size = new Size(300, 320) };

        public MainForm()
        {
            Text = "galraRo example";
            ClientSize = new Size(324, 380);
            SheetView sheet = new SheetView();
            string[] names = { "김민준", "이서연", "박지호", "최수아", "정도윤", "강하은", "Kim Minjun", "Lee Seoyeon" };
            for (int row = 0; row < names.Length; row++) sheet.Cells[row, 0].Value = names[row];
            spread.Sheets.Add(sheet);

            Button search = new Button { Text = "수진자명 검색", Location = new Point(12, 344), Size = new Size(140, 25) };
            // Each click makes a new clsSpreadSearch, and the last argument becomes the pop-up's
            // title with " 검색" after it, as the search tests check.
            search.Click += (sender, e) => new clsSpreadSearch().SprSearchShow(spread, 0, 0, "수진자명");
            Button work = new Button { Text = "작업 실행", Location = new Point(172, 344), Size = new Size(140, 25) };
            work.Click += (sender, e) => RunWork();
            Controls.AddRange(new Control[] { spread, search, work });
        }

        private void RunWork()
        {
            // Forty steps of 50 ms keep the bar up for about two seconds; at step 10, BarValue
            // gets 10 of 40, which the bar shows as 25 percent.
            const int steps = 40;
            clsBar bar = new clsBar();
            bar.BarShow(this, "잠시만 기다려 주십시오.");
            for (int step = 1; step <= steps; step++)
            {
                Thread.Sleep(50);
                bar.BarValue(step, steps, "처리 중 " + step + "/" + steps);
            }
            // BarDispose closes the overlay that BarShow opened, so each run of the work opens and
            // closes its own bar.
            bar.BarDispose();
        }

        /// <summary>
        /// Windows Forms needs the UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
