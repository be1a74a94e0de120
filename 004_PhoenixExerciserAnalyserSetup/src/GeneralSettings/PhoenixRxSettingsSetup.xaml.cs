/*
 * Code-behind for the Rx settings panel. Its only logic attaches an Rx settings model as the
 * control's DataContext, and the bindings declared in its markup then read from that model.
 */
using System.Windows;
using System.Windows.Controls;
using PhoenixCommonModule;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    /// <summary>
    /// Interaction logic for PhoenixRxSettingsSetupUI.xaml
    /// </summary>
    public partial class PhoenixRxSettingsSetupUI : UserControl
    {
        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public PhoenixRxSettingsSetupUI()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Update the display with Rx Settings Setup Model.
        /// </summary>
        /// <param name="p_objPhoenixRxSettingsSetupModel">Phoenix Rx Settings Setup Model object</param>
        public void UpdateDisplay(PhoenixRxSettingsSetupModel p_objPhoenixRxSettingsSetupModel)
        {
            // Setting the DataContext rebinds the whole panel. The view keeps no other reference
            // to the model.
            DataContext = p_objPhoenixRxSettingsSetupModel;
        }

        #endregion Public Methods
    }
}
