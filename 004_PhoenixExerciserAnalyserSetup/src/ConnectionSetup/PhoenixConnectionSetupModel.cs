/*
 * Holds the state behind the connection screen: the chosen online or offline mode, a flag that
 * switches the screen between picking a mode and picking modules, and two observable lists of
 * modules. Running the select-mode command clears both lists, asks the communication manager
 * singleton for the detected instruments and turns each entry into a module record in the
 * available list. The view adds records to and removes them from the selected list as check boxes
 * change, and property-change events keep the bound controls in step. If the query returns no
 * entries, the mode controls are enabled again so the user can retry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;

namespace PhoenixExerciserAnalyserSetup.ConnectionSetup
{
    public class PhoenixConnectionSetupModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Filled only by the view's check-box handlers and emptied on each new query. It holds
        /// references to the same records that are in the available list.
        /// </summary>
        private ObservableCollection<PhoenixExerciserModuleInformation> m_lstSelectedModules = new ObservableCollection<PhoenixExerciserModuleInformation>();
        /// <summary>
        /// Rebuilt from scratch on each run of the select-mode command, with one record for each
        /// instrument key the communication manager reports.
        /// </summary>
        private ObservableCollection<PhoenixExerciserModuleInformation> m_lstAvailableModules = new ObservableCollection<PhoenixExerciserModuleInformation>();
        public PhoenixConnectionSetupModel()
        {
           
        }

        /// <summary>
        /// List of selected Modules.
        /// </summary>
        public ObservableCollection<PhoenixExerciserModuleInformation> LstSelectedModules
        {
            // There is no setter, so the collection instance never changes. Bindings stay
            // attached, and only the change notifications from Clear, Add and Remove reach the
            // view.
            get
            {
                return m_lstSelectedModules;
            }
        }

        /// <summary>
        /// List of available Modules.
        /// </summary>
        public ObservableCollection<PhoenixExerciserModuleInformation> LstAvailableModules
        {
            get
            {
                return m_lstAvailableModules;
            }
        }

        /// <summary>
        /// Connection Types.
        /// </summary>
        public enum eConnectionType
        {
            [EnumDescription("Online Mode")]
            Online,
            [EnumDescription("Offline Mode")]
            Offline
        }
        /// <summary>
        /// Defaults to Online, the first enum member, until the view's mode combo box writes a
        /// value.
        /// </summary>
        private eConnectionType m_eConnectionType;
        public eConnectionType ConnectionType
        {
            get
            {
                return m_eConnectionType;
            }
            set
            {
                m_eConnectionType = value;
                OnPropertyChanged("ConnectionType");
            }
        }

        /// <summary>
        /// Starts true, so the screen opens with the mode controls enabled and the module list
        /// disabled.
        /// </summary>
        private bool m_bIsModeEnable = true;

        public bool IsModeEnable
        {
            get { return m_bIsModeEnable; }
            set
            {
                m_bIsModeEnable = value;
                OnPropertyChanged("IsModeEnable");
                // IsModulesEnable is derived from this field, so its change has to be announced
                // here as well. Otherwise bindings to it would keep the old value.
                OnPropertyChanged("IsModulesEnable");
            }
        }

        public bool IsModulesEnable
        {
            get
            {
                return !IsModeEnable;
            }
        }

        /// <summary>
        /// Created on first use by cmdSelectMode and then reused, so every binding to the command
        /// gets the same instance.
        /// </summary>
        private ICommand m_cmdAddInstruction;

        /// <summary>
        /// Property defining the Select Mode command.
        /// This function would identify all the online instruments
        /// and would populate the list of available modules.
        /// </summary>
        public ICommand cmdSelectMode
        {
            get
            {
                if (m_cmdAddInstruction == null)
                {
                    m_cmdAddInstruction = new RelayCommand(
                        new System.Action<object>((param) => { UpdateLstAvailableInstruments(); }),
                        new System.Predicate<object>((param) => { return CanUpdateLstAvailableInstruments(); }));
                }
                return m_cmdAddInstruction;
            }
        }
        /// <summary>
        /// Check whether can update the instruments.
        /// </summary>
        /// <returns>
        /// Returns true if the instruments
        /// can be updated.</returns> 
        private bool CanUpdateLstAvailableInstruments()
        {
            // Always true, so the command never blocks execution.
            return true;
        }

        /// <summary>
        /// Update the instruments in the GUI.
        /// </summary>
        private void UpdateLstAvailableInstruments()
        {
            
            // Both lists are cleared first so that records from an earlier query, and any ticks on
            // them, never mix with the new results.
            LstAvailableModules.Clear();
            LstSelectedModules.Clear();
            // Offline passes true as the flag to the instrument query, and Online passes false.
            if (this.ConnectionType == eConnectionType.Offline)
            {
                GetAllOnlineInstrumentsInfo(true);
            }
            else 
            {
                GetAllOnlineInstrumentsInfo(false);
            }
            
 
        }

        #region Public Methods
        /// <summary>
        /// Get the representation of UI.
        /// </summary>
        /// <returns> 
        /// Returns the representation of the UI.
        /// </returns>
        public PhoenixConnectionSetupUI GetRepresentationUI()
        {
            // A new control is built on every call, and each one is bound to this same model.
            // Several views would therefore share the one pair of lists and the one mode state.
            PhoenixConnectionSetupUI objConnectionSetupUI = new PhoenixConnectionSetupUI();
            objConnectionSetupUI.UpdateDisplay(this);
            return objConnectionSetupUI;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers nothing is raised. The check avoids invoking a null delegate.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion 

        private void GetAllOnlineInstrumentsInfo(bool p_bIsStimulateMode)
        {
            Dictionary<string, Dictionary<string, string>> onlineInstruments = null;
            try
            {
                 onlineInstruments =
                        (Agilent.M9252A.CommunicationMgr.PhoenixCommunicationMgr.GetInstance()).GetOnlineInstrumentsInformation(p_bIsStimulateMode);
            }
            catch (System.Exception e)
            {
                // A failed query is shown to the user, and the method ends with both lists left
                // empty.
                PhoenixCommonSupport.ShowError(e.Message);
                return;
            }

            // The result maps each instrument key to a dictionary of named fields. The fields
            // ModuleName, SerialNumber, BusNumber, SlotNumber, Status and ModuleType are read
            // below, and a missing one raises KeyNotFoundException.
            if (onlineInstruments.Count > 0)
            {
                foreach (string i_strKey in onlineInstruments.Keys)
                {
                    PhoenixExerciserModuleInformation objPhoenixExerciserModuleInformation = new PhoenixExerciserModuleInformation();
                    // The outer key becomes the module id, so it must be an integer string such as
                    // "3". A non-numeric key makes Convert.ToInt32 throw here, outside the try
                    // block above.
                    objPhoenixExerciserModuleInformation.ModuleId = Convert.ToInt32(i_strKey);
                    objPhoenixExerciserModuleInformation.ModuleName = onlineInstruments[i_strKey]["ModuleName"];
                    objPhoenixExerciserModuleInformation.SerialNumber = onlineInstruments[i_strKey]["SerialNumber"];
                    objPhoenixExerciserModuleInformation.BusNumber = onlineInstruments[i_strKey]["BusNumber"] + " / " + onlineInstruments[i_strKey]["SlotNumber"];
                    objPhoenixExerciserModuleInformation.SlotNumber = onlineInstruments[i_strKey]["SlotNumber"];
                    objPhoenixExerciserModuleInformation.Status = onlineInstruments[i_strKey]["Status"];
                    objPhoenixExerciserModuleInformation.Type = onlineInstruments[i_strKey]["ModuleType"];
                    // The reported type string is matched against enum member names. A
                    // multiple-VSA module shows the module-type combo box and keeps its default
                    // selected type, so its link number stays at 1. A type that matches none of
                    // the three keeps both visibilities Hidden and shows no module-type cell.
                    if (objPhoenixExerciserModuleInformation.Type == PhoenixCommonSupport.eModuleTypeSupportFrmHw.Both.ToString())
                    {
                        objPhoenixExerciserModuleInformation.IsMultipleModulesTypeAvailable = Visibility.Visible;
                        objPhoenixExerciserModuleInformation.IsSingleModulesTypeAvailable = Visibility.Hidden;
                    }
                    if (objPhoenixExerciserModuleInformation.Type==PhoenixCommonSupport.eModuleTypeSupportFrmHw.TwoRx_OneTx.ToString())
                    {
                        objPhoenixExerciserModuleInformation.IsMultipleModulesTypeAvailable = Visibility.Hidden;
                        objPhoenixExerciserModuleInformation.IsSingleModulesTypeAvailable = Visibility.Visible;
                        // Setting SelectedModuleType also recomputes LinkNumber, and
                        // SingleLink gives 1.
                        objPhoenixExerciserModuleInformation.SelectedModuleType = PhoenixCommonModule.PhoenixCommonSupport.eModuleType.SingleLink;
                    }
                    if (objPhoenixExerciserModuleInformation.Type == PhoenixCommonSupport.eModuleTypeSupportFrmHw.FourRx_TwoTx.ToString())
                    {
                        objPhoenixExerciserModuleInformation.IsMultipleModulesTypeAvailable = Visibility.Hidden;
                        objPhoenixExerciserModuleInformation.IsSingleModulesTypeAvailable = Visibility.Visible;
                        // BiLink gives LinkNumber 2 through the same setter.
                        objPhoenixExerciserModuleInformation.SelectedModuleType = PhoenixCommonModule.PhoenixCommonSupport.eModuleType.BiLink;
                    }
                    // Every new record starts unticked, which matches the one-way check-box
                    // binding in the view.
                    objPhoenixExerciserModuleInformation.IsSelected = false;
                    LstAvailableModules.Add(objPhoenixExerciserModuleInformation);
                    
                }
                
            }
            else
            {
                // An empty result re-enables the mode controls and so disables the module list.
                // The user can then change mode and connect again.
                PhoenixCommonSupport.ShowError("Module Not Found.");
                IsModeEnable = true;
            }
        }
    }
}
