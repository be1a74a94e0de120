/*
 * Code-behind for the connection setup panel: UpdateDisplay sets the model as DataContext, and the
 * grid's checkbox handlers route ticks back into it. Each handler finds the ExerciserModule behind
 * the clicked row and copies the checkbox state into IsSelected. It then adds the module to
 * LstSelectedModules or removes it from that list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Phoenix.ConnectionSetup
{
    /// <summary>
    /// Interaction logic for PhoenixConnectionSetupUI.xaml
    /// </summary>
    public partial class PhoenixConnectionSetupUI : UserControl
    {
        public PhoenixConnectionSetupUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Until this sets a PhoenixConnectionSetupModel as DataContext, both checkbox handlers
        /// return without effect.
        /// </summary>
        public void UpdateDisplay(PhoenixConnectionSetupModel p_objPhoenixConnectionSetupModel)
        {
            this.DataContext = p_objPhoenixConnectionSetupModel;
        }

        /// <summary>
        /// The checkbox binding is OneWay, so this handler is what writes a tick into IsSelected.
        /// </summary>
        private void Complete_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox objCheckBox = (CheckBox)sender;
            ExerciserModule objModule = objCheckBox.DataContext as ExerciserModule;
            PhoenixConnectionSetupModel objExcerciseSetupModel = this.DataContext as PhoenixConnectionSetupModel;
            if (objModule == null || objExcerciseSetupModel == null)
                return;
            int i = objExcerciseSetupModel.LstAvailableModules.IndexOf(objModule);
            // A null IsChecked counts as not selected.
            objModule.IsSelected = ((CheckBox)sender).IsChecked == true ? true : false;
            if (objModule.IsSelected)
            {
                if (!objExcerciseSetupModel.LstSelectedModules.Contains(objModule))
                    objExcerciseSetupModel.LstSelectedModules.Add(objModule);
            }
            else
            {
                objExcerciseSetupModel.LstSelectedModules.Remove(objModule);
            }
        }

        /// <summary>
        /// Same body as Complete_Checked; it branches on the current IsChecked, so an untick takes
        /// the Remove branch.
        /// </summary>
        private void Complete_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox objCheckBox = (CheckBox)sender;
            ExerciserModule objModule = objCheckBox.DataContext as ExerciserModule;
            PhoenixConnectionSetupModel objExcerciseSetupModel = this.DataContext as PhoenixConnectionSetupModel;
            if (objModule == null || objExcerciseSetupModel == null)
                return;
            int i = objExcerciseSetupModel.LstAvailableModules.IndexOf(objModule);
            objModule.IsSelected = ((CheckBox)sender).IsChecked == true ? true : false;
            if (objModule.IsSelected)
            {
                objExcerciseSetupModel.LstSelectedModules.Add(objModule);
            }
            else
            {
                // Remove returns false and changes nothing when the module is not in the list.
                objExcerciseSetupModel.LstSelectedModules.Remove(objModule);
            }
        }
    }
    
}
