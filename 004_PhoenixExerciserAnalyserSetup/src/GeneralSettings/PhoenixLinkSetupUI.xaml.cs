/*
 * Code-behind for the link-properties panel, whose only logic is to attach a link setup model as
 * the control's DataContext so that the markup's bindings read from it.
 */
using System.Windows;
using System.Windows.Controls;
using PhoenixCommonModule;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    /// <summary>
    /// Interaction logic for PhoenixLinkSetupUI.xaml
    /// </summary>
    public partial class PhoenixLinkSetupUI : UserControl
    {
        #region Constructor

        public PhoenixLinkSetupUI()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Update the display with Link Setup Model.
        /// </summary>
        /// <param name="p_objPhoenixLinkSetupModel">Phoenix Link Setup Model object</param>
        public void UpdateDisplay(PhoenixLinkSetupModel p_objPhoenixLinkSetupModel)
        {
            // Replacing the DataContext rebinds every binding in the panel at once, and passing
            // null clears them.
            DataContext = p_objPhoenixLinkSetupModel;
        }

        #endregion Public Methods
    }
}
