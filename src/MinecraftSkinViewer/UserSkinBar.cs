/*
 * A toolbar with a name box and a Show skin button, either of which starts ShowSkin. ShowSkin
 * looks the player up and downloads the skin on a worker task, then raises SkinLoaded or shows the
 * error back on the UI thread.
 */
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Minecraft;

namespace MinecraftSkinViewer
{
	/// <summary>
	/// The User skin toolbar: fetches a player's skin in the background and raises SkinLoaded
	/// with its bytes and the player's name.
	/// </summary>
	public class UserSkinBar : ToolStrip
	{
		private readonly ToolStripTextBox nameBox = new ToolStripTextBox { TextBox = { MinimumSize = new Size(150, 0) } };

		public event EventHandler<UserDataEventArgs> SkinLoaded;

		public UserSkinBar()
		{
			Text = Strings.UserSkin;
			nameBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) ShowSkin(); };
			Items.Add(new ToolStripLabel(Strings.Username));
			Items.Add(nameBox);
			Items.Add(new ToolStripButton(Strings.ShowSkin, null, (s, e) => ShowSkin()));
		}

		private void ShowSkin()
		{
			// The name is read here on the UI thread, before the task starts; a blank name does
			// nothing.
			string name = nameBox.Text.Trim();
			if (name.Length == 0)
				return;
			Task.Run(() =>
			{
				try
				{
					User user = Client.GetUser(name);
					byte[] data = Client.GetSkin(user);
					// BeginInvoke runs the handler on the thread that owns the toolbar.
					BeginInvoke(new Action(() => SkinLoaded?.Invoke(this, new UserDataEventArgs(data, user.Name))));
				}
				catch (Exception ex)
				{
					BeginInvoke(new Action(() => MessageBox.Show(FindForm(), ex.Message, Strings.UserSkin, MessageBoxButtons.OK, MessageBoxIcon.Error)));
				}
			});
		}
	}
}
