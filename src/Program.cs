/*
 * Turns on visual styles, then runs Form1's message loop until that window closes.
 */
using System;
using System.Windows.Forms;

namespace Advanced_Ship_Description_Writer
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
