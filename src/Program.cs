/*
 * Entry point: runs the main form's message loop until it closes.
 */
using System;
using System.Windows.Forms;

namespace LordaVel
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmMain());
        }
    }
}
