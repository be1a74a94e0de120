/*
 * Hosts the control frame editor as one shared window owned by the application's main window.
 * GetInstance creates it once. Its Closing handler cancels every close and collapses the window
 * instead, so the same window and its bindings are reused for each frame edited, and the model
 * shows it again by setting Visibility. The preview handlers limit the payload and argument text
 * boxes to hex digits without spaces.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixControlFrameEditorSetupUI.xaml
    /// </summary>
    public partial class PhoenixControlFrameEditorSetupUI : Window
    {
        #region Private Members

        private static PhoenixControlFrameEditorSetupUI Instance;
        #endregion

        #region Constructor
        private PhoenixControlFrameEditorSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This methods returns Singleton Object
        /// </summary>
        public static PhoenixControlFrameEditorSetupUI GetInstance()
        {
            if (Instance == null)
            {
                // Owner is set only on creation; it keeps the window above the main window and
                // lets CenterOwner position it.
                Instance = new PhoenixControlFrameEditorSetupUI();
                Instance.Owner = System.Windows.Application.Current.MainWindow;
            }
            return Instance;
        }
        #endregion

        #region Memebers
        /// <summary>
        /// Update Control frame editor UI and packet format
        /// </summary>
        /// <param name="p_objPhoenixCntrlFrameEditorUIModel"></param>
        public void UpdateDisplay(PhoenixControlFrameEditorSetupModel p_objPhoenixCntrlFrameEditorUIModel)
        {
            this.DataContext = p_objPhoenixCntrlFrameEditorUIModel;
        }

        #endregion

        #region Event Handlers
        private void payloadTxtBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            int intPicker = 0;

            // Each typed text must parse as a hex number, so 0-9 and A-F in either case pass, and
            // anything else, such as "G", is marked handled and dropped.
            e.Handled = !int.TryParse(e.Text, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out intPicker);
        }

        private void payloadTxtBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Space is filtered at key level, separately from the text-input check.
            if (e.Key == System.Windows.Input.Key.Space)
                e.Handled = true;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.Visibility = System.Windows.Visibility.Collapsed;
        }
        #endregion
    }
}
