/*
 * Shows a window where the user picks one of four emulators and sees the ROM files in its folder
 * under roms. Double-clicking a ROM starts the external emulator, and right-clicking opens a
 * per-ROM menu for its config file and save slot. contextMenu must run before any of the static
 * handlers: it stores the chosen ROM, folder, emulator index and emulator name in static fields,
 * and those handlers read them to build paths of the form cfgs\<EmuName>Roms\<rom>.cfg. A copy
 * whose name has a leading underscore is the disabled version of a ROM's config. The four window
 * helpers open modal dialogs, receiving either the chosen ROM or an empty name from the main menu.
 */
using readWriteCfg;
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace winChip
{
    public class menu : Form
    {
        public static byte configType = 0;
        public static string EmuName = "";
        private static string PathRom = "";
        private static string rom = "";
        private static byte emu = 0;
        private ComboBox emuList = new ComboBox();
        private ListBox romList = new ListBox();
        /// <summary>
        /// Kept as a field so that emuChoice can enable or disable the Audio entry when the
        /// emulator changes.
        /// </summary>
        private MenuItem audio;
        private byte emuId { get { return (byte)emuList.SelectedIndex; } }
        /// <summary>
        /// Relative to the working directory; index 1 gives roms\Chip8HiRes.
        /// </summary>
        private string romFolder { get { return Path.Combine("roms", emuNameLoad(emuId)); } }

        //*************** fenetre principale : choix de l'emulateur et liste de ses roms
        public menu()
        {
            Text = "winChip";
            // The main menu passes an empty ROM name, so these dialogs open for the emulator as a
            // whole rather than for one ROM.
            audio = new MenuItem("Audio", (s, ev) => _configSound("", emuId));
            Menu = new MainMenu(new MenuItem[] { new MenuItem("Configuration", new MenuItem[] {
                new MenuItem("Configuration", (s, ev) => _windowConfig("", emuId)),
                new MenuItem("Graphique", (s, ev) => _configGraphic("", emuId)),
                audio,
                new MenuItem("Commande", (s, ev) => _controlPad("", emuId)) }) });
            emuList.DropDownStyle = ComboBoxStyle.DropDownList;
            emuList.Dock = DockStyle.Top;
            romList.Dock = DockStyle.Fill;
            for (byte i = 0; i < 4; i++) emuList.Items.Add(emuNameLoad(i));
            // The handler is attached before SelectedIndex is set below, so that assignment fires
            // emuChoice and fills the list at startup.
            emuList.SelectedIndexChanged += new EventHandler(emuChoice);
            romList.MouseUp += new MouseEventHandler(romClic);
            romList.DoubleClick += new EventHandler(romDoubleClic);
            // The Fill list is added before the Top combo box, so the combo box is docked first
            // and the list takes only the space below it.
            Controls.Add(romList);
            Controls.Add(emuList);
            emuList.SelectedIndex = 0;
        }

        //*** liste les roms de l'emulateur choisi
        void emuChoice(object sender, EventArgs e)
        {
            romList.Items.Clear();
            if (Directory.Exists(romFolder))
                foreach (string file in Directory.GetFiles(romFolder))
                    romList.Items.Add(Path.GetFileName(file));
            // Audio is turned off for index 3, MegaChip8.
            audio.Enabled = emuId != 3;
        }

        //*** clic droit : menu contextuel de la rom
        void romClic(object sender, MouseEventArgs e)
        {
            int index = romList.IndexFromPoint(e.Location);
            // IndexFromPoint gives a negative value when the click is below the last item, so such
            // clicks open no menu.
            if (e.Button != MouseButtons.Right || index < 0) return;
            // Selecting the item under the cursor shows which ROM the context menu will act on.
            romList.SelectedIndex = index;
            new ContextMenu(contextMenu(romFolder, romList.Items[index].ToString(), emuId)).Show(romList, e.Location);
        }

        //*** double clic : lance la rom
        void romDoubleClic(object sender, EventArgs e)
        {
            if (romList.SelectedItem != null)
                exeRom(Path.GetFullPath(Path.Combine(romFolder, romList.SelectedItem.ToString())), emuId);
        }

        //*************** Retourne le nom d'un emuateur en string
        public static string emuNameLoad(byte emu)
        {
            string emuName = "";
            //*** choix de l'emulateur ch8 ou sc8
            switch (emu)
            {
                case 0: { emuName = "Chip8"; break; }
                case 1: { emuName = "Chip8HiRes"; break; }
                case 2: { emuName = "SuperChip8"; break; }
                case 3: { emuName = "MegaChip8"; break; }
            }

            // Any value above 3 falls through the switch and returns an empty string.
            return emuName;
        }
        //*** ouvre la fenetre de configuration
        static void windowConfig(object sender, EventArgs e)
        {
            // Uses the ROM and emulator stored by contextMenu.
            _windowConfig(rom, emu);
        }
        public static void _windowConfig(string r,byte e)
        {
            config wConfig = new config(r, e);
            wConfig.ShowDialog();
        }

       
        //*** ouvre la fenetre de configuration Graphique
        static void configGraphic(object sender, EventArgs e)
        {
            _configGraphic(rom, emu);
        }
        public static void _configGraphic(string r,byte e)
        {
            display display = new display(r,e);
            display.ShowDialog();
        }

        //***ecran de configuration hardwareSound***
        static void configSound(object sender, EventArgs e)
        {
            _configSound(rom, emu);
        }
        public static void _configSound(string r,byte e)
        {
            sound wsound = new sound(r,e);
            wsound.ShowDialog();
        }

        //***ecran controlPad***
        static void controlPad(object sender, EventArgs e)
        {
            _controlPad(rom, emu);
        }
        public static void _controlPad(string r,byte e)
        {
            controlPad wControlPad = new controlPad(r,e);
            wControlPad.ShowDialog();
        }

        //***config default***
        static void configDefault(object sender, EventArgs e)
        {
            //***supprime le fichier
            File.Delete("cfgs\\" + EmuName + "Roms\\" + rom + ".cfg");
            //***copy le fichier default
             string source = @"cfgs\Default\" + EmuName + ".cfg";
             // File.Copy does not overwrite an existing file, so the earlier delete is needed for
             // the copy to succeed.
             File.Copy(source, "cfgs\\" + EmuName + "Roms\\" + rom + ".cfg");
        }

        //***enabled le fichier cfg
        static void enableConfig(object sender, EventArgs e)
        {
            // A leading underscore marks a disabled config; enabling restores that copy if it
            // exists and otherwise starts from the emulator's default file.
            if (File.Exists("cfgs\\" + EmuName + "Roms\\_" + rom + ".cfg"))
            {
                string source = @"cfgs\" + EmuName + @"Roms\_" + rom + ".cfg";
                // Copying then deleting works like a rename; the copy throws if an enabled file
                // with the plain name is already there.
                File.Copy(source, "cfgs\\" + EmuName + "Roms\\" + rom + ".cfg");
                File.Delete("cfgs\\" + EmuName + "Roms\\_" + rom + ".cfg");
            }
            else
            {
                string source = @"cfgs\Default\" + EmuName + ".cfg";
                File.Copy(source, "cfgs\\" + EmuName + "Roms\\" + rom + ".cfg");
            }
        }

        //***desable le fichier cfg
        static void desableConfig(object sender, EventArgs e)
        {
            // The reverse of enableConfig: the active config is moved to its underscore name.
            string source = @"cfgs\" + EmuName + @"Roms\" + rom + ".cfg";
            File.Copy(source, "cfgs\\" + EmuName + "Roms\\_" + rom + ".cfg");
            File.Delete("cfgs\\" + EmuName + "Roms\\" + rom + ".cfg");
        }

        //***lecture hexadecimal
        static void readHex(object sender, EventArgs e)
        {
            // An empty path makes exeRom start the hex reader on PathRom and rom instead of the
            // emulator.
            exeRom("", emu);
        }

        //***save slot
        static void slotSave(object sender, EventArgs e)
        {
            MenuItem send = sender as MenuItem;
            // The item text is "1" to "10", so it parses straight to the slot number.
            byte num = byte.Parse(send.Text);
            // When the ROM has no config at all, a default copy is created under the disabled name
            // so the slot can be stored without turning the config on.
            if (!File.Exists("cfgs\\"+EmuName+"Roms\\"+rom+".cfg") && !File.Exists("cfgs\\" + EmuName + "Roms\\_" + rom + ".cfg"))
            {
                string source = @"cfgs\Default\" + EmuName + ".cfg";
                File.Copy(source, "cfgs\\" + EmuName + "Roms\\" + "_" + rom + ".cfg");
                files.cfgEmu = cfg.read("cfgs\\" + EmuName + "Roms\\" + "_" + rom + ".cfg");
            }
            files.init(rom, emu);
            // Stored as a zero-based index; choosing slot 3 writes 2, the same index contextMenu
            // uses to check the menu item.
            files.cfgEmu["save"] = num - 1;
            files.save();
            files.restore();
        }

        //***execute la roms
        public static void exeRom(string pathRom, byte emuId)
        {
            // A non-empty path runs the emulator; an empty one runs the ROM reader tool.
            string pathExe = (pathRom != "" ) ? @"emulators\(SuperMega)Chip8.exe" : @"tools\readChip8Roms.exe";
            // The path is quoted so spaces survive as one argument. The static rom field is
            // overwritten here, so handlers run afterwards see this quoted path instead of the
            // bare file name.
            if(pathRom!="") rom = "\"" + pathRom + "\"";
            else rom = "\"" + PathRom + "\\" + rom + "\"";
            string emuName = emuNameLoad(emuId);
            try
            {
                ProcessStartInfo proStartinfo = new ProcessStartInfo();
                proStartinfo.FileName = pathExe;
                proStartinfo.Arguments = rom;
                // Example: emulator 2 and roms\SuperChip8\pong.ch8 give the full path in quotes,
                // then a space, then SuperChip8.
                proStartinfo.Arguments += " " + emuName;            
                Process.Start(proStartinfo);
            }
            catch (Exception) { }
        }
        //*** menu contextuel

        public static MenuItem[] contextMenu(string pathRom, string item, byte emuId)
        {
            // Setting these statics is what links the menu items to this ROM, because their
            // handlers are static and take no ROM argument.
            configType = 0;
            emu = emuId;
            files.init(item, emu);
            PathRom = pathRom;
            rom = item;
            EmuName = emuNameLoad(emuId);
            
            MenuItem[] menuitem = { new MenuItem("Configuration individuelle"), new MenuItem("Sauvegardes"), new MenuItem("Lecture hexadecimal")};
            MenuItem[] menuitemConfig = { new MenuItem("Par défaut"), new MenuItem("Activer"), new MenuItem("Desactiver"), new MenuItem("-"), new MenuItem("Configuration"), new MenuItem("Graphique"), new MenuItem("Audio"), new MenuItem("Commande") };
            MenuItem[] menuitemSave = { new MenuItem("1"), new MenuItem("2"), new MenuItem("3"), new MenuItem("4"), new MenuItem("5"), new MenuItem("6"), new MenuItem("7"), new MenuItem("8"), new MenuItem("9"), new MenuItem("10") };

            // With configType 0 or 2, only Activer is left usable among the config items. With 1,
            // Activer is turned off, and so is Audio for MegaChip8.
            switch(configType){
                case 0://config generale
                case 2:
                    menuitemConfig[0].Enabled = false;
                    menuitemConfig[2].Enabled = false;
                    menuitemConfig[4].Enabled = false;
                    menuitemConfig[5].Enabled = false;
                    menuitemConfig[6].Enabled = false;
                    menuitemConfig[7].Enabled = false;
                break;
                case 1://config specifique
                    menuitemConfig[1].Enabled = false;
                    if(emuId == 3)menuitemConfig[6].Enabled = false;
                break;    
            }

            //***ajout item
            menuitem[0].MenuItems.AddRange(menuitemConfig);
            menuitem[1].MenuItems.AddRange(menuitemSave);

            //***fonction clic item
            menuitem[2].Click += new EventHandler(readHex);
            menuitemConfig[0].Click += new EventHandler(configDefault);
            menuitemConfig[1].Click += new EventHandler(enableConfig);
            menuitemConfig[2].Click += new EventHandler(desableConfig);
            menuitemConfig[4].Click += new EventHandler(windowConfig);
            menuitemConfig[5].Click += new EventHandler(configGraphic);
            menuitemConfig[6].Click += new EventHandler(configSound);
            menuitemConfig[7].Click += new EventHandler(controlPad);

            // Every slot item shares one handler, which tells them apart by their text.
            for (byte i = 0; i < menuitemSave.Length; i++)
                menuitemSave[i].Click += new EventHandler(slotSave);

            //***affiche le slot selectionné
            if (File.Exists("cfgs\\" + EmuName + "Roms\\_" + item + ".cfg"))
            {
                files.cfgEmu = cfg.read("cfgs\\" + EmuName + "Roms\\_" + item + ".cfg");
                menuitemSave[int.Parse(files.cfgEmu["save"].ToString())].Checked = true;
            }
            else
            {
                // For an enabled config, this uses whatever files.cfgEmu holds after the
                // files.init call above. Without any config, slot 1 is checked.
                if (File.Exists("cfgs\\" + EmuName + "Roms\\" + item+ ".cfg"))
                    menuitemSave[int.Parse(files.cfgEmu["save"].ToString())].Checked = true;
                else
                    menuitemSave[0].Checked = true;
            }
        return menuitem;
        }
    }
}
