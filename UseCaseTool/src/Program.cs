/*
 * Starts the application: enables visual styles and GDI text rendering, which must happen before
 * any window exists, then runs a UseCaseTool form until it closes.
 */
using System;
using System.Windows.Forms;

using UseCaseTool.Forms;
using Editor.Project;

namespace UseCaseTool
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UseCaseTool());
        }
    }
}
