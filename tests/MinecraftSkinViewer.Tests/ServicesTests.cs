/*
 * Runs the viewer's online lookups against a local server that a python3 script serves on a free
 * port, with one process per test. The constructor picks the port, starts the process, points both
 * Client URLs at it and waits until it accepts connections before it shows the form. Dispose
 * closes the form and kills the process. ShowSkin drives the user-skin toolbar the way a user
 * would, then polls for the downloaded skin.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Json;
using Minecraft;
using Xunit;

namespace MinecraftSkinViewer.Tests
{
	/// <summary>
	/// Runs against the stand-in in stubs/, started on a free port for each test.
	/// </summary>
	public class ServicesTests : IDisposable
	{
		/// <summary>
		/// Five directories up from the build output folder, so the relative stubs/ paths given to
		/// the process resolve from there.
		/// </summary>
		static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
		readonly Process stub;
		readonly MainForm form = new MainForm();

		public ServicesTests()
		{
			// Port 0 lets the system choose a free port; the listener is stopped again so the
			// python process can bind that port itself.
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			stub = Process.Start(new ProcessStartInfo("python3", "stubs/game_services.py " + port + " stubs/skins") { WorkingDirectory = Root, UseShellExecute = false });
			Client.ApiUrl = Client.SessionServerUrl = "http://127.0.0.1:" + port;
			// Up to 100 tries 100 ms apart, about ten seconds, with messages pumped between them;
			// after the last try the constructor carries on.
			for (int tries = 0; tries < 100; tries++)
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					break;
				}
				catch (SocketException)
				{
					ViewerTests.Wait(100);
				}
			ViewerTests.Show(form);
		}

		public void Dispose()
		{
			form.Close();
			stub.Kill();
		}

		void ShowSkin(string name, int milliseconds)
		{
			((ToolStripTextBox)ViewerTests.Item(form, i => i is ToolStripTextBox && i.Owner is UserSkinBar)).Text = name;
			ViewerTests.Item(form, Strings.ShowSkin).PerformClick();
			// Polls until a skin arrives or time runs out; with 0 ms the end has already passed,
			// so the method returns right after the click.
			for (var end = DateTime.Now.AddMilliseconds(milliseconds); form.SkinData == null && DateTime.Now < end; )
				ViewerTests.Wait(50);
		}

		[Fact]
		public void NameInAnyCaseShowsPlayersSkinAndTag()
		{
			ShowSkin("bUILDER", 10000);
			Assert.Equal(File.ReadAllBytes(Path.Combine(Root, "stubs/skins/Builder.png")), form.SkinData);
			// The name was typed as bUILDER, yet the view shows the spelling the service returns.
			Assert.Equal("Builder", form.View.Username);
			Assert.Equal(ViewerTests.Stone, ViewerTests.PixelAt(form.View, 0, 19));
			ViewerTests.Menu(form.View.ContextMenuStrip, Strings.ShowUsername).PerformClick();
			Assert.NotEqual(ViewerTests.Stone, ViewerTests.PixelAt(form.View, 0, 19));
		}

		[Fact]
		public void UnknownNameGivesServiceErrorAndEmptyNameNothing()
		{
			Assert.Equal("Couldn't find any profile with name or id nobody", Assert.Throws<Exception>(() => Client.GetUser("nobody")).Message);
			Assert.Empty(ViewerTests.Dialogs(() => ShowSkin("", 0), 1000));
			// With 0 ms ShowSkin does not wait, so the 3000 ms given to Dialogs is what leaves
			// time for the request to fail and its error window to open.
			Assert.Single(ViewerTests.Dialogs(() => ShowSkin("nobody", 0), 3000));
			Assert.Null(form.SkinData);
		}

		[Fact]
		public void JsonReaderFillsNestedClasses()
		{
			// The key ID still fills field id, the escapes decode, and the unknown extra object
			// with its nested array is skipped.
			var user = JsonReader.Read<Minecraft.Data.User>(@"{ ""ID"": ""1a"", ""name"": ""Jo\""e\\\u00e9\n"", ""legacy"": true,
				""extra"": { ""a"": [1, { ""b"": null }] }, ""properties"": [ { ""name"": ""textures"", ""value"": ""eA=="", ""signature"": null } ] }");
			Assert.Equal("1a", user.id);
			Assert.Equal("Jo\"e\\\u00e9\n", user.name);
			Assert.True(user.legacy);
			Assert.Equal("eA==", Assert.Single(user.properties).value);
			// The timestamp is beyond the int range, so it must be read as a long.
			Assert.Equal(1700000000123L, JsonReader.Read<Minecraft.Data.PropertyValue>(@"{""timestamp"":1700000000123}").timestamp);
			Assert.Throws<FormatException>(() => JsonReader.Read<Minecraft.Data.Response>(@"{""error"": ""x"""));
		}
	}
}
