/*
 * Panel for one sequencer action's setup: UpdateDisplay makes the given model the binding source
 * for the XAML and fills the action combo box from the model's Actions list.
 */
using PhoenixModule.Sequencer.Actions;
using System;
using System.Windows;
using System.Windows.Controls;

namespace PhoenixExerciserAnalyserSetup.Sequencer.ActionsSubModels
{
    /// <summary>
    /// Interaction logic for PhoenixSequencerActionSetupUI.xaml
    /// </summary>
    public partial class PhoenixSequencerActionSetupUI : StackPanel
    {
        #region Constructor

        public PhoenixSequencerActionSetupUI()
        {
            // Creates the XAML controls, including sequencerActionCmbBox, which UpdateDisplay
            // uses.
            InitializeComponent();
        }
        #endregion

        #region Public Methodes
        /// <summary>
        /// Updates ui display
        /// </summary>
        /// <param name="p_objPhoenixSequencerActionSetupModel">Sequencer Action Setup Model</param>
        public void UpdateDisplay(PhoenixSequencerActionSetupModel p_objPhoenixSequencerActionSetupModel)
        {
            // Calling again with another model points every XAML binding at that model instead.
            this.DataContext = p_objPhoenixSequencerActionSetupModel;
            sequencerActionCmbBox.ItemsSource = p_objPhoenixSequencerActionSetupModel.Actions;
        }
        #endregion
    }
}
