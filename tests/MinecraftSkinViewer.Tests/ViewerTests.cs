using System;
using System.Drawing;
using System.Drawing.Drawing3D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MinecraftSkinViewer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinecraftSkinViewer.Tests
{
    public class ViewerTests : IDisposable
    {
        static readonly Color Face = Color.FromArgb(200, 0, 0), Arm = Color.FromArgb(0, 160, 0), Cloth = Color.FromArgb(0, 0, 160);
        static readonly int Stone = Color.FromArgb(0xb0, 0xb0, 0xb0).ToArgb();
        readonly MainForm form = new MainForm();
        readonly string skinPath = Path.GetTempFileName();

        public ViewerTests()
        {
            using (var skin = new Bitmap(64, 32))
            using (var g = Graphics.FromImage(skin))
            {
                g.FillRectangle(new SolidBrush(Cloth), 0, 0, 32, 32);
                g.FillRectangle(new SolidBrush(Cloth), 32, 16, 32, 16);
                g.FillRectangle(new SolidBrush(Face), 8, 8, 8, 8);
                g.FillRectangle(new SolidBrush(Arm), 40, 16, 16, 16);
                skin.Save(skinPath);
            }
            form.Show();
            form.View.Projection = ProjectionTypes.Isometric;
            form.View.Turn = form.View.Tilt = 0;
        }

        public void Dispose()
        {
            form.Close();
            File.Delete(skinPath);
        }

        /// <summary>
        /// Colour of the view at the point (x, y) of the figure, in texels from the view's middle.
        /// </summary>
        Color PixelAt(float x, float y)
        {
            var view = form.View;
            float scale = Math.Min(view.Width, view.Height) / 48f;
            using (var image = new Bitmap(view.Width, view.Height))
            {
                view.DrawToBitmap(image, new Rectangle(0, 0, view.Width, view.Height));
                return image.GetPixel((int)(view.Width / 2 + x * scale), (int)(view.Height / 2 - y * scale));
            }
        }

        internal static ToolStripItem Item(Control parent, string text)
        {
            return Item(parent, i => i.Text == text);
        }

        internal static ToolStripItem Item(Control parent, Func<ToolStripItem, bool> match)
        {
            foreach (Control control in parent.Controls)
            {
                var found = control is ToolStrip bar ? bar.Items.Cast<ToolStripItem>().FirstOrDefault(match) : Item(control, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        internal static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        internal static void Wait(int milliseconds)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
                Application.DoEvents();
        }

        [Fact]
        public void TypedPathShowsSkinOnBackground()
        {
            Assert.Equal(Stone, PixelAt(0, 12).ToArgb());
            var box = (ToolStripTextBox)Item(form, "");
            box.Text = skinPath;
            Raise(box.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            Assert.Equal(Face.ToArgb(), PixelAt(0, 12).ToArgb());
            Assert.Equal(Cloth.ToArgb(), PixelAt(0, 0).ToArgb());
            Assert.Equal(Stone, PixelAt(-20, 20).ToArgb());
        }

        [Fact]
        public void PositionButtonMovesArms()
        {
            form.LoadFile(skinPath);
            Assert.Equal(Stone, PixelAt(-14, 6).ToArgb());
            var outstretched = (ToolStripButton)Item(form, Strings.Outstretched);
            outstretched.PerformClick();
            Assert.Equal(Arm.ToArgb(), PixelAt(-14, 6).ToArgb());
            Assert.Equal(Arm.ToArgb(), PixelAt(14, 6).ToArgb());
            Assert.True(outstretched.Checked);
            Assert.False(((ToolStripButton)Item(form, Strings.Default)).Checked);
        }

        [Fact]
        public void BackgroundButtonsFillView()
        {
            Item(form, Strings.Night).PerformClick();
            Color night = PixelAt(-20, 20);
            Assert.True(night.B > night.R && night.R < 40, night.ToString());
            Item(form, Strings.Transparent).PerformClick();
            Assert.Equal(Color.White.ToArgb(), PixelAt(-20, 20).ToArgb());
        }

        [Fact]
        public void FileThatIsNoImageKeepsSkin()
        {
            form.LoadFile(skinPath);
            File.WriteAllText(skinPath, "not an image");
            int messages = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    messages++;
                    open.Close();
                }
            };
            timer.Start();
            form.LoadFile(skinPath);
            timer.Stop();
            Assert.Equal(1, messages);
            Assert.Equal(Face.ToArgb(), PixelAt(0, 12).ToArgb());
        }

        [Fact]
        public void PlayTurnsFigureAtSpeedUntilStopped()
        {
            var play = Item(form, Strings.Play);
            ((TrackBar)((ToolStripControlHost)Item(form, i => i is ToolStripControlHost host && host.Control is TrackBar)).Control).Value = 10;
            play.PerformClick();
            Wait(300);
            float turned = form.View.Turn;
            Assert.True(turned >= 10 && turned % 10 == 0, turned.ToString());
            play.PerformClick();
            Wait(200);
            Assert.Equal(turned, form.View.Turn);
        }

        [Fact]
        public void DragTurnsAndTilts()
        {
            Raise(form.View, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
            Raise(form.View, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 130, 90, 0));
            Assert.Equal(-30, form.View.Turn);
            Assert.Equal(10, form.View.Tilt);
        }
    }
}
