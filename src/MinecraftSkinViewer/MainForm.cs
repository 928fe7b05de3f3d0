/*
 * Builds the main window in code around one SkinView placed in a ToolStripContainer, with toolbars
 * in its top and bottom panels and a context menu on the view. Position and background choices
 * exist twice, as toolbar buttons and as menu items, and SetPosition and SetBackground keep the
 * check marks of both in step with the view. A skin can come from the file box, the Browse dialog
 * or the user skin toolbar. All three go through ShowSkin, which changes the view and SkinData
 * only when the bytes make an image.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing3D;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using MinecraftSkinViewer.Properties;

namespace MinecraftSkinViewer
{
	/// <summary>
	/// The main window: the 3D view with its menu, and the toolbars around it.
	/// </summary>
	public class MainForm : Form
	{
		private readonly ToolStripContainer container = new ToolStripContainer { Dock = DockStyle.Fill };
		private readonly ToolStripTextBox fileBox = new ToolStripTextBox { TextBox = { MinimumSize = new Size(250, 0) } };
		private readonly ToolStripButton playButton = new ToolStripButton(Strings.Play, Resources.AnimationPlayIcon);
		/// <summary>
		/// Speed runs from 1 to 10. The start value 3 equals SkinView's own starting Speed, since
		/// ValueChanged is not raised until the value changes.
		/// </summary>
		private readonly TrackBar speedBar = new TrackBar { Minimum = 1, Maximum = 10, Value = 3, TickStyle = TickStyle.None, AutoSize = false, Height = 24 };
		private readonly ToolStrip positionBar = new ToolStrip { Text = Strings.Positions }, backgroundBar = new ToolStrip { Text = Strings.Backgrounds };
		private readonly ToolStripMenuItem positionMenu = new ToolStripMenuItem(Strings.Position), backgroundMenu = new ToolStripMenuItem(Strings.Background);
		private readonly ToolStripMenuItem toolbarsMenu = new ToolStripMenuItem(Strings.Toolbars);

		public MainForm()
		{
			Text = Application.ProductName;
			Size = new Size(900, 700);
			// The view must exist before the handlers and choices below refer to it.
			View = new SkinView { Dock = DockStyle.Fill, Font = Program.MinecraftFont(14) };
			container.ContentPanel.Controls.Add(View);
			Controls.Add(container);

			// The i-th icon and text pair becomes the item for enum value i, so the pairs follow
			// the order of the enum's values.
			object[] positions = { Resources.DefaultPositionIcon, Strings.Default, Resources.OutstretchedPositionIcon, Strings.Outstretched, Resources.WalkingPositionIcon, Strings.Walking,
				Resources.RunningPositionIcon, Strings.Running, Resources.SittingPositionIcon, Strings.Sitting, Resources.ZombiePositionIcon, Strings.Zombie };
			object[] backgrounds = { Resources.LightStoneIcon, Strings.LightStone, Resources.DarkStoneIcon, Strings.DarkStone, Resources.DaySkyIcon, Strings.Day,
				Resources.NightSkyIcon, Strings.Night, Resources.SunsetIcon, Strings.Sunset, Resources.TransparentIcon, Strings.Transparent };
			// Bar and menu get separate items, since one ToolStripItem belongs to one strip at a
			// time.
			positionBar.Items.AddRange(Choices<ToolStripButton, Positions>(SetPosition, positions));
			positionMenu.DropDownItems.AddRange(Choices<ToolStripMenuItem, Positions>(SetPosition, positions));
			backgroundBar.Items.AddRange(Choices<ToolStripButton, Backgrounds>(SetBackground, backgrounds));
			backgroundMenu.DropDownItems.AddRange(Choices<ToolStripMenuItem, Backgrounds>(SetBackground, backgrounds));

			var perspective = new ToolStripMenuItem(Strings.Perspective) { Checked = true, CheckOnClick = true };
			perspective.CheckedChanged += (s, e) => View.Projection = perspective.Checked ? ProjectionTypes.Perspective : ProjectionTypes.Isometric;
			var showUsername = new ToolStripMenuItem(Strings.ShowUsername) { CheckOnClick = true };
			showUsername.CheckedChanged += (s, e) =>
			{
				View.ShowUsername = showUsername.Checked;
				// ShowUsername is a plain property that does not repaint, so the view is
				// invalidated here.
				View.Invalidate();
			};
			var saveSkin = new ToolStripMenuItem(Strings.SaveSkinAs, null, (s, e) => Ask(new SaveFileDialog(), SaveSkin));
			View.ContextMenuStrip = new ContextMenuStrip();
			View.ContextMenuStrip.Items.AddRange(new ToolStripItem[] { positionMenu, backgroundMenu, perspective, new ToolStripMenuItem(Strings.SaveImageAs, null, (s, e) => Ask(new SaveFileDialog(), SaveImage)),
				saveSkin, toolbarsMenu, showUsername, new ToolStripMenuItem(Strings.About, null, (s, e) => new AboutForm().ShowDialog(this)) });
			// Save skin is offered only once a skin has loaded, since SaveSkin writes SkinData.
			View.ContextMenuStrip.Opening += (s, e) => saveSkin.Enabled = SkinData != null;

			fileBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) LoadFile(fileBox.Text); };
			var userBar = new UserSkinBar();
			// The bytes are already downloaded, so the reader just returns them; the username is
			// kept for the name tag.
			userBar.SkinLoaded += (s, e) => ShowSkin(() => e.Data, e.Username);
			speedBar.ValueChanged += (s, e) => View.Speed = speedBar.Value;
			playButton.Click += (s, e) =>
			{
				View.Animated = !View.Animated;
				playButton.Image = View.Animated ? Resources.AnimationStopIcon : Resources.AnimationPlayIcon;
			};
			AddToolbar(container.TopToolStripPanel, new ToolStrip { Text = Strings.SkinFile }, new ToolStripLabel(Strings.File), fileBox, new ToolStripButton(Strings.Browse, null, (s, e) => Ask(new OpenFileDialog(), LoadFile)));
			AddToolbar(container.TopToolStripPanel, userBar);
			AddToolbar(container.BottomToolStripPanel, positionBar);
			AddToolbar(container.BottomToolStripPanel, backgroundBar);
			AddToolbar(container.BottomToolStripPanel, new ToolStrip { Text = Strings.Animation }, new ToolStripLabel(Strings.Speed), new ToolStripControlHost(speedBar), playButton);
			// Choices creates every item unchecked, so these calls set the first check marks as
			// well as the view.
			SetPosition(Positions.Default);
			SetBackground(Backgrounds.LightStone);
		}

		public SkinView View { get; private set; }

		/// <summary>
		/// Bytes of the skin shown, as they were read.
		/// </summary>
		public byte[] SkinData { get; private set; }

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			foreach (ToolStripPanel panel in new[] { container.TopToolStripPanel, container.BottomToolStripPanel })
				Arrange(panel);
		}

		/// <summary>
		/// Mono places the toolbars' windows before their panel lays them out, so they stay in the
		/// panel's corner until each is moved once.
		/// </summary>
		private static void Arrange(Control panel)
		{
			foreach (Control bar in panel.Controls)
			{
				bar.Left++;
				bar.Left--;
			}
		}

		/// <summary>
		/// Adds the toolbar to the panel, its item to the Toolbars menu, and its own Close and Dock menu.
		/// </summary>
		private void AddToolbar(ToolStripPanel panel, ToolStrip bar, params ToolStripItem[] items)
		{
			bar.Items.AddRange(items);
			// The menu item is titled with the toolbar's Text, so each toolbar needs its Text set
			// before it is added.
			var shown = new ToolStripMenuItem(bar.Text) { Checked = true, CheckOnClick = true };
			shown.CheckedChanged += (s, e) => bar.Visible = shown.Checked;
			toolbarsMenu.DropDownItems.Add(shown);
			var dock = new ToolStripMenuItem(Strings.Dock);
			ToolStripPanel[] sides = { container.TopToolStripPanel, container.BottomToolStripPanel, container.LeftToolStripPanel, container.RightToolStripPanel };
			string[] names = { Strings.Top, Strings.Bottom, Strings.Left, Strings.Right };
			for (int i = 0; i < sides.Length; i++)
			{
				// sides[i] is copied so each handler keeps its own panel; capturing i instead
				// would see 4 when clicked.
				ToolStripPanel side = sides[i];
				dock.DropDownItems.Add(names[i], null, (s, e) =>
				{
					// The old parent is taken before Join moves the toolbar, so both panels can be
					// arranged.
					Control from = bar.Parent;
					side.Join(bar);
					Arrange(from);
					Arrange(side);
				});
			}
			bar.ContextMenuStrip = new ContextMenuStrip();
			// Close only unchecks the Toolbars item, whose handler hides the bar, so that menu can
			// show it again.
			bar.ContextMenuStrip.Items.Add(Strings.Close, null, (s, e) => shown.Checked = false);
			bar.ContextMenuStrip.Items.Add(dock);
			panel.Controls.Add(bar);
		}

		/// <summary>
		/// One item per value of TValue, in order, from pairs of icon and text; buttons show only the icon.
		/// </summary>
		private static ToolStripItem[] Choices<TItem, TValue>(Action<TValue> choose, object[] iconsAndTexts) where TItem : ToolStripItem, new()
		{
			var items = new ToolStripItem[iconsAndTexts.Length / 2];
			for (int i = 0; i < items.Length; i++)
			{
				TValue value = (TValue)Enum.ToObject(typeof(TValue), i);
				items[i] = new TItem { Image = (Image)iconsAndTexts[2 * i], Text = (string)iconsAndTexts[2 * i + 1], Tag = value };
				// value is declared inside the loop, so each click handler keeps its own.
				items[i].Click += (s, e) => choose(value);
				if (items[i] is ToolStripButton)
					items[i].DisplayStyle = ToolStripItemDisplayStyle.Image;
			}
			return items;
		}

		private static void Check(ToolStripItemCollection items, object value)
		{
			// Tag holds the enum value boxed by Choices, and Equals compares it with the boxed
			// value passed in; every item that is not a button is taken to be a menu item.
			foreach (ToolStripItem item in items)
				if (item is ToolStripButton)
					((ToolStripButton)item).Checked = item.Tag.Equals(value);
				else
					((ToolStripMenuItem)item).Checked = item.Tag.Equals(value);
		}

		private void SetPosition(Positions position)
		{
			View.Position = position;
			Check(positionBar.Items, position);
			Check(positionMenu.DropDownItems, position);
		}

		private void SetBackground(Backgrounds background)
		{
			View.Background = background;
			Check(backgroundBar.Items, background);
			Check(backgroundMenu.DropDownItems, background);
		}

		private void Ask(FileDialog dialog, Action<string> then)
		{
			using (dialog)
			{
				// Opening and saving both use this PNG filter.
				dialog.Filter = "PNG (*.png)|*.png";
				if (dialog.ShowDialog(this) == DialogResult.OK)
					then(dialog.FileName);
			}
		}

		public void LoadFile(string path)
		{
			// The path is shown in the file box only after it has loaded.
			if (ShowSkin(() => File.ReadAllBytes(path), null))
				fileBox.Text = path;
		}

		/// <summary>
		/// Shows the skin read; one that can't be read as an image gives a message and keeps the
		/// skin shown.
		/// </summary>
		private bool ShowSkin(Func<byte[]> read, string username)
		{
			try
			{
				// Reading sits inside the try, so a missing file is reported the same way as a bad
				// image.
				byte[] data = read();
				// The assignments come after the Bitmap constructor, so when it throws, the shown
				// skin, name and SkinData stay as they were; files pass a null name, which hides
				// the tag.
				View.Skin = new Bitmap(new MemoryStream(data));
				View.Username = username;
				SkinData = data;
				return true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
		}

		public void SaveImage(string path)
		{
			using (Bitmap image = View.GetImage())
				image.Save(path, ImageFormat.Png);
		}

		public void SaveSkin(string path)
		{
			// Writes the bytes as they were loaded, not the view's bitmap re-encoded.
			File.WriteAllBytes(path, SkinData);
		}
	}
}
