/*
 * Backs the frame upload view and drives capture through the shared PhoenixCommunicationMgr
 * instance, always using the link handle of the exerciser passed to the constructor. StartTraffic
 * starts the IQ upload and zeroes both counts. StopTraffic stops the upload and then reads the tx
 * and rx captured-frame counts into TxCount and RxCount. Export runs through CmdExportData: it
 * parses the start frame and frame count strings and passes them, with Direction and the file
 * name, to the manager. Each manager call catches any exception and shows its message instead of
 * letting it propagate.
 */
using System;
using System.Windows;
using System.Windows.Input;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;
using Agilent.M9252A.CommunicationMgr;

namespace PhoenixExerciserAnalyserSetup.FrameUpload
{
    public class FrameUploadModel : PhoenixExerciserModelBase
    {
        private PhoenixExerciserModule m_nAssociatedExeciser;
         
        /// <summary>
        /// Set to true once StopTraffic has run.
        /// </summary>
        bool bIsDataCaptured = false;
        public override object GetRepresentationGui()
        {
            FrameUploadUI obj = new FrameUploadUI();
            obj.UpdateDisplay(this);
            UpdateOverAirFormatSubFamily();
            return obj;
        }

        PhoenixCommonSupport.eAirFormatDirection m_eAirFormatDirection = PhoenixCommonSupport.eAirFormatDirection.DIRECTION_RX;
        string m_strFrameExportFileName = string.Empty;
        /// <summary>
        /// Both default to "0", so an untouched export parses to start frame 0 and 0 frames.
        /// </summary>
        string m_strStartFrameNumb = "0";
        string m_strNumbFrame = "0";
        public FrameUploadModel(PhoenixExerciserModule p_nAssociatedExerciser)
        {
            m_nAssociatedExeciser = p_nAssociatedExerciser;
        }

        public PhoenixCommonSupport.eAirFormatDirection Direction
        {
            get
            {
                return m_eAirFormatDirection;
            }
            set
            {
                m_eAirFormatDirection = value;
                OnPropertyChanged("Direction");
                UpdateOverAirFormatSubFamily();
            }
        }
        private void UpdateOverAirFormatSubFamily()
        {
        }
     
        #region Commands

        private ICommand m_cmdExportData;
        public ICommand CmdExportData
        {
            get
            {
                if (m_cmdExportData == null)
                {
                    // Created on the first get and reused afterwards, so every binding sees the
                    // same command instance.
                    m_cmdExportData = new RelayCommand(new Action<object>(ExportData));
                }
                return m_cmdExportData;
            }
        }

        private void ExportData(object obj)
        {
            // The command parameter must be non-null. Any string other than "FrameExport" falls
            // through the switch and does nothing.
            string strType = obj.ToString();

            switch (strType)
            {
                case "FrameExport":
                    ExportFrameDataToFile();
                    break;
            }
        }
        #endregion

        #region Properties
        private bool m_bIsExportFrameEnabled = false;
        public bool IsExportFrameEnabled
        {
            get { return m_bIsExportFrameEnabled; }
            set
            {
                m_bIsExportFrameEnabled = value;
                OnPropertyChanged("IsExportFrameEnabled");
            }
        }
        public string FrameExportFileName
        {
            get
            {
                return m_strFrameExportFileName;
            }
            set
            {
                m_strFrameExportFileName = value;
                // Export is enabled exactly when a name is present. For example, "" disables it
                // and "a.bin" enables it.
                if (FrameExportFileName.Length > 0)
                {
                    IsExportFrameEnabled = true;
                }
                else
                {
                    IsExportFrameEnabled = false;
                }
                OnPropertyChanged("FrameExportFileName");
            }
        }

        public string StartFrameNumb
        {
            get
            {
                return m_strStartFrameNumb;
            }
            set
            {
                m_strStartFrameNumb = value;
                OnPropertyChanged("StartFrameNumb");
            }
        }

        public string NumbFrame
        {
            get
            {
                return m_strNumbFrame;
            }
            set
            {
                m_strNumbFrame = value;
                OnPropertyChanged("NumbFrame");
            }
        }

        private int m_nTxCount = 0;
        private int m_nRxCount = 0;
        public int TxCount
        {
            get { return m_nTxCount; }
            set
            {
                m_nTxCount = value;
                OnPropertyChanged("TxCount");
            }
        }

        public int RxCount
        {
            get { return m_nRxCount; }
            set
            {
                m_nRxCount = value;
                OnPropertyChanged("RxCount");
            }
        }

        #endregion

        #region Methods
        public void ExportFrameDataToFile()
        {
            int iStartFrameNum = 0;
            int iNumOfFrames = 0;

            // TryParse leaves 0 when the text is not an integer. For example, "12" gives 12, while
            // "abc" or "" gives 0 and the export still runs with that 0.
            int.TryParse(StartFrameNumb, out iStartFrameNum);
            int.TryParse(NumbFrame, out iNumOfFrames);
            try
            {
                // Direction.ToString() passes the enum member name, for example "DIRECTION_RX",
                // not its numeric value.
                PhoenixCommunicationMgr.GetInstance().ExportFrameDataToFile(Direction.ToString(), m_nAssociatedExeciser.ActiveModuleLink.LinkHandle, FrameExportFileName, iStartFrameNum, iNumOfFrames);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }

      public override void StartTraffic()
      {
            try
            {
                PhoenixCommunicationMgr.GetInstance().StartIQUpload(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle);
            }
          catch (Exception ex)
          {
              PhoenixCommonSupport.ShowError(ex.Message);
          }
          // The counts are cleared after the start attempt, even when the attempt failed and an
          // error was shown.
          RxCount = 0; 
          TxCount = 0;
        }

      public override void StopTraffic()
      {
          try
          {
              PhoenixCommunicationMgr.GetInstance().StopUpload(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle);
          }
          catch (Exception ex)
          {
              PhoenixCommonSupport.ShowError(ex.Message);
          }
          // The counts are queried after the stop attempt, whether or not the stop succeeded.
          UpdatePayloadCount();
          bIsDataCaptured = true;
      }

      private void UpdatePayloadCount()
        {
            // The manager takes the direction as the lowercase strings "tx" and "rx".
            TxCount = GetCapturedFrameCount("tx");
            RxCount = GetCapturedFrameCount("rx");
        }

        private int GetCapturedFrameCount(string strDirection)
        {
            // Starts at 0, so a call that throws before writing the out value returns 0 after
            // showing the error.
            int nNumOfFrame = 0; 
            try
            {
                PhoenixCommunicationMgr.GetInstance().GetCapturedFrameCount(m_nAssociatedExeciser.ActiveModuleLink.LinkHandle, strDirection, out nNumOfFrame); 
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }

           return nNumOfFrame;             
        }

        #endregion
    }
}
