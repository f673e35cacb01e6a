/*
 * Loads a shared config table and one for the chosen emulator, using a per-ROM file instead when
 * one exists. The chosen path is kept so later saves and restores use the same file, so init must
 * run before save or restore.
 */
using System.Collections;

using readWriteCfg;

namespace winChip
{
    class files
    {
        public static Hashtable cfgCur, cfgEmu;
        private static string pathCfgEmu;

        public static void init(string rom, byte emu)
        {
            menu.EmuName = menu.emuNameLoad(emu);
            cfgCur = cfg.read("cfgs\\Doallator.cfg");
            pathCfgEmu = "cfgs\\" + menu.EmuName + ".cfg";
            // An empty rom name skips the per-ROM lookup and keeps the emulator-wide file.
            if (rom != "")
            {
                if (System.IO.File.Exists("cfgs\\" + menu.EmuName + "Roms\\" + rom + ".cfg"))
                {//if specific Rom exist, there is also special config
                    menu.configType = 1;
                    pathCfgEmu = "cfgs\\" + menu.EmuName + "Roms\\" + rom + ".cfg";
                }
                else
                {
                    // The underscore-prefixed name is checked only when the plain per-ROM file is
                    // absent.
                    if (System.IO.File.Exists("cfgs\\" + menu.EmuName + "Roms\\_" + rom + ".cfg"))
                    {//if _ before specific Rom exist, there is also special config
                        menu.configType = 2;
                        pathCfgEmu = "cfgs\\" + menu.EmuName + "Roms\\_" + rom + ".cfg";
                    }
                }
            }
            cfgEmu = cfg.read(pathCfgEmu);
        }

        public static void save()
        {
            cfg.save(cfgEmu, pathCfgEmu);
        }

        public static void restore()
        {
            cfgEmu.Clear();
            // Rereads the file from disk, discarding any unsaved edits to cfgEmu.
            cfgEmu = cfg.read(pathCfgEmu);
        }
    }
}
