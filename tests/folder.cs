using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace winChip.Tests
{
    //*** chaque test tourne dans un dossier neuf, les fichiers cfgs poses sous les noms du programme
    public class folder
    {
        protected static string bin = AppDomain.CurrentDomain.BaseDirectory;

        public folder()
        {
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);
            Directory.CreateDirectory("cfgs\\Default");
            File.Copy(Path.Combine(bin, "cfgs", "Doallator.cfg"), "cfgs\\Doallator.cfg");
            for (byte emu = 0; emu < 4; emu++)
            {
                string emuName = menu.emuNameLoad(emu);
                Directory.CreateDirectory("cfgs\\" + emuName + "Roms");
                File.Copy(Path.Combine(bin, "cfgs", emuName + ".cfg"), "cfgs\\" + emuName + ".cfg");
                File.Copy(Path.Combine(bin, "cfgs", "Default", emuName + ".cfg"), "cfgs\\Default\\" + emuName + ".cfg");
            }
        }

        protected static string read(string path, string key)
        {
            return readWriteCfg.cfg.read(path)[key].ToString();
        }
    }
}
