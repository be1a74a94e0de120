using System;
using System.Windows;
using System.Windows.Input;
using System.Globalization;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Interaction logic for PhoenixFrameEditorUI.xaml
    /// </summary>
    public partial class PhoenixFrameEditorUI : Window
    {
        #region Singleton class
        static PhoenixFrameEditorUI Instance;
        #endregion

        #region Constructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        private PhoenixFrameEditorUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets instance of Phoenix Frame Editor UI.
        /// </summary>
        /// <returns>Phoenix Frame Editor UI instance.</returns>
        public static PhoenixFrameEditorUI GetInstance()
        {
            if (null == Instance)
            {
                Instance = new PhoenixFrameEditorUI();
                Instance.Owner = System.Windows.Application.Current.MainWindow;
            }
            return Instance;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Updates the Window based on the Phoenix Frame Editor model.
        /// </summary>
        /// <param name="p_objPhoenixFrameEditorUIModel">Frame editor model.</param>
        public void UpdateDisplay(PhoenixFrameEditorUIModel p_objPhoenixFrameEditorUIModel)
        {
            this.DataContext = p_objPhoenixFrameEditorUIModel;
        }
        #endregion

        #region Events Handlers
        /// <summary>
        /// Event is raised for receiving special characters key in Textbox for payload or arguments.
        /// </summary>
        /// <param name="sender">Textbox.</param>
        /// <param name="e">TextCompositionEventArgs used as parameter.</param>
        private void payloadTxtBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            Int32 nTryParseResult;
            e.Handled = !Int32.TryParse(e.Text, NumberStyles.HexNumber, CultureInfo.CurrentCulture, out nTryParseResult);
        }

        /// <summary>
        /// Event is raised when space is pressed in Textbox for payload or arguments.
        /// </summary>
        /// <param name="sender">Textbox.</param>
        /// <param name="e">KeyEventArgs used as parameter.</param>
        private void payloadTxtBox_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                e.Handled = true;
            }
        }
        
        /// <summary>
        /// Event is raised when closing window.
        /// </summary>
        /// <param name="sender">Window.</param>
        /// <param name="e">CancelEventArgs used as parameter.</param>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.Visibility = System.Windows.Visibility.Hidden;
        }
        #endregion
    }
}
