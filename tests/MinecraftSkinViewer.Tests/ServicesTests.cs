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
        static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
        readonly Process stub;
        readonly MainForm form = new MainForm();

        public ServicesTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            stub = Process.Start(new ProcessStartInfo("python3", "stubs/game_services.py " + port + " stubs/skins") { WorkingDirectory = Root, UseShellExecute = false });
            Client.ApiUrl = Client.SessionServerUrl = "http://127.0.0.1:" + port;
            for (var end = DateTime.Now.AddSeconds(10); ; ViewerTests.Wait(100))
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException) when (DateTime.Now < end)
                {
                }
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            stub.Kill();
        }

        ToolStripTextBox NameBox()
        {
            return (ToolStripTextBox)ViewerTests.Item(form, i => i is ToolStripTextBox && i.Owner is UserSkinBar);
        }

        [Fact]
        public void NameInAnyCaseShowsPlayersSkin()
        {
            NameBox().Text = "bUILDER";
            ViewerTests.Raise(NameBox().TextBox, "OnKeyDown", new KeyEventArgs(Keys.Enter));
            for (var end = DateTime.Now.AddSeconds(10); form.SkinData == null && DateTime.Now < end; )
                ViewerTests.Wait(50);
            Assert.Equal(File.ReadAllBytes(Path.Combine(Root, "stubs/skins/Builder.png")), form.SkinData);
            Assert.Equal("Builder", form.Username);
            Assert.NotNull(form.View.Skin);
        }

        [Fact]
        public void ClientReadsProfileAndSkinDate()
        {
            User user = Client.GetUser("miner");
            Assert.Equal("Miner", user.Name);
            Assert.True(user.IsMojangAccount);
            Assert.False(user.IsDemo);
            DateTime written = File.GetLastWriteTimeUtc(Path.Combine(Root, "stubs/skins/Miner.png"));
            Assert.InRange((written - user.LastUpdateDate).TotalMilliseconds, 0, 1);
        }

        [Fact]
        public void UnknownNameGivesServiceErrorAndEmptyNameNothing()
        {
            Assert.Equal("Couldn't find any profile with name or id nobody", Assert.Throws<Exception>(() => Client.GetUser("nobody")).Message);
            var show = ViewerTests.Item(form, Strings.ShowSkin);
            int messages = 0;
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms)
                    if (open != form)
                    {
                        messages++;
                        open.Close();
                        break;
                    }
            };
            timer.Start();
            show.PerformClick();
            ViewerTests.Wait(1000);
            Assert.Equal(0, messages);
            NameBox().Text = "nobody";
            show.PerformClick();
            ViewerTests.Wait(2000);
            timer.Stop();
            Assert.Equal(1, messages);
            Assert.Null(form.SkinData);
        }

        [Fact]
        public void JsonReaderFillsNestedClasses()
        {
            var user = JsonReader.Read<Minecraft.Data.User>(@"{ ""ID"": ""1a"", ""name"": ""Jo\""e\\\u00e9\n"", ""legacy"": true,
                ""extra"": { ""a"": [1, { ""b"": null }] }, ""properties"": [ { ""name"": ""textures"", ""value"": ""eA=="", ""signature"": null } ] }");
            Assert.Equal("1a", user.id);
            Assert.Equal("Jo\"e\\\u00e9\n", user.name);
            Assert.True(user.legacy);
            Assert.Equal("eA==", Assert.Single(user.properties).value);
            Assert.Equal(1700000000123L, JsonReader.Read<Minecraft.Data.PropertyValue>(@"{""timestamp"":1700000000123}").timestamp);
            Assert.Throws<FormatException>(() => JsonReader.Read<Minecraft.Data.Response>(@"{""error"": ""x"""));
        }
    }
}
