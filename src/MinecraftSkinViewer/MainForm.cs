using System;
using System.Drawing;
using System.Drawing.Drawing3D;
using System.IO;
using System.Windows.Forms;
using MinecraftSkinViewer.Properties;

namespace MinecraftSkinViewer
{
    /// <summary>
    /// The main window: the 3D view with the toolbars around it.
    /// </summary>
    public class MainForm : Form
    {
        private readonly ToolStripContainer container = new ToolStripContainer { Dock = DockStyle.Fill };
        private readonly ToolStripTextBox fileBox = new ToolStripTextBox { TextBox = { MinimumSize = new Size(250, 0) } };
        private readonly ToolStripButton playButton = new ToolStripButton(Strings.Play, Resources.AnimationPlayIcon);
        private readonly TrackBar speedBar = new TrackBar { Minimum = 1, Maximum = 10, Value = 3, TickStyle = TickStyle.None, AutoSize = false, Height = 24 };
        private readonly ToolStrip positionBar, backgroundBar;

        public MainForm()
        {
            Text = Application.ProductName;
            Size = new Size(900, 700);
            View = new SkinView { Dock = DockStyle.Fill };
            container.ContentPanel.Controls.Add(View);
            Controls.Add(container);

            fileBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) LoadFile(fileBox.Text); };
            AddToolbar(container.TopToolStripPanel, Strings.SkinFile, new ToolStripLabel(Strings.File), fileBox, new ToolStripButton(Strings.Browse, null, (s, e) => Browse()));
            var userBar = new UserSkinBar();
            userBar.SkinLoaded += (s, e) =>
            {
                try
                {
                    ShowSkin(e.Data, e.Username);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, Strings.UserSkin, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            };
            container.TopToolStripPanel.Controls.Add(userBar);
            positionBar = AddToolbar(container.BottomToolStripPanel, Strings.Positions, Buttons<Positions>(SetPosition, Resources.DefaultPositionIcon, Strings.Default, Resources.OutstretchedPositionIcon, Strings.Outstretched,
                Resources.WalkingPositionIcon, Strings.Walking, Resources.RunningPositionIcon, Strings.Running, Resources.SittingPositionIcon, Strings.Sitting, Resources.ZombiePositionIcon, Strings.Zombie));
            backgroundBar = AddToolbar(container.BottomToolStripPanel, Strings.Backgrounds, Buttons<Backgrounds>(SetBackground, Resources.LightStoneIcon, Strings.LightStone, Resources.DarkStoneIcon, Strings.DarkStone,
                Resources.DaySkyIcon, Strings.Day, Resources.NightSkyIcon, Strings.Night, Resources.SunsetIcon, Strings.Sunset, Resources.TransparentIcon, Strings.Transparent));
            speedBar.ValueChanged += (s, e) => View.Speed = speedBar.Value;
            playButton.Click += (s, e) => SetAnimated(!View.Animated);
            AddToolbar(container.BottomToolStripPanel, Strings.Animation, new ToolStripLabel(Strings.Speed), new ToolStripControlHost(speedBar), playButton);
            SetPosition(Positions.Default);
            SetBackground(Backgrounds.LightStone);
        }

        public SkinView View { get; private set; }

        /// <summary>
        /// Bytes of the skin shown, as they were read.
        /// </summary>
        public byte[] SkinData { get; private set; }

        /// <summary>
        /// Name of the player whose skin is shown; null for a skin from a file.
        /// </summary>
        public string Username { get; private set; }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Mono places the toolbars' windows before their panels lay them out, so all stay in
            // the panels' corners until each is moved once.
            foreach (ToolStripPanel panel in new[] { container.TopToolStripPanel, container.BottomToolStripPanel })
                foreach (Control bar in panel.Controls)
                {
                    bar.Left++;
                    bar.Left--;
                }
        }

        private static ToolStrip AddToolbar(ToolStripPanel panel, string title, params ToolStripItem[] items)
        {
            var bar = new ToolStrip { Text = title };
            bar.Items.AddRange(items);
            panel.Controls.Add(bar);
            return bar;
        }

        /// <summary>
        /// One button per value of T, in order, from pairs of icon and text.
        /// </summary>
        private static ToolStripItem[] Buttons<T>(Action<T> choose, params object[] iconsAndTexts)
        {
            var buttons = new ToolStripItem[iconsAndTexts.Length / 2];
            for (int i = 0; i < buttons.Length; i++)
            {
                T value = (T)Enum.ToObject(typeof(T), i);
                buttons[i] = new ToolStripButton((string)iconsAndTexts[2 * i + 1], (Image)iconsAndTexts[2 * i], (s, e) => choose(value)) { Tag = value, DisplayStyle = ToolStripItemDisplayStyle.Image };
            }
            return buttons;
        }

        private static void Check(ToolStrip bar, object value)
        {
            foreach (ToolStripButton button in bar.Items)
                button.Checked = button.Tag.Equals(value);
        }

        public void SetPosition(Positions position)
        {
            View.Position = position;
            Check(positionBar, position);
        }

        public void SetBackground(Backgrounds background)
        {
            View.Background = background;
            Check(backgroundBar, background);
        }

        public void SetAnimated(bool animated)
        {
            View.Animated = animated;
            playButton.Image = animated ? Resources.AnimationStopIcon : Resources.AnimationPlayIcon;
        }

        private void Browse()
        {
            using (var dialog = new OpenFileDialog { Filter = "PNG (*.png)|*.png" })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LoadFile(dialog.FileName);
        }

        /// <summary>
        /// Shows the skin in the file; a file that can't be read as an image gives a message and
        /// keeps the skin shown.
        /// </summary>
        public void LoadFile(string path)
        {
            try
            {
                ShowSkin(File.ReadAllBytes(path), null);
                fileBox.Text = path;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, Strings.SkinFile, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void ShowSkin(byte[] data, string username)
        {
            View.Skin = new Bitmap(new MemoryStream(data));
            SkinData = data;
            Username = username;
        }
    }
}
