namespace SLOBS_Scene_Changer__ALTERIX_
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Точка входа в программу.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Запуск программы с главным окном.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or WinForms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
