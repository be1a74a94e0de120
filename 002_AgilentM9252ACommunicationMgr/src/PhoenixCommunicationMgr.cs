#region "Using Directives"

using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr.ExtUtilitiesMgr;
using Agilent.M9252A.CommunicationMgr.HwAccess;
using Agilent.M9252A.CommunicationMgr.CommonSupport;
using Agilent.M9252A.CommunicationMgr.EventsArgrs;
using Phoenix.Utilities.ErrorLogging;
#endregion

namespace Agilent.M9252A.CommunicationMgr
{
    /// <summary>
    /// Single entry point through which the application talks to the hardware and to the external utilities
    /// </summary>
    public class PhoenixCommunicationMgr
    {
        #region "Variables"

        private static PhoenixCommunicationMgr m_objPhoenixCommunicationMgr;

        #endregion

        #region "Constructor"

        private PhoenixCommunicationMgr()
        {
            PhoenixExternalUtilitiesManager.GetInstance().operationEvent_ext += new PhoenixExternalUtilitiesManager.RefreshVsaStatsEventsDelegate(PhoenixCommunicationMgr_operationEvent_ext);
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// This function will return PhoenixCommunicationMgr by checking its instance
        /// </summary>
        /// <param></param>
        /// <returns>[PhoenixCommunicationMgr]: Returns a reference to the communication manager object</returns>
        public static PhoenixCommunicationMgr GetInstance()
        {
            //Create an instance if not created earlier
            if (m_objPhoenixCommunicationMgr == null)
            {
                m_objPhoenixCommunicationMgr = new PhoenixCommunicationMgr();
            }
            return m_objPhoenixCommunicationMgr;
        }

        /// <summary>
        ///  This interface handles CloseSession.
        /// </summary>
        public void CloseSession()
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().CloseSession();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Delegate to check the ExternalUtilitiesMgr operation event status and raise the corresponding operation event
        /// </summary>
        public delegate void RefreshVsaStatsEventsDelegate(PhoenixVsaEventArgs p);

        /// <summary>
        /// Delegate that raises an event that is been received from ExternalUtilitiesMgr
        /// </summary>
        public event RefreshVsaStatsEventsDelegate CommMgrVsa_operationEvent;

        void PhoenixCommunicationMgr_operationEvent_ext(PhoenixVsaEventArgs p)
        {
            if (CommMgrVsa_operationEvent != null)
            {
                CommMgrVsa_operationEvent(new PhoenixVsaEventArgs(p.ErrorSummary));
            }
        }

        /// <summary>
        /// This function launches VSA for the Framework.
        /// </summary>
        public bool LaunchVsa(bool p_bIsVisible, int p_nlinkID)
        {
            return PhoenixExternalUtilitiesManager.GetInstance().LaunchVsa(p_bIsVisible, p_nlinkID);
        }

        /// <summary>
        /// This function starts feeding the captured data to VSA.
        /// </summary>
        public void InitiateDataFeedToVsa(int p_nLinkHandle, int p_nDLCNumber, string p_strSelectedVsaFamily, string p_strDirection,
                                                            bool p_bIsStimulatedDataSource, string p_strVsaFilePath, string p_strSampleFreq,
                                                            string p_strCenterFreq, int p_nStartPayloadNum,
                                                            int p_nNumPayload, int p_nlinkID)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance()
                    .InitiateDataFeedToVsa(p_nLinkHandle, p_nDLCNumber, p_strSelectedVsaFamily, p_strDirection,
                                               p_bIsStimulatedDataSource, p_strVsaFilePath, p_strSampleFreq, p_strCenterFreq,
                                               p_nStartPayloadNum, p_nNumPayload, p_nlinkID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This interface handles CloseVSA.
        /// </summary>
        public void CloseVSA(int p_nlinkID)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().CloseVSA(p_nlinkID);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function StartIQupload, This is called by phoenix.
        /// </summary>
        public void StartIQUpload(int p_nActiveLinkHandle)
        {
            PhoenixCommMgrHwAccess.GetInstance().StartIQUpload(p_nActiveLinkHandle);
        }

        /// <summary>
        /// This function StopUpload, This is implemented by communication Mgr.
        /// </summary>
        public void StopUpload(int p_nActiveLinkHandle)
        {
            PhoenixCommMgrHwAccess.GetInstance().StopUpload(p_nActiveLinkHandle);
        }

        /// <summary>
        /// This function will check for the total samples uploaded from IQEngine.
        /// </summary>
        public void GetIQPayloadCount(int p_nActiveLinkHandle, int p_nDLCNumber, string p_strAirFormatFamily,
                                                        string p_strDirection, out int nTotalSamples)
        {
            nTotalSamples = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance()
                    .GetIQPayloadCount(p_nActiveLinkHandle, p_nDLCNumber, p_strAirFormatFamily, p_strDirection,
                                           out nTotalSamples);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function will check for the total frame uploaded from IQEngine.
        /// </summary>
        public void GetCapturedFrameCount(int p_nActiveLinkHandle,string p_strDirection ,out int nTotalSamples)
        {
            nTotalSamples = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().GetCapturedFrameCount(p_nActiveLinkHandle,p_strDirection, out nTotalSamples);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function will check for the total Control frame uploaded from IQEngine.
        /// </summary>
        public void GetRxControlFrameCount(int p_nActiveLinkHandle, out int nTotalSamples)
        {
            nTotalSamples = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().GetRxControlFrameCount(p_nActiveLinkHandle, out nTotalSamples);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function will export IQ File and return total number of packets uploaded, This is implemented by communication Mgr.
        /// </summary>
        public void ExportIQPayloadToFile(int p_nActiveLinkHandle, int p_nDLCNumber, string p_strSelectedVsaFamily, string p_strDirection,
                                                            string p_strFileName, int p_nStartPayload, int p_nNumPayload,
                                                            out int p_nNetPayloadCount)
        {
            p_nNetPayloadCount = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance()
                    .ExportIQPayloadToFile(p_nActiveLinkHandle, p_nDLCNumber, p_strSelectedVsaFamily, p_strDirection,
                                               p_strFileName, p_nStartPayload, p_nNumPayload, out p_nNetPayloadCount);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function will export RX Frames to File and return total number of packets uploaded.
        /// </summary>
        public void ExportRXControlFramesToFile(int p_nActiveLinkHandle, string p_strFileName, int p_nStartPayload, int p_nNumPayload,
                                        out int p_nNetPayloadCount)
        {
            p_nNetPayloadCount = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance()
                    .ExportRXControlFramesToFile(p_nActiveLinkHandle, p_strFileName, p_nStartPayload, p_nNumPayload, out p_nNetPayloadCount);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function has the capability to export the Framedata to a user specified file.
        /// </summary>
        public void ExportFrameDataToFile(string Direction,int p_nActiveLinkHandle, string p_strFileName, int p_nStartPayload, int p_nNumPayload)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance()
                    .ExportFrameDataToFile(Direction,p_nActiveLinkHandle, p_strFileName, p_nStartPayload, p_nNumPayload);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This function changes the visibility of VSA.
        /// </summary>
        public void InitiateVisibilityChange(bool p_bIsVsaVisible, int p_nlinkID)
        {
             PhoenixExternalUtilitiesManager.GetInstance()
                .InitiateVisibilityChange(p_bIsVsaVisible, p_nlinkID);
        }

        /// <summary>
        /// This method saves the XML data to file.
        /// </summary>
        public void SaveXmlFile(XElement p_xeData)
        {
            PhoenixExternalUtilitiesManager.GetInstance()
                .LaunchExternalUtility(
                    PhoenixCommMgrCommonSupport.ExternalLibrary.XmlParser_FileWrite,
                    p_xeData, null);
        }

        /// <summary>
        /// This function has the capability to Save Xml File with a given file path.
        /// </summary>
        public void SaveXmlFile(XElement p_xeData, string p_strFileName)
        {
            PhoenixExternalUtilitiesManager.GetInstance()
                .LaunchExternalUtility(
                    PhoenixCommMgrCommonSupport.ExternalLibrary.XmlParser_FileWrite,
                    p_xeData, p_strFileName);
        }

        /// <summary>
        /// This method reads a instrument configuration XML file from the disk file.
        /// </summary>
        /// <param name="p_strFileName">XML File Path</param>
        /// <returns>XML Element</returns>
        public XElement ReadXmlFile(string p_strFileName)
        {
            return PhoenixExternalUtilitiesManager.GetInstance().LoadUserConfiguredXml(p_strFileName);
        }

        /// <summary>
        /// This method will returns the Installed Instruments.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> GetOnlineInstrumentsInformation(bool p_bIsStimulateMode)
        {
            try
            {
                return PhoenixCommMgrHwAccess.GetInstance().GetOnlineInstrumentsInformation(p_bIsStimulateMode);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message, p_Exception.InnerException);
            }
        }

        /// <summary>
        /// This method initializes the Module.
        /// </summary>
        public void InitModule(int p_nModuleId, PhoenixCommonModule.PhoenixCommonSupport.eModuleType p_eModuleType,
                                out int p_nInstrumentId, out string p_strName, out string p_strSerialNumber,
                                out int p_nBusNumber, out int p_nSlotNumber)
        {
            PhoenixCommMgrHwAccess.GetInstance().InitModule(p_nModuleId, p_eModuleType, out p_nInstrumentId, out p_strName,
                                                    out p_strSerialNumber, out p_nBusNumber, out p_nSlotNumber);
        }

        /// <summary>
        /// This function GetLinkHandle
        /// </summary>
        /// <returns>Link Handle </returns>
        /// <remarks>Link Handle</remarks>
        public int GetLinkHandle(int p_nLinkNumber, int p_nInstrumentId, PhoenixCommonModule.PhoenixCommonSupport.eModuleType p_eSelectedModuleType)
        {
            try
            {
                return PhoenixCommMgrHwAccess.GetInstance().GetLinkHandle(p_nLinkNumber, p_nInstrumentId, p_eSelectedModuleType);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message, p_Exception.InnerException);
            }
        }

        /// <summary>
        /// This function GetLinkProperty
        /// </summary>
        /// <returns>Property Value</returns>
        /// <remarks>Property Value</remarks>
        public int GetLinkProperty(int p_nPortHandle, string p_strPropertyName)
        {
            try
            {
                return PhoenixCommMgrHwAccess.GetInstance().GetLinkProperty(p_nPortHandle, p_strPropertyName);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message, p_Exception.InnerException);
            }
        }

        /// <summary>
        /// This function applies the PHY and Link settings populated by the Phoenix project to the hardware
        /// </summary>
        /// <param name="p_nActiveModulePortHandle">Active Module Port Handle</param>
        /// <param name="p_nActiveLinkHandle">Active Link Handle</param>
        /// <param name="p_xeData">XML Document containing the settings that need to be applied to the Hardware</param>
        /// <returns>Boolean operation result indicating whether the Hardware settings have been applied successfully</returns>
        public bool ApplySettingsToHardware(int p_nActiveModulePortHandle, int p_nActiveLinkHandle, XElement p_xeData)
        {
            Dictionary<string, string> p_dictActiveExerciserLinkConfig = null;

            try
            {
                p_dictActiveExerciserLinkConfig =
                    PhoenixExternalUtilitiesManager.GetInstance().
                    ParseXmlGeneralSettingsForActiveExerciserLink(p_xeData);
            }
            catch (Exception p_Exception)
            {
                PhoenixErrorLogging.ErrorRoutine(false, new PhoenixUserDefinedExceptions("Failure In Utilizing XML Library.", p_Exception,this.ToString()));
                throw new Exception(p_Exception.Message);
            }

            try
            {
                //Apply Settings to Hardware
                PhoenixCommMgrHwAccess.GetInstance().ApplyHardwareSettings(p_nActiveModulePortHandle,
                                                                            p_nActiveLinkHandle,
                                                                            p_dictActiveExerciserLinkConfig);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }

            return true;
        }

        /// <summary>
        /// This function returns the HW configuration.
        /// </summary>
        /// <returns>HW configuration as XML</returns>
        public XElement GetHardwareConfiguration(int p_nPortHandle)
        {
            Dictionary<string, int> p_dictHwConfiguration = PhoenixCommMgrHwAccess.GetInstance().
                GetHardwareConfiguration(p_nPortHandle);
           
            return PhoenixExternalUtilitiesManager.GetInstance().GetXElementFrmDict(p_dictHwConfiguration);
        }

        /// <summary>
        /// This functions Retrieves all the values from GPIO Programmer
        /// </summary>
        public XElement GetGPIOConfiguration(int p_nPortHandle)
        {
            Dictionary<string, int> p_dictGPIOP = PhoenixCommMgrHwAccess.GetInstance().GetGPIOConfiguration(p_nPortHandle);
            return PhoenixExternalUtilitiesManager.GetInstance().GetXElementFrmDict(p_dictGPIOP);
        }
        /// <summary>
        /// This function Sets GPIO Configuration
        /// </summary>
        public void SetGPIOConfiguration(int p_nPortHandle, Dictionary<string, string> p_dictGPIOP)
        {
            PhoenixCommMgrHwAccess.GetInstance().SetGPIOConfiguration(p_nPortHandle,p_dictGPIOP);
        }
       
        /// <summary>
        /// This function Makes GPIO Data Send to UUT
        /// </summary>
        public void GPIOControl(int p_nPortHandle, string p_GPIOControl)
        {
            PhoenixCommMgrHwAccess.GetInstance().GPIOControl(p_nPortHandle, p_GPIOControl);
        }
        /// <summary>
        /// This function Adds Data to GPIO
        /// </summary>
        public void AddGPIOData(int p_nPortHandle, string Timer, string BankAData, string BankBData)
        {
            PhoenixCommMgrHwAccess.GetInstance().AddGPIOData(p_nPortHandle, Timer, BankAData, BankBData);
        }
        /// <summary>
        /// This function Sets Data to GPIO
        /// </summary>
        public void SetGPIOData(int p_nPortHandle, int SerialNo, string Timer, string BankAData, string BankBData)
        {
            PhoenixCommMgrHwAccess.GetInstance().SetGPIOData(p_nPortHandle, SerialNo, Timer, BankAData, BankBData);
        }
        /// <summary>
        /// This function Clears GPIO Data
        /// </summary>
        public void ClearGPIOData(int p_nPortHandle)
        {
            PhoenixCommMgrHwAccess.GetInstance().ClearGPIOData(p_nPortHandle);
        }
        /// <summary>
        /// This function GPIO Snapshots
        /// </summary>
        public void GPIOSnapshot(int p_nPortHandle,out int nBankAValue,out int nBankBValue)
        {
            PhoenixCommMgrHwAccess.GetInstance().GPIOSnapshot(p_nPortHandle, out nBankAValue, out nBankBValue);
        }

        /// <summary>
        /// This function adds the Super Imposed frames
        /// </summary>
        public void AddSIFrames(int p_nPortHandle, Dictionary<string, string> p_dictSIPacketFormat)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().AddSIFrames(p_nPortHandle, p_dictSIPacketFormat);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function adds the Super Imposed jump for trigger out to go high.
        /// </summary>
        public void AddSIJump(int p_nPortHandle, Dictionary<string, string> p_dictSIJUmp)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().AddSIJump(p_nPortHandle, p_dictSIJUmp);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function Clears All Super Imposed Frames.
        /// </summary>
        public void ClearAllSIFrames(int p_nPortHandle)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ClearAllSIFrames(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function adds frames for a Link as well as associated settings.
        /// </summary>
        public void AddFrames(int p_nPortHandle,
            Dictionary<string, string> p_dictPacketFormat,
            Dictionary<string, string> p_dictPacketConfig)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().AddFrames(p_nPortHandle, p_dictPacketFormat, p_dictPacketConfig);

            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function Adds the Frame instructions.
        /// </summary>
        public void AddFrameInstructions(int p_nPortHandle, Dictionary<string, int> p_dictFrameInstructions)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().AddFrameInstructions(p_nPortHandle, p_dictFrameInstructions);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        /// <summary>
        /// This function Clears All frames in HW and CommMgr.
        /// </summary>
        public void ClearAllFrames(int p_nPortHandle)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ClearAllFrames(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This method will clear All CLC Instructions Present in HW.
        /// </summary>
        public void ClearAllCLCInstructions(int p_nPortHandle)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ClearAllCLCInstructions(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will execute the Tx Control command of hardware.
        /// </summary>
        public void TxControl(int p_nPortHandle, PhoenixCommonModule.PhoenixCommonSupport.eTxControl p_eTxControl)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().TxControl(p_nPortHandle, p_eTxControl);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will execute the Rx Control command of hardware.
        /// </summary>
        public void RxControl(int p_nPortHandle, PhoenixCommonModule.PhoenixCommonSupport.eRxControl p_eRxControl)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().RxControl(p_nPortHandle, p_eRxControl);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        /// <summary>
        /// This function will get the operation Status of Hardware
        /// </summary>
        public void GetStatus(int p_nPortHandle, PhoenixCommonModule.PhoenixCommonSupport.eOperationStatus eStatType, out int status)
        {
            status = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().GetStatus(p_nPortHandle, eStatType, out status);
            }

            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        /// <summary>
        /// This function will get the Module Status
        /// </summary>
        public void GetModuleStatus(int p_nPortHandle, PhoenixCommonModule.PhoenixCommonSupport.eModuleStatusType eStatType, out int status)
        {
            status = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().GetModuleStatus(p_nPortHandle, eStatType, out status);
            }

            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        
        /// <summary>
        /// This function programs IQ Data File.
        /// </summary>
        public void ProgramIQDataFile(int p_nPortHandle, int p_nChannelID, Dictionary<string, string> p_dictIQDataConfig,
             out int p_nPayloadStartOffset, out int p_nPayloadEndOffset, out int p_nNetPayloadCount)
        {
            p_nPayloadStartOffset = 0; p_nPayloadEndOffset = 0; p_nNetPayloadCount = 0;

            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ProgramIQDataFile(p_nPortHandle, p_nChannelID, p_dictIQDataConfig, out p_nPayloadStartOffset, out p_nPayloadEndOffset, out p_nNetPayloadCount);
            }

            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        /// <summary>
        /// This function programs IQ Instruction.
        /// </summary>
        public void ProgramIQInstruction(int p_nPortHandle, int p_nChannelID, Dictionary<string, UInt32> p_dictIQInstructionConfig)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ProgramIQInstruction(p_nPortHandle, p_nChannelID, p_dictIQInstructionConfig);
            }

            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function programs IQ Loop.
        /// </summary>
        public void ProgramIQLoop(int p_nPortHandle, int p_nChannelID, Dictionary<string, UInt32> p_dictIQInstructionConfig1)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ProgramIQLoop(p_nPortHandle, p_nChannelID, p_dictIQInstructionConfig1);
            }

            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function programs IQ Len and Pair instruction.
        /// </summary>
        public void ProgramIQLenPair(int LinkHandle, int ChannelId, int SelectedIQWorldLength, int SelectedIQPairs)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ProgramIQLenPair(LinkHandle, ChannelId, SelectedIQWorldLength, SelectedIQPairs);
            }

            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will clear All the DLC instructions in HW.
        /// </summary>
        public void ClearAllDLCInstructions(int p_nPortHandle, int p_nChannleID)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ClearAllDLCInstructions(p_nPortHandle, p_nChannleID);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will clear All the DLC Instructions Loops in HW.
        /// </summary>
        public void ClearAllDLCInstructionLoops(int p_nPortHandle, int p_nChannleID)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ClearAllDLCInstructionLoops(p_nPortHandle, p_nChannleID);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will clear IQ Payload
        /// </summary>
        public void ClearIQPayload(int p_nPortHandle, int p_nChannleID)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ClearIQPayload(p_nPortHandle, p_nChannleID);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        /// <summary>
        /// This function will gets IQ Payload count.
        /// </summary>
        public int GetIQPayloadCountFromFile(string p_strDirection, string p_strStandard, string p_strFileName)
        {
            int nPayloadCount = 0;
            try
            {
                nPayloadCount = PhoenixCommMgrHwAccess.GetInstance().GetIQPayloadCountFromFile(p_strDirection, p_strStandard, p_strFileName);
            }
            catch (Exception ex)
            {
                PhoenixErrorLogging.ErrorRoutine(false, new PhoenixUserDefinedExceptions("Failure In Hardware Communication.", ex, this.ToString()));        
                throw ex;
            }
            return nPayloadCount;
        }

        /// <summary>
        /// This function gets the count of the number of IQ Payload in Customised mode.
        /// </summary>
        public int GetIQPayloadCountFromFileCustom(string p_strDirection, string p_strStandard, int p_IQWorldLength, int p_IQPair, string p_strFileName)
        {
            int nPayloadCount = 0;
            try
            {
                nPayloadCount = PhoenixCommMgrHwAccess.GetInstance().GetIQPayloadCountFromFileCustom(p_strDirection, p_strStandard, p_IQWorldLength,        
                                                                                                         p_IQPair, p_strFileName);
            }
            catch (Exception ex)
            {
                PhoenixErrorLogging.ErrorRoutine(false, new PhoenixUserDefinedExceptions("Failure In Hardware Communication.", ex, this.ToString()));
                throw ex;
            }
            return nPayloadCount;
        }


        /// <summary>
        /// Delegate to check the Operation Services Tab operation event status and raise the corresponding operation event
        /// </summary>
        public delegate void StatusEventsDelegate(PhoenixStatusEventArgs p_Status);

        /// <summary>
        /// This Event Updates Operation services tab with Self Test Status
        /// </summary>
        public event StatusEventsDelegate UpdateStatusToGuiEvent;
        /// <summary>
        /// This interface will execute the Self Tests.
        /// </summary>
        public void ExecuteSelfTests(int p_nPortHandle, PhoenixCommonModule.PhoenixCommonSupport.eSelfTestMode p_eTestMode, List<string> p_lstTestCases)
        {
            if (p_eTestMode == PhoenixCommonModule.PhoenixCommonSupport.eSelfTestMode.All)
            {
                string p_strResult = PhoenixCommMgrHwAccess.GetInstance().ExecuteAllSelfTests(p_nPortHandle);
                if (UpdateStatusToGuiEvent != null)
                {
                    UpdateStatusToGuiEvent(new PhoenixStatusEventArgs(string.Empty, p_strResult));
                }
            }
            else
            {
                for (int p_nIndex = 0; p_nIndex < p_lstTestCases.Count; p_nIndex++)
                {
                    string p_strResult = PhoenixCommMgrHwAccess.GetInstance().ExecuteCustomisedSelfTests(p_nPortHandle, p_lstTestCases[p_nIndex]);

                    if (UpdateStatusToGuiEvent != null)
                    {
                        UpdateStatusToGuiEvent(new PhoenixStatusEventArgs(p_lstTestCases[p_nIndex], p_strResult));
                    }
                }
            }
        }

        /// <summary>
        /// This function will Retrieve the control frames from XML
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> GetPredefinedControlFramesFrmXml(string p_strFilePath,
            out Dictionary<string, Dictionary<string, Dictionary<string, string>>> p_dictControlFrameArgumentsCollection)
        {
            return PhoenixExternalUtilitiesManager.GetInstance().GetPredefinedControlFramesFrmXml(p_strFilePath, out p_dictControlFrameArgumentsCollection);
        }

        /// <summary>
        /// This function will Take snapshot for the Statistic Counters Status
        /// </summary>
        public void StatisticCounterStatusSnapshot(int p_nPortHandle)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().StatisticCounterStatusSnapshot(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will Retrieve the Statistic Counters Status
        /// </summary>
        public Dictionary<string, string> StatisticCounterStatus(int p_nPortHandle)
        {
            Dictionary<string, string> p_dictStatisticCounters = new Dictionary<string, string>();
            try
            {
                p_dictStatisticCounters = PhoenixCommMgrHwAccess.GetInstance().StatisticCounterStatus(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }

            return p_dictStatisticCounters;
        }

        /// <summary>
        /// This function will reset the Statistic Counters Status
        /// </summary>
        public void StatisticCounterStatusReset(int p_nPortHandle)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().StatisticCounterStatusReset(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will Retrieve the current value of a register.
        /// </summary>
        public void GetRegisterByAddr(int p_nPortHandle, int p_nAddr, out uint p_nValue)
        {
            p_nValue = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().GetRegisterByAddr(p_nPortHandle, p_nAddr, out p_nValue);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will Set the value to a register.
        /// </summary>
        public void SetRegisterByAddr(int p_nPortHandle, int p_nAddr, uint p_nValue)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().SetRegisterByAddr(p_nPortHandle, p_nAddr, p_nValue);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will retrieve the driver Version.
        /// </summary>
        public void GetVersion(int p_nPortHandle, int nVersionType, out int p_nValue)
        {
            p_nValue = 0;
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().GetVersion(p_nPortHandle, nVersionType, out p_nValue);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        /// <summary>
        /// This function will Sets OnBoard trigger Value With Use of Instrument
        /// </summary>
        public void  SetManualTrigger(int p_nPortHandle, bool p_bIsTriggerIn)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().SetManualTrigger(p_nPortHandle, p_bIsTriggerIn);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }
        /// <summary>
        /// This function will Implements CB reset Control Command.
        /// </summary>
        public void ResetFPGA(int p_nPortHandle)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ResetFPGA(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function Implements CRI reset Control        
        /// </summary>
        public void ReSetCRI(int p_nPortHandle, bool p_bIsCRITx)
        {
            try
            {
                PhoenixCommMgrHwAccess.GetInstance().ReSetCRI(p_nPortHandle, p_bIsCRITx);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will install licenses for a port.
        /// </summary>
        public bool InstallLicenses(int p_nPortHandle, IDictionary<PhoenixCommonModule.PhoenixCommonSupport.eFeatureList, object> p_lstFeatureLIst)
        {
            try
            {
                return PhoenixCommMgrHwAccess.GetInstance().InstallLicenses(p_nPortHandle, p_lstFeatureLIst);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        /// <summary>
        /// This function will get the installed licenses for a port.
        /// </summary>
        public IDictionary<PhoenixCommonModule.PhoenixCommonSupport.eFeatureList, object> GetInstalledLicense(int p_nPortHandle)
        {
            try
            {
                return PhoenixCommMgrHwAccess.GetInstance().GetInstalledLicense(p_nPortHandle);
            }
            catch (Exception p_Exception)
            {
                throw new Exception(p_Exception.Message);
            }
        }

        #endregion
    }
}
