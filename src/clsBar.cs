/*
 * Shows a wait box with percentage progress centred inside a parent control while the caller works
 * on the UI thread. BarShow must run first, because BarValue and BarDispose use the form it
 * creates. Each update pumps window messages so that the box repaints during the caller's loop.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace galraRo
{
    public class clsBar
    {
        private FrmCirculaProgress FrmBar;

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetParent(int child, int parent);

        public void BarShow(Control ParentCtrl, string WaitingMessage = "")
        {
            FrmBar = new FrmCirculaProgress();
            FrmBar.Bar.ProgressText = "";
            FrmBar.Bar.Value = 0;
            FrmBar.Bar.Maximum = 100;
            FrmBar.lblInfo.Text = WaitingMessage;

            // Making the form a child window of the control means the Location below is measured
            // from the control's client area.
            SetParent((int)FrmBar.Handle, (int)ParentCtrl.Handle);
            // This centres the box; for example, a 625-wide parent and the 225-wide form give x =
            // 200.
            FrmBar.Location = new Point((int)Math.Round(ParentCtrl.Width / 2d - FrmBar.Width / 2d), (int)Math.Round(ParentCtrl.Height / 2d - FrmBar.Height / 2d));
            FrmBar.Show();
            Application.DoEvents();
        }

        public void BarValue(int Cnt, int AllCnt, string TitleText = "")
        {
            // The value is floored, so 1 of 3 shows 33.
            FrmBar.Bar.Value = (int)Math.Floor((double)Cnt / AllCnt * 100);
            FrmBar.Bar.ProgressText = FrmBar.Bar.Value + "%";
            if (FrmBar.lblInfo.Text != TitleText) FrmBar.lblInfo.Text = TitleText;

            Application.DoEvents();
        }

        public void BarDispose()
        {
            FrmBar.Dispose();
            FrmBar = null;
        }
    }
}
