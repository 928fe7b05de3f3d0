/*
 * Builds the fixed About dialog in code from an icon, one label and a Close button. The label's
 * text joins the product name, assembly version, company, an optional translator line and the
 * description.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MinecraftSkinViewer.Properties;

namespace MinecraftSkinViewer
{
	/// <summary>
	/// The About dialog: the program's name and version, who made and translated it, and what it does.
	/// </summary>
	public class AboutForm : Form
	{
		public AboutForm()
		{
			Text = Strings.AboutTitle;
			ClientSize = new Size(420, 230);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			BackgroundImage = Resources.Dirt;
			// Child controls inherit this font and colour unless they set their own, as the button
			// does for its colours.
			Font = Program.MinecraftFont(12);
			ForeColor = Color.White;
			// The translator line is left out when TranslatorName is empty.
			string text = Application.ProductName + " " + Strings.Version + " " + Assembly.GetExecutingAssembly().GetName().Version + "\n"
				+ Strings.DevelopedBy + " " + Application.CompanyName + "\n"
				+ (Strings.TranslatorName == "" ? "" : Strings.TranslatedBy + " " + Strings.TranslatorName + "\n")
				+ "\n" + Strings.Description;
			var close = new Button { Text = Strings.Close, AutoSize = true, DialogResult = DialogResult.OK, Location = new Point(320, 190), ForeColor = Color.Black, BackColor = SystemColors.Control };
			Controls.Add(new PictureBox { Image = Resources.Icon48, Bounds = new Rectangle(12, 12, 48, 48) });
			Controls.Add(new Label { Text = text, Bounds = new Rectangle(72, 12, 336, 170), BackColor = Color.Transparent });
			Controls.Add(close);
			// Enter and Escape both press Close, whose DialogResult ends a modal ShowDialog.
			AcceptButton = CancelButton = close;
		}
	}
}
