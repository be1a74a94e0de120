/*
 * Panel for the synchronisation restart setup, with no fields of its own; it shows the model that
 * UpdateDisplay last set as its DataContext, which the XAML bindings read from.
 */
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.Sequencer.SubActionsModel
{
    /// <summary>
    /// Interaction logic for PhoenixSyncRestartActionSetupUI.xaml
    /// </summary>
    public partial class PhoenixSyncRestartActionSetupUI : StackPanel
    {
        #region Constructor

        public PhoenixSyncRestartActionSetupUI()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
        #endregion

        #region Public
        /// <summary>
        /// Updates ui display
        /// </summary>
        /// <param name="p_objPhoenixSyncRestartActionSetupModel">Syncronisation Restart Setup Model</param>
        public void UpdateDisplay(PhoenixSyncRestartActionSetupModel p_objPhoenixSyncRestartActionSetupModel)
        {
            // Replacing the DataContext moves the bindings to the new model, and a null model
            // leaves them with no source.
            this.DataContext = p_objPhoenixSyncRestartActionSetupModel;
        }
        #endregion

    }
}
