using System;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MinecraftSkinViewer.Properties;

namespace MinecraftSkinViewer
{
	static class Program
	{
		private static readonly PrivateFontCollection fonts = new PrivateFontCollection();

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.Run(new MainForm());
		}

		/// <summary>
		/// MinecraftFont from the resources, in the given size. Its bytes stay allocated, since the
		/// font collection reads them for as long as it lives.
		/// </summary>
		internal static Font MinecraftFont(float size)
		{
			if (fonts.Families.Length == 0)
			{
				byte[] data = Resources.MinecraftFont;
				IntPtr memory = Marshal.AllocCoTaskMem(data.Length);
				Marshal.Copy(data, 0, memory, data.Length);
				fonts.AddMemoryFont(memory, data.Length);
			}
			// Mono's libgdiplus draws every private font as empty boxes, so there the family is
			// asked for by name, which falls back to a system font.
			return Type.GetType("Mono.Runtime") == null ? new Font(fonts.Families[0], size) : new Font(fonts.Families[0].Name, size);
		}
	}
}
