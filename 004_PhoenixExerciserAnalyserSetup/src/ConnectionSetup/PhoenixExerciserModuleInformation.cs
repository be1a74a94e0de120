/*
 * Describes one detected hardware module as a row in the connection screen's lists. Most fields
 * are plain text copied from the instrument query. The selected module type, the link number,
 * ModuleType and the two visibilities raise change events so that template cells update. Choosing a selected module
 * type also sets the link number that the selected-modules list shows.
 */
using System;
using System.Windows;
using PhoenixCommonModule;
using System.ComponentModel;


namespace PhoenixExerciserAnalyserSetup.ConnectionSetup
{
    public class PhoenixExerciserModuleInformation:INotifyPropertyChanged
    {
        public int LinkNumber { get { return m_nLinkNumber; } set { m_nLinkNumber = value; OnPropertyChanged("LinkNumber"); } }
        public string ModuleName { get; set; }
        public string Type { get; set; }
        public string SerialNumber { get; set; }
        public string BusNumber { get; set; }
        public string SlotNumber { get; set; }
        public string Status { get; set; }
        public bool IsSelected { get; set; }
        public int InstrumentId { get; set; }
        public int ModuleId { get; set; }
        /// <summary>
        /// Starts at 1, which matches the default selected type, SingleLinkIQCaptureMode.
        /// </summary>
        private int m_nLinkNumber = 1;
        private PhoenixCommonSupport.eModuleType m_eModuleType = PhoenixCommonSupport.eModuleType.BiLink;
        /// <summary>
        /// This default stays in place unless the query code or the user's combo-box choice sets
        /// another type, as in the multiple-VSA case.
        /// </summary>
        private PhoenixCommonSupport.eModuleType m_eSelectedModuleType = PhoenixCommonSupport.eModuleType.SingleLinkIQCaptureMode;
        public PhoenixCommonSupport.eModuleType ModuleType
        {
            get
            {
                return m_eModuleType;
            }
            set
            {
                m_eModuleType = value;
                OnPropertyChanged("ModuleType");
            }
        }

        public PhoenixCommonSupport.eModuleType SelectedModuleType
        {
            get
            {
                return m_eSelectedModuleType;
            }
            set
            {
                m_eSelectedModuleType = value;
                OnPropertyChanged("SelectedModuleType");
                // The link number is recomputed on every set, even when the value does not change.
                UpdateLinkNumbers();
            }
        }

        /// <summary>
        /// Both start Hidden, so a row shows neither the text nor the combo box until the model
        /// sets one of them to Visible.
        /// </summary>
        private Visibility m_IsMultipleModulesTypeAvailable = Visibility.Hidden;
        private Visibility m_IsSingleModulesTypeAvailable = Visibility.Hidden;
        public Visibility IsMultipleModulesTypeAvailable
        {
            get
            {
                return m_IsMultipleModulesTypeAvailable;
            }

            set
            {
                m_IsMultipleModulesTypeAvailable = value;
                OnPropertyChanged("IsMultipleModulesTypeAvailable");
            }
        }

        public Visibility IsSingleModulesTypeAvailable
        {
            get
            {
                return m_IsSingleModulesTypeAvailable;
            }

            set
            {
                m_IsSingleModulesTypeAvailable = value;
                OnPropertyChanged("IsSingleModulesTypeAvailable");
            }
        }

        private void UpdateLinkNumbers()
        {
            // Only BiLink uses two links. Every other type, such as SingleLink or
            // SingleLinkIQCaptureMode, gets 1.
            if (this.SelectedModuleType == PhoenixCommonSupport.eModuleType.BiLink)
                this.LinkNumber = 2;
            else
                this.LinkNumber = 1;

        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
