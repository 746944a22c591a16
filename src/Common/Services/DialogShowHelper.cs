using System.Windows;

namespace Common.Services
{
    public static class DialogShowHelper
    {
        /// <summary>
        /// The application's main window, if there is one, becomes the owner, so the dialog stays
        /// in front of it. Returns when the window closes.
        /// </summary>
        public static void ShowWindowAsDialog(Window window)
        {
            Window mainWindow = Application.Current?.MainWindow;
            if (mainWindow != null && mainWindow != window)
                window.Owner = mainWindow;

            window.ShowDialog();
        }
    }
}
