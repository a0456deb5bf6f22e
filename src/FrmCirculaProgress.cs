/*
 * Shows a borderless white progress box with a circular progress control and a centred message
 * label under it. The control and label are internal so that clsBar can set their text and value,
 * and the Paint handler draws the blue frame that replaces the missing window border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace galraRo
{
    public class FrmCirculaProgress : Form
    {
        private System.ComponentModel.IContainer components;
        internal DevComponents.DotNetBar.Controls.CircularProgress Bar;
        internal DevComponents.DotNetBar.LabelX lblInfo;

        public FrmCirculaProgress()
        {
            Paint += FrmCirculaProgress_Paint;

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
            Bar = new DevComponents.DotNetBar.Controls.CircularProgress();
            lblInfo = new DevComponents.DotNetBar.LabelX();
            SuspendLayout();

            Bar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            Bar.Location = new Point(12, 12);
            Bar.Name = "Bar";
            Bar.ProgressColor = Color.RoyalBlue;
            Bar.ProgressTextFormat = "";
            Bar.ProgressTextVisible = true;
            Bar.Size = new Size(201, 95);
            Bar.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            Bar.TabIndex = 0;

            lblInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lblInfo.Location = new Point(7, 115);
            lblInfo.Name = "lblInfo";
            lblInfo.Size = new Size(211, 23);
            lblInfo.TabIndex = 3;
            lblInfo.TextAlignment = StringAlignment.Center;

            AutoScaleDimensions = new SizeF(7f, 12f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(225, 150);
            Controls.Add(lblInfo);
            Controls.Add(Bar);
            FormBorderStyle = FormBorderStyle.None;
            Name = "FrmCirculaProgress";
            Text = "Form1";
            ResumeLayout(false);
        }

        private void FrmCirculaProgress_Paint(object sender, PaintEventArgs e)
        {
            // Starting at (1,1) with Width-2 and Height-2 keeps the 2-pixel pen, which is centred
            // on the outline, inside the form: on 225x150 it draws 223x148.
            using (Pen Frame = new Pen(Brushes.DeepSkyBlue, 2)) e.Graphics.DrawRectangle(Frame, 1, 1, Width - 2, Height - 2);
        }
    }
}
