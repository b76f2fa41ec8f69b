using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZenbeNia.ControlLib;
using ZenbeNia.ControlLib.HardCore;

namespace ZenraNo.Tests
{
    public class ControlLibTests
    {
        class OkForm : BasicForm
        {
            public int Oks;
            protected override void KeyDownOK() { Oks++; }
        }

        class Box : ZenbeNia.ControlLib.Transparent.TransparentCheckBox
        {
            public void Tap() { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)); }
        }

        [Fact]
        public void BasicFormLoadsWithDeviceAndTakesOkAndEscape()
        {
            FormTestHelper.Ui(() =>
            {
                OkForm f = FormTestHelper.Show(new OkForm());
                // The stand-in battery is at 80% on battery power: four bars, not the designer's five.
                Assert.Equal((int)DeviceRef.batUtility.BatteryValue, f.picBattery.BatteryValue);
                Assert.Equal(4, f.picBattery.BatteryValue);
                FormTestHelper.Key(f, Keys.Enter);
                Assert.Equal(1, f.Oks);
                FormTestHelper.Key(f, Keys.Escape);
                Assert.True(f.IsDisposed);
            });
        }

        [Fact]
        public void TransparentLabDrawsTextOverItsParentsBackground()
        {
            FormTestHelper.Ui(() =>
            {
                OkForm f = FormTestHelper.Show(new OkForm());
                f.tspBottom.BackColor = Color.White;
                f.tspOK.ForeColor = Color.Black;
                Bitmap bmp = new Bitmap(f.tspOK.Width, f.tspOK.Height);
                f.tspOK.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
                f.Close();
                // The corner shows the panel's white, not the label's own BackColor; the text adds dark pixels.
                Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
                int dark = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (bmp.GetPixel(x, y).GetBrightness() < 0.5f) dark++;
                Assert.True(dark > 10, "text pixels: " + dark);
            });
        }

        [Fact]
        public void TransparentCheckBoxTapsCheckAndClearIt()
        {
            Box box = new Box();
            box.Tap();
            Assert.Equal(CheckState.Checked, box.CheckState);
            box.Tap();
            Assert.Equal(CheckState.Unchecked, box.CheckState);
        }
    }
}
