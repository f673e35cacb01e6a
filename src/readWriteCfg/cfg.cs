using System.Collections;
using System.IO;

namespace readWriteCfg
{
    //*** lecture et ecriture des fichiers cfg : une ligne key=value
    public class cfg
    {
        public static Hashtable read(string path)
        {
            Hashtable cfgFile = new Hashtable();
            foreach (string line in File.ReadAllLines(path))
            {
                int pos = line.IndexOf('=');
                if (pos > 0) cfgFile[line.Substring(0, pos)] = line.Substring(pos + 1);
            }
            return cfgFile;
        }

        public static void save(Hashtable cfgFile, string path)
        {
            using (StreamWriter writer = new StreamWriter(path))
                foreach (DictionaryEntry entry in cfgFile)
                    writer.WriteLine(entry.Key + "=" + entry.Value);
        }
    }
}
