/*
 * Reads the two FPGA versions and the serial number of a given exerciser module and hands them to
 * the single shared About window, then shows it. GetRepresentationGui stores the module first,
 * because both version readers use that module's active link handle. Each reader asks the
 * communication manager for one packed version word, splits it into two bytes and stores
 * "major.minor" text. Every property setter raises PropertyChanged so that bound views refresh.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Agilent.M9252A.CommunicationMgr;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixCommonModule;
namespace Agilent.M9252A.ExerciserAnalyserSetup.AboutHelp
{
    public class PhoenixAboutModel : INotifyPropertyChanged
    {
        #region private member variable

        /// <summary>
        /// Stays null until GetRepresentationGui sets it, so calling either version reader before
        /// that fails when it dereferences the module.
        /// </summary>
        private PhoenixExerciserModule m_objActiveExerciser = null;
        /// <summary>
        /// Placeholder text shown until the first version read replaces it.
        /// </summary>
        private string m_strK7Version = "00.00";
        private string m_strV6Version = "00.00";
        private string m_strSelectModuleSN = string.Empty;

        #endregion

        #region public member variable

        public PhoenixAboutModel()
        {
        }

        #endregion

        #region set/get

        public string K7Version
        {

            get
            {
                return m_strK7Version;
            }

            set
            {
                m_strK7Version = value;
                OnPropertyChanged("K7Version");
            }
        }


        public string V6Version
        {

            get
            {
                return m_strV6Version;
            }

            set
            {
                m_strV6Version = value;
                OnPropertyChanged("V6Version");
            }
        }


        public string SelectModuleSN
        {

            get
            {
                return m_strSelectModuleSN;
            }

            set
            {
                m_strSelectModuleSN = value;
                OnPropertyChanged("SelectModuleSN");
            }
        }



        #endregion

        #region function
        /// <summary>
        /// Get the GUI Representation- called by the Setup class on the main interface
        /// </summary>
        public void GetRepresentationGui(PhoenixExerciserModule ActiveExerciser)
        {
            PhoenixAboutUI objAboutUI = PhoenixAboutUI.GetInstance();
            // Must be assigned before the two version reads below, since both take the link handle
            // from this module.
            m_objActiveExerciser = ActiveExerciser;
            GetV6FPGAVersion();
            GetK7FPGAVersion();

            SelectModuleSN = ActiveExerciser.SerialNumber;

            objAboutUI.UpdateDisplay(this);
            objAboutUI.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Get V6 FPGA version
        /// </summary>
        public void GetV6FPGAVersion()
        {
            int versiontemp = 0;
            int versionA = 0;
            int versionB = 0;
            try
            {
                // Selector 0 asks for the V6 version. The K7 reader uses 1 against the same link
                // handle.
                PhoenixCommunicationMgr.GetInstance().GetVersion(m_objActiveExerciser.ActiveModuleLink.LinkHandle, 0, out versiontemp);
            }
            catch (Exception ex)
            {
                // The error is shown but not rethrown, so the code below still runs. It formats
                // whatever versiontemp holds, which is 0 ("0.0") unless the call wrote it first.
                PhoenixCommonSupport.ShowError(ex.Message);
            }

            // Only the low 16 bits are used, and each byte is printed in decimal without padding.
            // For example, 0x010A gives 1 and 10, which shows as "1.10".
            versionA = ((versiontemp >> 8) & 0xFF);
            versionB = (versiontemp & 0xFF);

            V6Version = versionA.ToString() + "." + versionB.ToString();
        }

        /// <summary>
        /// Get K7 FPGA version
        /// </summary>
        public void GetK7FPGAVersion()
        {
            int versiontemp = 0;
            int versionA = 0;
            int versionB = 0;
            try
            {
                // Selector 1 asks for the K7 version. Failures are handled and decoded exactly as
                // in the V6 reader.
                PhoenixCommunicationMgr.GetInstance().GetVersion(m_objActiveExerciser.ActiveModuleLink.LinkHandle, 1, out versiontemp);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }

            versionA = ((versiontemp >> 8) & 0xFF);
            versionB = (versiontemp & 0xFF);

            K7Version = versionA.ToString() + "." + versionB.ToString();
        }


        #endregion

        #region Implement Interface

        public event PropertyChangedEventHandler PropertyChanged;

        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Skips raising the event when no view has subscribed.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

    }
}
