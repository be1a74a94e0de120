/*
 * Code-behind for the connection screen: it binds the view to a connection-setup model and turns
 * user actions into changes on that model. The check box is bound one-way, so ticking or unticking
 * a module copies the box state into the record by hand. That record is then added to or removed
 * from the model's selected list. A click on Connect moves the model out of mode selection so the
 * module list becomes usable.
 */
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System;
using PhoenixCommonModule;
using Agilent.M9252A.CommunicationMgr;


namespace PhoenixExerciserAnalyserSetup.ConnectionSetup
{
    /// <summary>
    /// Interaction logic for PhoenixConnectionSetupUI.xaml
    /// </summary>
    public partial class PhoenixConnectionSetupUI : System.Windows.Controls.UserControl
    {
        public PhoenixConnectionSetupUI()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Update the display.
        /// </summary>
        /// <param name="p_objPhoenixConnectionSetupModel">
        /// The model.</param>
        public void UpdateDisplay(PhoenixConnectionSetupModel
            p_objPhoenixConnectionSetupModel)
        {
            // Every binding in the view reads from this model, and the handlers below recover it
            // by casting DataContext back.
            this.DataContext = p_objPhoenixConnectionSetupModel;
        }

        private void Complete_Checked(object sender, RoutedEventArgs e)
        {
            // The check box's own DataContext is its row's module record. If either cast fails,
            // nothing changes.
            PhoenixExerciserModuleInformation moduleInfo = ((System.Windows.Controls.CheckBox)sender).DataContext as PhoenixExerciserModuleInformation;
            PhoenixConnectionSetupModel objPhoenixConnectionSetupModel = DataContext as PhoenixConnectionSetupModel;
            if (moduleInfo == null || objPhoenixConnectionSetupModel == null)
                return;
            int nIndex=objPhoenixConnectionSetupModel.LstAvailableModules.IndexOf(moduleInfo);
            // IsSelected is written here because the binding is one-way. Without this line the
            // record would not follow the box.
            moduleInfo.IsSelected = ((System.Windows.Controls.CheckBox)sender).IsChecked.Value;
            if (moduleInfo.IsSelected==true)
            {
                if (!objPhoenixConnectionSetupModel.LstSelectedModules.Contains(moduleInfo))
                    objPhoenixConnectionSetupModel.LstSelectedModules.Add(moduleInfo);
            }
            else
                objPhoenixConnectionSetupModel.LstSelectedModules.Remove(moduleInfo);

        }

        private void Complete_Unchecked(object sender, RoutedEventArgs e)
        {
            
            // Same steps as Complete_Checked, with the branch chosen by IsChecked. Here the record
            // is removed from the selected list, and Remove does nothing if the record was absent.
            PhoenixExerciserModuleInformation moduleInfo = ((System.Windows.Controls.CheckBox)sender).DataContext as PhoenixExerciserModuleInformation;
            PhoenixConnectionSetupModel objPhoenixConnectionSetupModel = DataContext as PhoenixConnectionSetupModel;
            if (moduleInfo == null || objPhoenixConnectionSetupModel == null)
                return;
            int nIndex = objPhoenixConnectionSetupModel.LstAvailableModules.IndexOf(moduleInfo);
            moduleInfo.IsSelected = ((System.Windows.Controls.CheckBox)sender).IsChecked.Value;
            if (moduleInfo.IsSelected == true)
                objPhoenixConnectionSetupModel.LstSelectedModules.Add(moduleInfo);
            else
                objPhoenixConnectionSetupModel.LstSelectedModules.Remove(moduleInfo);
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            PhoenixConnectionSetupModel objPhoenixConnectionSetupModel = DataContext as PhoenixConnectionSetupModel;
            // This disables the mode combo box and button and enables the module list. The model
            // sets it back to true if the query finds no modules.
            objPhoenixConnectionSetupModel.IsModeEnable = false;
        }
    }
}
