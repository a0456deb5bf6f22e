/*
 * Checks what clsBar does with its progress overlay. The parent form is shown at a fixed place,
 * BarShow is called on it, and the one open FrmCirculaProgress is looked up through
 * Application.OpenForms. Each test ends with BarDispose, so the next test's Single lookup finds
 * only its own overlay.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using galraRo;
using Xunit;

namespace Tests
{
    public class BarTests : IDisposable
    {
        private readonly Form parent = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(200, 150), ClientSize = new Size(500, 400) };
        private readonly clsBar bar = new clsBar();

        public void Dispose()
        {
            parent.Dispose();
        }

        private FrmCirculaProgress Show()
        {
            parent.Show();
            bar.BarShow(parent, "message");
            return Application.OpenForms.OfType<FrmCirculaProgress>().Single();
        }

        [Fact]
        public void BarShowPlacesTheOverlayInsideTheParent()
        {
            FrmCirculaProgress overlay = Show();
            Assert.True(overlay.Visible);
            Assert.Equal("message", overlay.lblInfo.Text);
            Assert.Equal(100, overlay.Bar.Maximum);
            // The centre is taken from the outer Width and Height of both forms, not from their
            // client sizes.
            Assert.Equal(new Point((int)Math.Round((parent.Width - overlay.Width) / 2d), (int)Math.Round((parent.Height - overlay.Height) / 2d)), overlay.Location);
            // Location is in the parent's client coordinates, so the overlay's client origin must
            // land on that point of the parent on screen.
            Assert.Equal(parent.PointToScreen(overlay.Location), overlay.PointToScreen(Point.Empty));
            bar.BarDispose();
        }

        [Fact]
        public void BarValueShowsTheWholePercentAndTitle()
        {
            FrmCirculaProgress overlay = Show();
            bar.BarValue(37, 120, "title");
            // 37 of 120 is 30.8 percent, so 30 shows that the percent is cut down to a whole
            // number, not rounded.
            Assert.Equal(30, overlay.Bar.Value);
            Assert.Equal("30%", overlay.Bar.ProgressText);
            Assert.Equal("title", overlay.lblInfo.Text);
            bar.BarDispose();
            Assert.True(overlay.IsDisposed);
        }
    }
}
