using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace winChip.Tests
{
    public class menuTests : folder
    {
        const string own = "cfgs\\Chip8Roms\\a.ch8.cfg", off = "cfgs\\Chip8Roms\\_a.ch8.cfg";

        //*** etat des items de Configuration individuelle, et le slot coche
        static string states(MenuItem[] items)
        {
            return string.Concat(items[0].MenuItems.Cast<MenuItem>().Select(item => item.Enabled ? "1" : "0"))
                + " " + items[1].MenuItems.Cast<MenuItem>().Single(item => item.Checked).Text;
        }

        //*** ouvre une fenetre par son item, change son premier champ, clique OK ou Annuler ; rend son titre et ce champ
        static string answer(MenuItem item, string value, bool ok)
        {
            string seen = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                timer.Stop();
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                TextBox field = dialog.Controls.OfType<TextBox>().First();
                seen = dialog.Text + " " + field.Text;
                field.Text = value;
                ((Button)(ok ? dialog.AcceptButton : dialog.CancelButton)).PerformClick();
            };
            timer.Start();
            item.PerformClick();
            return seen;
        }

        static string log(string expected)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!(File.Exists("stubs.log") && File.ReadAllText("stubs.log").Contains(expected)) && watch.ElapsedMilliseconds < 10000)
                Thread.Sleep(50);
            return File.Exists("stubs.log") ? File.ReadAllText("stubs.log") : "";
        }

        [Fact]
        public void windowListsTheRomsOfTheChosenEmulator()
        {
            Directory.CreateDirectory(Path.Combine("roms", "Chip8"));
            File.WriteAllText(Path.Combine("roms", "Chip8", "pong.ch8"), "");
            using (menu window = new menu())
            {
                ListBox roms = window.Controls.OfType<ListBox>().Single();
                Assert.Equal(new[] { "pong.ch8" }, roms.Items.Cast<string>());
                window.Controls.OfType<ComboBox>().Single().SelectedIndex = 3;
                Assert.Empty(roms.Items);
                Assert.False(window.Menu.MenuItems[0].MenuItems[2].Enabled);
            }
        }

        [Fact]
        public void contextMenuFollowsTheRomsConfig()
        {
            Assert.Equal("01010000 1", states(menu.contextMenu("roms", "a.ch8", 0)));
            File.WriteAllText(off, "save=2");
            Assert.Equal("01010000 3", states(menu.contextMenu("roms", "a.ch8", 0)));
            File.WriteAllText("cfgs\\MegaChip8Roms\\a.ch8.cfg", "save=4");
            Assert.Equal("10111101 5", states(menu.contextMenu("roms", "a.ch8", 3)));
            File.WriteAllText("cfgs\\SuperChip8Roms\\a.ch8.cfg", "save=4");
            Assert.Equal("10111111 5", states(menu.contextMenu("roms", "a.ch8", 2)));
        }

        [Fact]
        public void contextMenuItemsChangeTheRomsFiles()
        {
            menu.contextMenu("roms", "a.ch8", 0)[1].MenuItems[2].PerformClick();
            Assert.Equal("2", read(off, "save"));
            menu.contextMenu("roms", "a.ch8", 0)[0].MenuItems[1].PerformClick();
            Assert.False(File.Exists(off));
            Assert.Equal("2", read(own, "save"));
            menu.contextMenu("roms", "a.ch8", 0)[1].MenuItems[4].PerformClick();
            Assert.Equal("4", read(own, "save"));
            menu.contextMenu("roms", "a.ch8", 0)[0].MenuItems[0].PerformClick();
            Assert.Equal(File.ReadAllText("cfgs\\Default\\Chip8.cfg"), File.ReadAllText(own));
            menu.contextMenu("roms", "a.ch8", 0)[0].MenuItems[2].PerformClick();
            Assert.False(File.Exists(own));
            Assert.True(File.Exists(off));
            menu.contextMenu("roms", "b.ch8", 0)[0].MenuItems[1].PerformClick();
            Assert.Equal(File.ReadAllText("cfgs\\Default\\Chip8.cfg"), File.ReadAllText("cfgs\\Chip8Roms\\b.ch8.cfg"));
        }

        [Fact]
        public void romsReachTheEmulatorAndTheHexReader()
        {
            foreach (string stub in new[] { "emulators", "tools" })
            {
                Directory.CreateDirectory(stub);
                foreach (string file in Directory.GetFiles(Path.Combine(bin, "..", "..", "..", "..", "stubs", stub)))
                    File.Copy(file, Path.Combine(stub, Path.GetFileName(file)));
            }
            string folder = Path.Combine("roms", "SuperChip8");
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "pong.ch8"), new byte[] { 0x00, 0xe0, 0x12, 0x00 });
            string path = Path.GetFullPath(Path.Combine(folder, "pong.ch8"));
            menu.exeRom(path, 2);
            Assert.Contains("SuperChip8 " + path + " 4 bytes", log(" bytes"));
            menu.contextMenu(folder, "pong.ch8", 2)[2].PerformClick();
            Assert.Contains("SuperChip8 roms/SuperChip8/pong.ch8\n000000 00 e0 12 00", log("00 e0"));
        }

        [Fact]
        public void okWritesTheDialogIntoTheRomsConfig()
        {
            File.Copy("cfgs\\Default\\Chip8.cfg", own);
            Assert.Equal("Graphique - Chip8 - a.ch8 White", answer(menu.contextMenu("roms", "a.ch8", 0)[0].MenuItems[5], "Green", true));
            Assert.Equal("Green", read(own, "foreground"));
        }

        [Fact]
        public void mainWindowDialogsShowTheGeneralConfigAndAnnulerKeepsIt()
        {
            string before = File.ReadAllText("cfgs\\Chip8.cfg");
            using (menu window = new menu())
            {
                Menu.MenuItemCollection items = window.Menu.MenuItems[0].MenuItems;
                Assert.Equal("Configuration - Chip8 10", answer(items[0], "1", false));
                Assert.Equal("Graphique - Chip8 White", answer(items[1], "1", false));
                Assert.Equal("Audio - Chip8 0", answer(items[2], "1", false));
                Assert.Equal("Commande - Chip8 X", answer(items[3], "1", false));
            }
            Assert.Equal(before, File.ReadAllText("cfgs\\Chip8.cfg"));
        }
    }
}
