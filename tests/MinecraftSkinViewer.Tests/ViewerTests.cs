/*
 * Checks the viewer window through its controls and the pixels it draws, comparing them with the
 * colours expected from skin.png. The static helpers are shared with ServicesTests: Show fixes a
 * known orientation, PixelAt turns texel offsets into pixels, Item and Menu find toolbar and menu
 * entries, Raise calls protected event handlers by reflection, Wait pumps messages, and Dialogs
 * records and closes extra windows. Tests run one at a time because they share static state such
 * as the Client URLs, the Strings texts and Application.OpenForms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing3D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MinecraftSkinViewer.Tests
{
	public class ViewerTests : IDisposable
	{
		/// <summary>
		/// Background grey seen where no part of the figure is drawn.
		/// </summary>
		internal static readonly int Stone = Color.FromArgb(0xb0, 0xb0, 0xb0).ToArgb();
		/// <summary>
		/// Colours the tests expect at the face, the arms and the clothing of the figure in
		/// skin.png.
		/// </summary>
		static readonly Color Face = Color.FromArgb(200, 0, 0), Arm = Color.FromArgb(0, 160, 0), Cloth = Color.FromArgb(0, 0, 160);
		readonly MainForm form = new MainForm();
		/// <summary>
		/// savedPath is a fresh temporary file for each test, deleted again in Dispose.
		/// </summary>
		readonly string skinPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skin.png"), savedPath = Path.GetTempFileName();

		public ViewerTests()
		{
			Show(form);
		}

		public void Dispose()
		{
			form.Close();
			File.Delete(savedPath);
		}

		// The figure faces straight ahead, in parallel projection, so tests know where it is.
		internal static void Show(MainForm form)
		{
			form.Show();
			form.View.Projection = ProjectionTypes.Isometric;
			form.View.Turn = form.View.Tilt = 0;
		}

		// Colour of the view, or of an image of it, at (x, y) texels from its middle.
		internal static int PixelAt(SkinView view, float x, float y, Bitmap image = null)
		{
			// Pixels per texel come from the shorter side over 48. For a 480 by 360 view the scale
			// is 7.5, so (0, 12) lands at pixel (240, 90); y grows upwards.
			float scale = Math.Min(view.Width, view.Height) / 48f;
			if (image != null)
				return image.GetPixel((int)(view.Width / 2 + x * scale), (int)(view.Height / 2 - y * scale)).ToArgb();
			// Without an image, the view is drawn into a bitmap of its own size and the method
			// calls itself once with it.
			using (var drawn = new Bitmap(view.Width, view.Height))
			{
				view.DrawToBitmap(drawn, new Rectangle(0, 0, view.Width, view.Height));
				return PixelAt(view, x, y, drawn);
			}
		}

		internal static ToolStripItem Item(Control parent, string text)
		{
			return Item(parent, i => i.Text == text);
		}

		internal static ToolStripItem Item(Control parent, Func<ToolStripItem, bool> match)
		{
			// Depth first: each tool strip is searched only among its own top-level items, and any
			// other control is searched through its children; the first match wins, or null if
			// none.
			foreach (Control control in parent.Controls)
			{
				var found = control is ToolStrip bar ? bar.Items.Cast<ToolStripItem>().FirstOrDefault(match) : Item(control, match);
				if (found != null)
					return found;
			}
			return null;
		}

		internal static ToolStripMenuItem Menu(ToolStrip menu, string text)
		{
			// Looks at each top-level menu item and its direct drop-down items only, one level
			// deep.
			foreach (ToolStripMenuItem item in menu.Items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(i.DropDownItems.OfType<ToolStripMenuItem>())))
				if (item.Text == text)
					return item;
			return null;
		}

		internal static void Raise(object control, string method, EventArgs e)
		{
			// Finds the non-public instance method by name, so the protected On handlers can run
			// as if Windows had sent the event.
			control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
		}

		internal static void Wait(int milliseconds)
		{
			// Keeps processing messages until the time is up, so timers and replies handled on the
			// UI thread can run meanwhile.
			for (var end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; )
				Application.DoEvents();
		}

		// Does the action, closing the other windows that open while it runs and for the
		// milliseconds after it; gives the title and texts of each.
		internal static List<string> Dialogs(Action action, int milliseconds = 0)
		{
			var seen = new List<string>();
			// A forms timer ticks on the UI thread, so it fires only while messages are pumped,
			// during the action or the Wait after it.
			var timer = new Timer { Interval = 100 };
			timer.Tick += (s, e) =>
			{
				// The list is copied first because closing a form removes it from OpenForms.
				foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => !(f is MainForm)).ToList())
				{
					// One entry per window: its title, then the text of each of its top-level
					// controls, joined by line breaks.
					seen.Add(open.Text + "\n" + string.Join("\n", open.Controls.Cast<Control>().Select(c => c.Text)));
					open.Close();
				}
			};
			timer.Start();
			action();
			Wait(milliseconds);
			timer.Stop();
			return seen;
		}

		[Fact]
		public void TypedPathShowsSkinOnBackground()
		{
			Assert.Equal(Stone, PixelAt(form.View, 0, 12));
			// The text box is the first toolbar item with empty text; Enter loads the path typed
			// into it.
			var box = (ToolStripTextBox)Item(form, "");
			box.Text = skinPath;
			Raise(box.TextBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
			Assert.Equal(Face.ToArgb(), PixelAt(form.View, 0, 12));
			Assert.Equal(Cloth.ToArgb(), PixelAt(form.View, 0, 0));
			Assert.Equal(Stone, PixelAt(form.View, -20, 20));
		}

		[Fact]
		public void PositionsFromToolbarAndMenu()
		{
			form.LoadFile(skinPath);
			Assert.Equal(Stone, PixelAt(form.View, -14, 6));
			Item(form, Strings.Outstretched).PerformClick();
			// Outstretched arms reach (-14, 6), which was background before, and the same point on
			// the other side.
			Assert.Equal(Arm.ToArgb(), PixelAt(form.View, -14, 6));
			Assert.Equal(Arm.ToArgb(), PixelAt(form.View, 14, 6));
			Assert.True(Menu(form.View.ContextMenuStrip, Strings.Outstretched).Checked);
			// Choosing a position in the menu updates the toolbar buttons too, so the two stay in
			// step both ways.
			Menu(form.View.ContextMenuStrip, Strings.Zombie).PerformClick();
			Assert.Equal(Positions.Zombie, form.View.Position);
			Assert.True(((ToolStripButton)Item(form, Strings.Zombie)).Checked);
			Assert.False(((ToolStripButton)Item(form, Strings.Outstretched)).Checked);
		}

		[Fact]
		public void BackgroundsFillViewAndSavedImageIsTransparent()
		{
			form.LoadFile(skinPath);
			Item(form, Strings.Night).PerformClick();
			Color night = Color.FromArgb(PixelAt(form.View, -20, 20));
			// Night is judged by tint only: more blue than red, and little red.
			Assert.True(night.B > night.R && night.R < 40, night.ToString());
			Menu(form.View.ContextMenuStrip, Strings.Transparent).PerformClick();
			Assert.True(((ToolStripButton)Item(form, Strings.Transparent)).Checked);
			// On screen the transparent background shows as white, while the saved image has alpha
			// 0 in its corner.
			Assert.Equal(Color.White.ToArgb(), PixelAt(form.View, -20, 20));
			form.SaveImage(savedPath);
			using (var saved = new Bitmap(savedPath))
			{
				Assert.Equal(0, saved.GetPixel(0, 0).A);
				// PixelAt reads the saved image with the view's scale, so the image must have the
				// view's size.
				Assert.Equal(Face.ToArgb(), PixelAt(form.View, 0, 12, saved));
			}
		}

		[Fact]
		public void FileThatIsNoImageKeepsSkin()
		{
			form.LoadFile(skinPath);
			File.WriteAllText(savedPath, "not an image");
			// Exactly one error window opens, and the skin loaded before stays drawn.
			Assert.Single(Dialogs(() => form.LoadFile(savedPath)));
			Assert.Equal(Face.ToArgb(), PixelAt(form.View, 0, 12));
		}

		[Fact]
		public void PlayTurnsFigureAtSpeedUntilStopped()
		{
			var play = Item(form, Strings.Play);
			((TrackBar)((ToolStripControlHost)Item(form, i => i is ToolStripControlHost host && host.Control is TrackBar)).Control).Value = 10;
			play.PerformClick();
			Wait(300);
			float turned = form.View.Turn;
			// With the speed at 10, the turn grows in steps of 10 and at least one step has
			// happened.
			Assert.True(turned >= 10 && turned % 10 == 0, turned.ToString());
			play.PerformClick();
			Wait(200);
			Assert.Equal(turned, form.View.Turn);
		}

		[Fact]
		public void DragTurnsAndTilts()
		{
			Raise(form.View, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
			// Moving 30 px right and 10 px up turns by -30 and tilts by +10, one degree per pixel
			// with the signs reversed.
			Raise(form.View, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 130, 90, 0));
			Assert.Equal(-30, form.View.Turn);
			Assert.Equal(10, form.View.Tilt);
		}

		[Fact]
		public void PerspectiveItemSwitchesProjection()
		{
			var perspective = Menu(form.View.ContextMenuStrip, Strings.Perspective);
			perspective.PerformClick();
			Assert.Equal(ProjectionTypes.Isometric, form.View.Projection);
			perspective.PerformClick();
			Assert.Equal(ProjectionTypes.Perspective, form.View.Projection);
		}

		[Fact]
		public void SaveSkinWritesSameBytesOnceSkinShown()
		{
			var save = Menu(form.View.ContextMenuStrip, Strings.SaveSkinAs);
			// The Save entry is enabled or disabled only when the menu opens, so Opening is raised
			// before each check.
			Raise(form.View.ContextMenuStrip, "OnOpening", new CancelEventArgs());
			Assert.False(save.Enabled);
			form.LoadFile(skinPath);
			Raise(form.View.ContextMenuStrip, "OnOpening", new CancelEventArgs());
			Assert.True(save.Enabled);
			form.SaveSkin(savedPath);
			// The skin is saved byte for byte as it was loaded.
			Assert.Equal(File.ReadAllBytes(skinPath), File.ReadAllBytes(savedPath));
		}

		[Fact]
		public void ToolbarDocksAndCloses()
		{
			ToolStrip bar = Item(form, Strings.Play).Owner;
			Menu(bar.ContextMenuStrip, Strings.Left).PerformClick();
			// Docking moves the bar's parent, not the bar itself.
			Assert.Equal(DockStyle.Left, bar.Parent.Dock);
			Menu(bar.ContextMenuStrip, Strings.Close).PerformClick();
			Assert.False(bar.Visible);
			var shown = Menu(form.View.ContextMenuStrip, Strings.Animation);
			// The Animation entry is unchecked while the bar is hidden, and clicking it shows the
			// bar again.
			Assert.False(shown.Checked);
			shown.PerformClick();
			Assert.True(bar.Visible);
		}

		[Fact]
		public void AboutShowsProgramAndMaker()
		{
			string about = Assert.Single(Dialogs(() => Menu(form.View.ContextMenuStrip, Strings.About).PerformClick()));
			Assert.StartsWith(Strings.AboutTitle + "\n", about);
			Assert.Contains(Strings.Version + " 1.0.0.0", about);
			Assert.Contains(Strings.DevelopedBy + " Games graphics and media", about);
		}

		[Fact]
		public void SlovakCultureGetsSlovakTexts()
		{
			CultureInfo ui = CultureInfo.CurrentUICulture;
			CultureInfo.CurrentUICulture = new CultureInfo("sk-SK");
			// Running the static initializer again makes Strings load its texts for the new UI
			// culture. The text is read before the culture is restored, and the second run puts
			// the default texts back for the other tests.
			typeof(Strings).TypeInitializer.Invoke(null, null);
			string text = Strings.UserSkin;
			CultureInfo.CurrentUICulture = ui;
			typeof(Strings).TypeInitializer.Invoke(null, null);
			Assert.Equal("Koža hráča", text);
		}
	}
}
