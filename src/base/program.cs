using System;
using System.Windows.Forms;

namespace winChip
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new menu());
        }
    }
}
