using System.Collections;
using System.IO;
using readWriteCfg;
using Xunit;

namespace winChip.Tests
{
    public class filesTests : folder
    {
        [Fact]
        public void cfgSaveThenReadKeepsEachEntry()
        {
            Hashtable entries = cfg.read("cfgs\\Chip8.cfg");
            Assert.Equal("X", entries["key0"]);
            entries["save"] = (byte)4;
            entries["foreground"] = "a=b";
            cfg.save(entries, "cfgs\\Chip8.cfg");
            Hashtable again = cfg.read("cfgs\\Chip8.cfg");
            Assert.Equal(entries.Count, again.Count);
            Assert.Equal("4", again["save"]);
            Assert.Equal("a=b", again["foreground"]);
        }

        [Fact]
        public void initReadsTheRomsOwnDisabledOrGeneralConfig()
        {
            File.WriteAllText("cfgs\\Chip8Roms\\own.ch8.cfg", "speed=1");
            File.WriteAllText("cfgs\\Chip8Roms\\_off.ch8.cfg", "speed=2");
            File.WriteAllText("cfgs\\SuperChip8.cfg", "speed=3");
            files.init("own.ch8", 0);
            Assert.Equal(1, menu.configType);
            Assert.Equal("1", files.cfgEmu["speed"]);
            files.init("off.ch8", 0);
            Assert.Equal(2, menu.configType);
            Assert.Equal("2", files.cfgEmu["speed"]);
            menu.configType = 0;
            files.init("none.ch8", 0);
            Assert.Equal(0, menu.configType);
            Assert.Equal("10", files.cfgEmu["speed"]);
            files.init("", 2);
            Assert.Equal("SuperChip8", menu.EmuName);
            Assert.Equal("3", files.cfgEmu["speed"]);
        }

        [Fact]
        public void saveWritesAndRestoreRereadsTheConfig()
        {
            files.init("", 1);
            files.cfgEmu["speed"] = "7";
            files.save();
            Assert.Equal("7", read("cfgs\\Chip8HiRes.cfg", "speed"));
            files.cfgEmu["speed"] = "8";
            files.restore();
            Assert.Equal("7", files.cfgEmu["speed"]);
        }

        [Fact]
        public void helpImageLoadsFromTheResources()
        {
            Assert.Equal(16, Properties.Resources.help.Width);
        }
    }
}
