/*
 * Holds the panel's state: the connection type, the modules on offer and the ticked modules.
 * Setting ConnectionType raises PropertyChanged, then fills the available list with four fixed
 * adaptors for a new session or empties both lists for offline. The lists are get-only
 * ObservableCollections, so bound ListViews keep the same instances and refresh on each Add,
 * Remove or Clear. The UI's checkbox handlers write into LstSelectedModules.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;

namespace Phoenix.ConnectionSetup
{
    public class PhoenixConnectionSetupModel : INotifyPropertyChanged
    {
        #region private members

        /// <summary>
        /// Filled only by the UI's checkbox handlers, and emptied when switching to Offline.
        /// </summary>
        private ObservableCollection<Phoenix.ConnectionSetup.ExerciserModule> m_lstSelectedModules = new ObservableCollection<Phoenix.ConnectionSetup.ExerciserModule>(); 
        private ObservableCollection<Phoenix.ConnectionSetup.ExerciserModule> m_lstAvailableModules = new ObservableCollection<Phoenix.ConnectionSetup.ExerciserModule>(); 
        /// <summary>
        /// Set through the field rather than the property, so the starting Offline value runs no
        /// list update and both lists begin empty.
        /// </summary>
        private PhoenixConnectionSetupModel.eConnectionType m_eConnectionType = PhoenixConnectionSetupModel.eConnectionType.Offline;
        #endregion

        #region constructor

        public PhoenixConnectionSetupModel()
        {
            
        }

        #endregion

        #region private methods

        #region Fetch Model Data

        /// <summary>
        /// Appends four entries, one per port 1 to 4, all unselected; it does not clear the list
        /// first.
        /// </summary>
        private void GetAvailableModules()
        {
            LstAvailableModules.Add(new ExerciserModule() { ModuleName = "DigRF_Adaptor 1", Port = "1", License = "Free", Type = "Host Adaptor", Status = "Online", IsSelected = false });
            LstAvailableModules.Add(new ExerciserModule() { ModuleName = "DigRF_Adaptor 2", Port = "2", License = "Free", Type = "Host Adaptor", Status = "Online", IsSelected = false });
            LstAvailableModules.Add(new ExerciserModule() { ModuleName = "DigRF_Adaptor 3", Port = "3", License = "Free", Type = "Host Adaptor", Status = "Online", IsSelected = false });
            LstAvailableModules.Add(new ExerciserModule() { ModuleName = "DigRF_Adaptor 4", Port = "4", License = "Free", Type = "Host Adaptor", Status = "Online", IsSelected = false });
        }
        private void UpdateLstAvailableModules()
        {
            // Only NewSession populates; any other value, here Offline, clears both lists so no
            // earlier selection remains.
            if (ConnectionType == eConnectionType.NewSession)
            {
                LstAvailableModules.Clear();
                LstSelectedModules.Clear();
                GetAvailableModules();
            }
            else
            {
                LstAvailableModules.Clear();
                LstSelectedModules.Clear();
            }

        }

        #endregion

        #endregion

        #region public enums

        #region ConnectionType

        public enum eConnectionType
        {
            [PhoenixCommonModule.EnumDescription("Connect To New Session")]
            NewSession,
            [PhoenixCommonModule.EnumDescription("Connect In Offline Mode")]
            Offline
        }

        #endregion

        #endregion

        #region public members

        public ObservableCollection<Phoenix.ConnectionSetup.ExerciserModule> LstSelectedModules
        {
            get { return m_lstSelectedModules; }
        }

        public ObservableCollection<Phoenix.ConnectionSetup.ExerciserModule> LstAvailableModules
        {
            get { return m_lstAvailableModules; }
            
        }
        #endregion

        #region Properties
        public eConnectionType ConnectionType
        {
            get { return m_eConnectionType; }
            // The change is announced first and the lists are rebuilt after; every assignment runs
            // the rebuild, even when the value is unchanged.
            set 
            { 
                m_eConnectionType = value;
                OnPropertyChanged("ConnectionType");
                UpdateLstAvailableModules();
            }
        }

        #endregion

        #region public methods

        #region Update UI

        /// <summary>
        /// Each call builds a new control bound to this same model, so several panels would share
        /// the same lists.
        /// </summary>
        public PhoenixConnectionSetupUI GetRepresentationUI()
        {
            PhoenixConnectionSetupUI objPhoenixConnectionSetupUI = new PhoenixConnectionSetupUI();
            objPhoenixConnectionSetupUI.UpdateDisplay(this);
            return objPhoenixConnectionSetupUI;
        }

        #endregion

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Nothing is raised when no handler is attached, such as before a panel binds to the
            // model.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
