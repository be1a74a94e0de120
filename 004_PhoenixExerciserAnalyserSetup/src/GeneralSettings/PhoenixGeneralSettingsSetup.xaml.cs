/*
 * Code-behind for the tabbed general-settings view. Its only logic attaches the parent settings
 * model as DataContext, and the markup then reads the child views, the Apply command,
 * IsApplyEnabled and the Capture tab selection from that model.
 */
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.GeneralSettings
{
    /// <summary>
    /// Interaction logic for PhoenixGeneralSettingsSetupUI.xaml
    /// </summary>
    public partial class PhoenixGeneralSettingsSetupUI : UserControl
    {
        #region Constructor

        /// <summary>
        /// Constructor for this class.
        /// </summary>
        public PhoenixGeneralSettingsSetupUI()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region public methods

        /// <summary>
        /// Method to update the display of this Window.
        /// </summary>
        /// <param name="p_objPhoenixGeneralSettingsSetupModel">Phoenix General Settings Setup Model object.</param>
        public void UpdateDisplay(PhoenixGeneralSettingsSetupModel p_objPhoenixGeneralSettingsSetupModel)
        {
            // The model should have built its child views before this call, so that the tab
            // bindings resolve to them at once.
            DataContext = p_objPhoenixGeneralSettingsSetupModel;
        }

        #endregion public methods
    }
}
