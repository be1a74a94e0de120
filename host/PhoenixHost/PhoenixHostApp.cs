using System;
using System.Windows;
using PhoenixExerciserAnalyserSetup;

namespace PhoenixHost
{
    /// <summary>
    /// Creates the module setup and shows its control in the main window, which the plug-in's dialogs take as owner.
    /// </summary>
    public static class PhoenixHostApp
    {
        [STAThread]
        public static int Main()
        {
            Application objApp = new Application();
            Window objMainWindow = new Window
            {
                Title = "Phoenix Exerciser / Analyser Setup",
                Width = 1100,
                Height = 800,
                Content = new PhoenixModuleSetup().GetRepresentationGui()
            };
            objApp.MainWindow = objMainWindow;
            return objApp.Run(objMainWindow);
        }
    }
}
