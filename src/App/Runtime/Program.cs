/*
 * Runs the message loop with a new ReaderForm as main window.
 */
using System;
using System.Windows.Forms;

namespace App.Runtime
{
    internal static class Program
    {
        [STAThread]
        private static void Main() => Application.Run(new ReaderForm());
    }
}
