/*
 * Holds the IQ traffic-flow setup for one data channel and drives its programming over the module
 * link. The setup covers air-format family, direction, IQ word length and pairs, sample frequency,
 * a list of IQ data files, and two ordered lists of data instructions and loops. Property setters
 * cascade: a new format or direction pulls defaults from PhoenixCommonSupport.UpdateIQData,
 * recomputes minimum gaps, and recounts payloads for every file through PhoenixCommunicationMgr.
 * Edits made in the UI properties for the selected instruction are copied back into it unless a
 * load is in progress. Serialize writes everything to XML and copies the IQ files into a fixed
 * folder. ReInitializeModel reads it back and programs files, instructions and loops, in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Windows.Input;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixCommonModule.RelayCommand;
using PhoenixCommonModule;
using Agilent.M9252A.CommunicationMgr;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    /// <summary>
    /// The instance is bound to one channel name. ReInitializeModel maps "Data Channel 2" to
    /// hardware channel 1 and every other name to 0. UpdatePayloadCount maps "Data Channel 1" to 0
    /// and every other name to 1. The two agree only for those two names.
    /// </summary>
    public class PhoenixTrafficFlowSetupModel : PhoenixExerciserModelBase
    {
        /// <summary>
        /// Every hardware call reads ActiveModuleLink.LinkHandle from this object. This includes
        /// GetFrequency, which several setters reach, so it must be set before those setters run.
        /// </summary>
        PhoenixExerciserModule m_objExerciserModel;
        /// <summary>
        /// Replaced with a fresh UI object on every GetReperesentationGui call.
        /// </summary>
        PhoenixTrafficFlowSetupUI objTrafficFlow;
        /// <summary>
        /// Both flags must be true for the UI editing setters to push their values into
        /// SelectedIQInstruction. GetInstructionInformation clears bModelUIUpdate while it loads an
        /// instruction into those properties.
        /// </summary>
        bool bModelUIUpdate = true;
        bool bUIModelUpdate = true;
        PhoenixCommonSupport.eAirFormatDirection m_eAirFormatDirection = new PhoenixCommonSupport.eAirFormatDirection();
        /// <summary>
        /// Starts as LTE_TDD, which IsStandardCustom treats as a standard family.
        /// </summary>
        PhoenixCommonSupport.eIQAirFormatFamily m_eTrafficTemplateType = PhoenixCommonSupport.eIQAirFormatFamily.LTE_TDD;
        /// <summary>
        /// Starts true, so the first UpdateOverAirFormatSubFamily call also applies the format's
        /// sample frequency and packet-gap minimum. That method then clears it. Only the
        /// TrafficTemplateType setter sets it again, so a direction change alone keeps the current
        /// sample frequency.
        /// </summary>
        bool m_bIsFormatChanged = true;
        /// <summary>
        /// Word length and pair count remembered for the CUSTOM family. They are refreshed whenever
        /// SelectedIQWorldLength or SelectedIQPairs is set while CUSTOM is active, and restored
        /// when CUSTOM is selected again.
        /// </summary>
        int CustomIQWord = 12;
        int CustomIQPair = 20;
        PhoenixCommonSupport.eTimeUnit m_eTimeUnit = new PhoenixCommonSupport.eTimeUnit();
        PhoenixCommonSupport.eDLCChannels m_eSelectedDLCNumber;
        /// <summary>
        /// These defaults hold only until UpdateOverAirFormatSubFamily or a CUSTOM selection
        /// overwrites them.
        /// </summary>
        int m_strSelectedIQWorldLength = 16;
        int m_strSelectedIQPairs = 16;
        PhoenixCommonSupport.eSampleFrequency m_strSelectedSampleFrequency = PhoenixCommonSupport.eSampleFrequency.KT_DIGRF_WFM_FREQ_LTE_1;
        /// <summary>
        /// Sent to hardware as an integer of ScaleIQ times ten, truncated by ProgramIQDataFile.
        /// </summary>
        decimal m_decScaleIQ = 1.0m;
        protected PhoenixCommonSupport.eSampleFrequency m_eSampleFreqDisabledMaskForLSR;
        /// <summary>
        /// Serialized and sent under the key "ContinousMode".
        /// </summary>
        bool m_bIsDiscontinousTransmission = false;
        int m_strPreNumSymbol;
        int m_strPostNumSymbol;
        /// <summary>
        /// The same enum types both GMSKBurst and PSKBurst. ProgramIQDataFile sends the underlying
        /// integer, 0, 1 or 2.
        /// </summary>
        public enum eGMSKBurst
        {
            [EnumDescription("GMSK 0")]
            GMSK0,
            [EnumDescription("GMSK 1")]
            GMSK1,
            [EnumDescription("8PSK 0")]
            GMSK_8PSK0
        }
        eGMSKBurst m_eGMSKBurst = eGMSKBurst.GMSK0;
        eGMSKBurst m_ePSKBurst;
        bool m_bIsGsmEnabled = false;
        string m_strDataChannelName = String.Empty;
        /// <summary>
        /// Each entry gets NumPackets and NumSamples from UpdatePayloadCount. ProgramIQDataFile
        /// later fills its start and end offsets, which ProgramIQInstructions then sends per
        /// instruction.
        /// </summary>
        ObservableCollection<PhoenixIQDataFile> m_lstSelectedIQFiles = new ObservableCollection<PhoenixIQDataFile>();
        /// <summary>
        /// Assigning a non-empty path through IQSelectedFile immediately tries to add that file to
        /// the list.
        /// </summary>
        string m_strIQSelectedFile = String.Empty;
        uint m_nLoopCntUI = 1;
        /// <summary>
        /// Both counters are static and so shared by all instances. The add methods overwrite them
        /// with this instance's list count plus one right before use, so numbering follows this
        /// instance's own list.
        /// </summary>
        static int m_nInstructionCount = 1;
        static int m_nLoopCountHeader = 1;
        /// <summary>
        /// These hold the selected instruction and loop models, despite the m_str prefix.
        /// </summary>
        PhoenixDataInstructionQueueSetupModel m_strSelectedIQInstruction;
        PhoenixDataInstructionLoopSetupModel m_strSelectedIQLoop;
        PhoenixIQDataFile m_InstructionSelectedFile;
        ObservableCollection<PhoenixDataInstructionQueueSetupModel> m_lstInstructionModels = new ObservableCollection<PhoenixDataInstructionQueueSetupModel>();
        ObservableCollection<PhoenixDataInstructionLoopSetupModel> m_LoopModels = new ObservableCollection<PhoenixDataInstructionLoopSetupModel>();
        /// <summary>
        /// These fields mirror the selected instruction's values for editing. Their setters copy
        /// them back through SetInstructionInformation.
        /// </summary>
        uint m_nPacketGapUI;
        /// <summary>
        /// Placeholder shown when nothing is selected. DeleteAllInstructions restores it.
        /// </summary>
        string m_strSelectedInstructionName = "No Instruction Is Selected";
        eStopInstruction m_eStopInstructionUI;
        uint m_nIterationTimeGapUI;
        uint m_nIterationTimeStartUI;
        bool m_bIsAddFileEnabled;
        /// <summary>
        /// Defaults for new instructions in AddDataInstruction. MinPacketGap comes from
        /// UpdateTimeGapRange or ConvertPGTime, and MinIterationTimeGap from UpdateITGRange.
        /// </summary>
        uint m_nMinPacketGap;
        uint m_nMinIterationTimeGap;
        /// <summary>
        /// Button enable flags. The add and delete methods keep them in step with the 31-entry cap
        /// and with an empty list.
        /// </summary>
        bool m_bIsDeleteInstEnabled = false;
        bool m_bIsDeleteLoopEnabled = false;
        bool m_bIsAddInstEnabled = true;
        bool m_bIsAddLoopEnabled = true;
        /// <summary>
        /// Stop is 1 and NotStop is 0, matching the uint StopInstruction that
        /// SetInstructionInformation writes and GetInstructionInformation parses back.
        /// </summary>
        [Flags]
        public enum eStopInstruction
        {
            [EnumDescription("True")]
            Stop = 1,
            [EnumDescription("False")]
            NotStop = 0
        }

        /// <summary>
        /// Each command is created lazily on first access and then reused.
        /// </summary>
        ICommand m_cmdAddInstruction;
        ICommand m_cmdAddSelectedIQFile;
        ICommand m_cmdDeleteIQFile;
        bool m_bIsStopInstruction = true;
        /// <summary>
        /// Used as the burst size in UpdateITGRange only when the family is CUSTOM.
        /// </summary>
        int m_strBurstSize = 60000;

        /// <summary>
        /// Set only by the StopInstructionUI setter, which stores true for NotStop and false for
        /// Stop.
        /// </summary>
        public bool IsStopInstruction
        {
            get
            {
                return m_bIsStopInstruction;
            }
            set
            {
                m_bIsStopInstruction = value;
                OnPropertyChanged("IsStopInstruction");
            }
        }

        public String DataChannelName
        {
            get
            {
                return m_strDataChannelName;
            }
            set
            {
                m_strDataChannelName = value;
                OnPropertyChanged("DataChannelName");
            }
        }

        /// <summary>
        /// A non-empty value is added to the file list at once, before the change notification
        /// fires. Assigning the same path again adds a second entry. An empty string adds nothing,
        /// and null throws at the Length check.
        /// </summary>
        public String IQSelectedFile
        {
            get
            {
                return m_strIQSelectedFile;
            }
            set
            {
                m_strIQSelectedFile = value;
                if (IQSelectedFile.Length > 0)
                {
                    AddSelectedFile();
                }
                OnPropertyChanged("IQSelectedFile");
            }
        }

        /// <summary>
        /// The collection is never replaced, only cleared and refilled, so UI bindings to it stay
        /// valid.
        /// </summary>
        public ObservableCollection<PhoenixIQDataFile> lstSelectedIQFiles
        {
            get
            {
                return m_lstSelectedIQFiles;
            }
        }

        /// <summary>
        /// After storing the value, the setter re-derives word length, pairs and frequency mask for
        /// the current family, and recounts every file's payloads. It leaves m_bIsFormatChanged
        /// alone, so the sample frequency is not reset.
        /// </summary>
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
                UpdateOverAirFormatSubFamily(true);
            }
        }

        /// <summary>
        /// ConvertPGTime runs on every assignment, even when the unit is unchanged. It rescales
        /// PacketGapUI and every instruction's PacketGap into the new unit.
        /// </summary>
        public PhoenixCommonSupport.eTimeUnit TimeUnit
        {
            get
            {
                return m_eTimeUnit;
            }
            set
            {
                m_eTimeUnit = value;
                OnPropertyChanged("TimeUnit");
                ConvertPGTime(TimeUnit);
            }
        }

        public bool IsTimeUnitEnable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The extension warnings test IQSelectedFile, the last chosen path, not the files in the
        /// list. They appear only on a real change with the debug feature off, and they do not
        /// block the change. Everything after the if runs on every assignment. That means
        /// re-setting the same family still resets the sample frequency to the format default and
        /// recounts payloads.
        /// </summary>
        public PhoenixCommonSupport.eIQAirFormatFamily TrafficTemplateType
        {
            get
            {
                return m_eTrafficTemplateType;
            }
            set
            {
                string extention = ".wfm";
                // Contains matches the extension anywhere in the path. Only all-lower and
                // all-upper spellings are caught.
                bool checkWFMFile = IQSelectedFile.Contains(extention) || IQSelectedFile.Contains(extention.ToUpper());
                bool checkASCIIFile = IQSelectedFile.Contains(".txt") || IQSelectedFile.Contains(".TXT");
                bool isDebug = PhoenixCommonSupport.IsDebug(PhoenixCommonSupport.eDebugFeature.ASCIIWfmFile);
                if (m_eTrafficTemplateType != value)
                {
                    m_eTrafficTemplateType = value;
                    if (!isDebug)
                    {
                        if (checkWFMFile && (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM))
                            MessageBox.Show("WFM File Type not supported for Custom Type");
                        if (checkASCIIFile && (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM))
                            MessageBox.Show("Ascii File Type not supported for Custom Type");
                    }
                    OnPropertyChanged("TrafficTemplateType");
                    OnPropertyChanged("IsStandardCustom");
                }
                m_bIsFormatChanged = true;
                UpdateOverAirFormatSubFamily(true);
                // For CUSTOM, UpdateOverAirFormatSubFamily leaves word length and pairs untouched,
                // so these two assignments give CUSTOM its values. Each of them also recounts the
                // files, which under CUSTOM first programs the length and pair on the link.
                if (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM)
                {
                    SelectedIQWorldLength = CustomIQWord;
                    SelectedIQPairs = CustomIQPair;
                }
            }
        }

        public PhoenixCommonSupport.eDLCChannels SelectedDLCNumber
        {
            get
            {
                return m_eSelectedDLCNumber;
            }
            set
            {
                m_eSelectedDLCNumber = value;
                OnPropertyChanged("SelectedDLCNumber");
            }
        }

        /// <summary>
        /// Every assignment recounts all listed files through UpdatePayloadCount, which queries the
        /// communication manager. Any exception it throws leaves this setter after the field is
        /// already stored. Setting word length and then pairs recounts twice, first with the new
        /// length and the old pair count.
        /// </summary>
        public int SelectedIQWorldLength
        {
            get
            {
                return m_strSelectedIQWorldLength;
            }
            set
            {
                m_strSelectedIQWorldLength = value;
                OnPropertyChanged("SelectedIQWorldLength");

                // Keeps the remembered CUSTOM value current, so leaving CUSTOM and returning
                // restores what the user last entered.
                if (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM)
                    CustomIQWord = SelectedIQWorldLength;

                if (lstSelectedIQFiles != null && lstSelectedIQFiles.Count > 0)
                    foreach (PhoenixIQDataFile item in lstSelectedIQFiles)
                    {
                        UpdatePayloadCount(item);
                    }
            }
        }

        /// <summary>
        /// Same cascade as SelectedIQWorldLength: store, notify, remember for CUSTOM, then recount
        /// every file.
        /// </summary>
        public int SelectedIQPairs
        {
            get
            {
                return m_strSelectedIQPairs;
            }
            set
            {
                m_strSelectedIQPairs = value;
                OnPropertyChanged("SelectedIQPairs");

                if (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM)
                    CustomIQPair = SelectedIQPairs;

                if (lstSelectedIQFiles != null && lstSelectedIQFiles.Count > 0)
                    foreach (PhoenixIQDataFile item in lstSelectedIQFiles)
                    {
                        UpdatePayloadCount(item);
                    }
            }
        }

        /// <summary>
        /// UpdateITGRange(true) recomputes MinIterationTimeGap and raises each instruction's
        /// IterationTimeGap to at least its own new minimum. It never lowers a gap.
        /// </summary>
        public PhoenixCommonSupport.eSampleFrequency SelectedSampleFrequency
        {
            get
            {
                return m_strSelectedSampleFrequency;
            }
            set
            {
                m_strSelectedSampleFrequency = value;
                OnPropertyChanged("SelectedSampleFrequency");
                UpdateITGRange(true);
            }
        }

        /// <summary>
        /// Virtual, so a derived model can override it. UpdateOverAirFormatSubFamily sets it from
        /// UpdateIQData on every format or direction change.
        /// </summary>
        public virtual PhoenixCommonSupport.eSampleFrequency SampleFreqDisabledMaskForLSR
        {
            get
            {
                return m_eSampleFreqDisabledMaskForLSR;
            }
            set
            {
                m_eSampleFreqDisabledMaskForLSR = value;
                OnPropertyChanged("SampleFreqDisabledMaskForLSR");
            }
        }

        public decimal ScaleIQ
        {
            get
            {
                return m_decScaleIQ;
            }
            set
            {
                m_decScaleIQ = value;
                OnPropertyChanged("ScaleIQ");
            }
        }

        /// <summary>
        /// Serialized and sent under "ContinousMode", not under this property's name.
        /// </summary>
        public bool IsDiscontinousTransmission
        {
            get
            {
                return m_bIsDiscontinousTransmission;
            }
            set
            {
                m_bIsDiscontinousTransmission = value;
                OnPropertyChanged("IsDiscontinousTransmission");
            }
        }

        public int PreNumSymbol
        {
            get
            {
                return m_strPreNumSymbol;
            }
            set
            {
                m_strPreNumSymbol = value;
                OnPropertyChanged("PreNumSymbol");
            }
        }

        public int PostNumSymbol
        {
            get
            {
                return m_strPostNumSymbol;
            }
            set
            {
                m_strPostNumSymbol = value;
                OnPropertyChanged("PostNumSymbol");
            }
        }

        public eGMSKBurst GMSKBurst
        {
            get
            {
                return m_eGMSKBurst;
            }
            set
            {
                m_eGMSKBurst = value;
                OnPropertyChanged("GMSKBurst");
            }
        }

        public eGMSKBurst PSKBurst
        {
            get
            {
                return m_ePSKBurst;
            }
            set
            {
                m_ePSKBurst = value;
                OnPropertyChanged("PSKBurst");
            }
        }

        public bool IsGsmEnabled
        {
            get
            {
                return m_bIsGsmEnabled;
            }
            set
            {
                m_bIsGsmEnabled = value;
                OnPropertyChanged("IsGsmEnabled");
            }
        }

        /// <summary>
        /// The queue order here is the order ProgramIQInstructions sends instructions to hardware.
        /// </summary>
        public ObservableCollection<PhoenixDataInstructionQueueSetupModel> lstInstructionModels
        {
            get
            {
                return m_lstInstructionModels;
            }
        }

        /// <summary>
        /// The list order here is the order ProgramIQLoop sends loops to hardware.
        /// </summary>
        public ObservableCollection<PhoenixDataInstructionLoopSetupModel> lstLoopModels
        {
            get
            {
                return m_LoopModels;
            }
        }

        /// <summary>
        /// Each assignment loads the instruction's values into the editing properties via
        /// GetInstructionInformation. Assigning null leaves those properties as they were.
        /// </summary>
        public PhoenixDataInstructionQueueSetupModel SelectedIQInstruction
        {
            get
            {
                return m_strSelectedIQInstruction;
            }
            set
            {
                m_strSelectedIQInstruction = value;
                OnPropertyChanged("SelectedIQInstruction");
                GetInstructionInformation();
            }
        }

        public PhoenixDataInstructionLoopSetupModel SelectedIQLoop
        {
            get
            {
                return m_strSelectedIQLoop;
            }
            set
            {
                m_strSelectedIQLoop = value;
                OnPropertyChanged("SelectedIQLoop");
            }
        }

        /// <summary>
        /// Ignored entirely, with no store and no notification, while no instruction is selected. A
        /// non-null value is also linked into the selected instruction. Null clears only this
        /// property, not the instruction's existing link.
        /// </summary>
        public PhoenixIQDataFile InstructionSelectedFile
        {
            get
            {
                return m_InstructionSelectedFile;
            }
            set
            {
                if (SelectedIQInstruction != null)
                {
                    m_InstructionSelectedFile = value;
                    OnPropertyChanged("InstructionSelectedFile");
                    if (InstructionSelectedFile != null)
                    {
                        SelectedIQInstruction.SelectedFileInInstruction = InstructionSelectedFile;
                    }
                }
            }
        }

        /// <summary>
        /// UpdateITGRange(false) refreshes MinIterationTimeGap from the new gap without touching
        /// existing instructions. The value is then copied into the selected instruction.
        /// </summary>
        public uint PacketGapUI
        {
            get
            {
                return m_nPacketGapUI;
            }
            set
            {
                m_nPacketGapUI = value;
                OnPropertyChanged("PacketGapUI");
                UpdateITGRange(false);
                if (bModelUIUpdate && bUIModelUpdate)
                    SetInstructionInformation();
            }
        }

        public String SelectedInstructionName
        {
            get
            {
                return m_strSelectedInstructionName;
            }
            set
            {
                m_strSelectedInstructionName = value;
                OnPropertyChanged("SelectedInstructionName");
                if (bModelUIUpdate && bUIModelUpdate)
                    SetInstructionInformation();
            }
        }

        /// <summary>
        /// The setter stores IsStopInstruction as the opposite of the enum's own sense. A value
        /// matching neither case, possible because the enum is marked Flags, leaves
        /// IsStopInstruction unchanged.
        /// </summary>
        public eStopInstruction StopInstructionUI
        {
            get
            {
                return m_eStopInstructionUI;
            }
            set
            {
                m_eStopInstructionUI = value;
                OnPropertyChanged("StopInstructionUI");
                switch (value)
                {
                    case eStopInstruction.NotStop:
                        IsStopInstruction = true;
                        break;
                    case eStopInstruction.Stop:
                        IsStopInstruction = false;
                        break;
                }
                if (bModelUIUpdate && bUIModelUpdate)
                    SetInstructionInformation();
            }
        }

        /// <summary>
        /// Copied into the selected instruction's LoopCount, along with every other editing
        /// property, through SetInstructionInformation.
        /// </summary>
        public uint LoopCntUI
        {
            get
            {
                return m_nLoopCntUI;
            }
            set
            {
                m_nLoopCntUI = value;
                OnPropertyChanged("LoopCntUI");
                if (bModelUIUpdate && bUIModelUpdate)
                    SetInstructionInformation();
            }
        }

        /// <summary>
        /// Copied into the selected instruction as IterationTimeGap. UpdateITGRange(true) can later
        /// raise it, but never lowers it.
        /// </summary>
        public uint IterationTimeGapUI
        {
            get
            {
                return m_nIterationTimeGapUI;
            }
            set
            {
                m_nIterationTimeGapUI = value;
                OnPropertyChanged("IterationTimeGapUI");
                if (bModelUIUpdate && bUIModelUpdate)
                    SetInstructionInformation();
            }
        }

        public uint IterationTimeStartUI
        {
            get
            {
                return m_nIterationTimeStartUI;
            }
            set
            {
                m_nIterationTimeStartUI = value;
                OnPropertyChanged("IterationTimeStartUI");
                if (bModelUIUpdate && bUIModelUpdate)
                    SetInstructionInformation();
            }
        }

        /// <summary>
        /// Only set through this setter, for UI binding.
        /// </summary>
        public bool IsAddFileEnabled
        {
            get
            {
                return m_bIsAddFileEnabled;
            }
            set
            {
                m_bIsAddFileEnabled = value;
                OnPropertyChanged("IsAddFileEnabled");
            }
        }

        public uint MinPacketGap
        {
            get
            {
                return m_nMinPacketGap;
            }
            set
            {
                m_nMinPacketGap = value;
                OnPropertyChanged("MinPacketGap");
            }
        }

        public uint MinIterationTimeGap
        {
            get
            {
                return m_nMinIterationTimeGap;
            }
            set
            {
                m_nMinIterationTimeGap = value;
                OnPropertyChanged("MinIterationTimeGap");
            }
        }

        public bool IsDeleteInstEnabled
        {
            get
            {
                return m_bIsDeleteInstEnabled;
            }
            set
            {
                m_bIsDeleteInstEnabled = value;
                OnPropertyChanged("IsDeleteInstEnabled");
            }
        }

        public bool IsDeleteLoopEnabled
        {
            get
            {
                return m_bIsDeleteLoopEnabled;
            }
            set
            {
                m_bIsDeleteLoopEnabled = value;
                OnPropertyChanged("IsDeleteLoopEnabled");
            }
        }

        public bool IsAddInstEnabled
        {
            get
            {
                return m_bIsAddInstEnabled;
            }
            set
            {
                m_bIsAddInstEnabled = value;
                OnPropertyChanged("IsAddInstEnabled");
            }
        }

        public bool IsAddLoopEnabled
        {
            get
            {
                return m_bIsAddLoopEnabled;
            }
            set
            {
                m_bIsAddLoopEnabled = value;
                OnPropertyChanged("IsAddLoopEnabled");
            }
        }

        /// <summary>
        /// True for every family outside the five listed, not only CUSTOM. It has no setter, so the
        /// TrafficTemplateType setter raises its change notification.
        /// </summary>
        public bool IsStandardCustom
        {
            get
            {
                return (m_eTrafficTemplateType != PhoenixCommonSupport.eIQAirFormatFamily.LTE_FDD &&
                    m_eTrafficTemplateType != PhoenixCommonSupport.eIQAirFormatFamily.LTE_TDD &&
                    m_eTrafficTemplateType != PhoenixCommonSupport.eIQAirFormatFamily.WCDMA &&
                    m_eTrafficTemplateType != PhoenixCommonSupport.eIQAirFormatFamily.GSM_EDGE &&
                    m_eTrafficTemplateType != PhoenixCommonSupport.eIQAirFormatFamily.GSM_EDGE_HUGE);
            }
        }

        /// <summary>
        /// Assigning it does not recompute MinIterationTimeGap. The next UpdateITGRange call picks
        /// it up when the family is CUSTOM.
        /// </summary>
        public int BurstSize
        {
            get
            {
                return m_strBurstSize;
            }
            set
            {
                m_strBurstSize = value;
                OnPropertyChanged("BurstSize");
            }
        }

        /// <summary>
        /// Only stores the channel name and module and sets Name. No UI is built and no hardware is
        /// touched until the other methods run.
        /// </summary>
        public PhoenixTrafficFlowSetupModel(PhoenixExerciserModule p_objExerciserModel, String p_strDataChannelName)
        {
            this.DataChannelName = p_strDataChannelName;
            m_objExerciserModel = p_objExerciserModel;
            this.Name = "PhoenixTrafficFlowSetupModel";
        }

        /// <summary>
        /// Serializing also copies every IQ file into a fixed folder, through GetIQDataFileList, so
        /// it touches the disk and can throw on I/O errors. XElement places attributes and child
        /// elements correctly regardless of their position in the list, and a null child is
        /// ignored. TimeUnit is not written, so a reload keeps the instance's current unit.
        /// </summary>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            return new XElement("FrameTrafficFlowModel"
                , new XAttribute("DataChannel", this.DataChannelName.ToString())
                , new XAttribute("InstructionCount", m_lstInstructionModels.Count.ToString())
                , GetDataInstructionQueue()
                , GetInstructionLoop()
                , new XAttribute("IQFileName", IQSelectedFile)
                , GetIQDataFileList()
                , new XAttribute("DLCNumber", SelectedDLCNumber.ToString())
                , new XAttribute("Direction", this.Direction.ToString())
                , new XAttribute("Standard", this.TrafficTemplateType.ToString())
                , new XAttribute("SampleFrequency", this.SelectedSampleFrequency.ToString())
                , new XAttribute("ScaleIQ", this.ScaleIQ.ToString())
                , new XAttribute("ContinousMode", IsDiscontinousTransmission.ToString())
                , new XAttribute("PreValue", PreNumSymbol.ToString())
                , new XAttribute("PostValue", PostNumSymbol.ToString())
                , new XAttribute("GmskBurst", this.GMSKBurst.ToString())
                , new XAttribute("PskBurst", this.PSKBurst.ToString())
                , new XAttribute("IsGsmEnabled", this.IsGsmEnabled.ToString())
                , new XAttribute("SelectedIQPairs", this.SelectedIQPairs.ToString())
                , new XAttribute("SelectedIQWorldLength", this.SelectedIQWorldLength.ToString())
                , new XAttribute("BurstSize", this.BurstSize.ToString())
                , p_bSerializeChildren ? SerializeChildren() : null
                );
        }

        /// <summary>
        /// Reads FrameTrafficFlowModel children of p_xe and applies only those whose DataChannel
        /// matches this instance. The setter order matters. TrafficTemplateType resets the sample
        /// frequency, so SampleFrequency is applied after it. Saved word length and pairs come
        /// after the format defaults so they win. A missing attribute or bad value throws into the
        /// catch, which shows the message and skips all remaining steps, including hardware
        /// programming.
        /// </summary>
        public override void ReInitializeModel(XElement p_xe)
        {
            System.Collections.Generic.IEnumerable<XElement> lstXAirFormat = p_xe.Elements("FrameTrafficFlowModel");
            if ((lstXAirFormat != null) && (lstXAirFormat.Count<XElement>() > 0))
            {
                try
                {
                    foreach (System.Xml.Linq.XElement xeTrafficFlow in lstXAirFormat)
                    {
                        // When several elements match this channel, later ones overwrite earlier
                        // ones.
                        if (this.DataChannelName == xeTrafficFlow.Attribute("DataChannel").Value)
                        {
                            SelectedDLCNumber = (PhoenixCommonSupport.eDLCChannels)Enum.Parse(typeof(PhoenixCommonSupport.eDLCChannels), xeTrafficFlow.Attribute("DLCNumber").Value);
                            Direction = (PhoenixCommonSupport.eAirFormatDirection)Enum.Parse(typeof(PhoenixCommonSupport.eAirFormatDirection), xeTrafficFlow.Attribute("Direction").Value);
                            TrafficTemplateType = (PhoenixCommonSupport.eIQAirFormatFamily)Enum.Parse(typeof(PhoenixCommonSupport.eIQAirFormatFamily), xeTrafficFlow.Attribute("Standard").Value);
                            SelectedSampleFrequency = (PhoenixCommonSupport.eSampleFrequency)Enum.Parse(typeof(PhoenixCommonSupport.eSampleFrequency), xeTrafficFlow.Attribute("SampleFrequency").Value);
                            ScaleIQ = System.Convert.ToDecimal(xeTrafficFlow.Attribute("ScaleIQ").Value);
                            IsDiscontinousTransmission = System.Convert.ToBoolean(xeTrafficFlow.Attribute("ContinousMode").Value);
                            PreNumSymbol = System.Convert.ToInt32(xeTrafficFlow.Attribute("PreValue").Value);
                            PostNumSymbol = System.Convert.ToInt32(xeTrafficFlow.Attribute("PostValue").Value);
                            GMSKBurst = (eGMSKBurst)Enum.Parse(typeof(eGMSKBurst), xeTrafficFlow.Attribute("GmskBurst").Value);
                            PSKBurst = (eGMSKBurst)Enum.Parse(typeof(eGMSKBurst), xeTrafficFlow.Attribute("PskBurst").Value);
                            IsGsmEnabled = System.Convert.ToBoolean(xeTrafficFlow.Attribute("IsGsmEnabled").Value);
                            // The file list still holds the previous files here, so these setters
                            // recount those before the list is rebuilt below.
                            SelectedIQWorldLength = System.Convert.ToInt32(xeTrafficFlow.Attribute("SelectedIQWorldLength").Value);
                            SelectedIQPairs = System.Convert.ToInt32(xeTrafficFlow.Attribute("SelectedIQPairs").Value);
                            BurstSize = System.Convert.ToInt32(xeTrafficFlow.Attribute("BurstSize").Value);

                            System.Collections.Generic.IEnumerable<XElement> lstIQFiles = xeTrafficFlow.Element("ListOfIQDataFiles").Elements();
                            lstSelectedIQFiles.Clear();
                            foreach (System.Xml.Linq.XElement xeIQFile in lstIQFiles)
                            {
                                PhoenixIQDataFile objIQDataFile = new PhoenixIQDataFile();
                                if (xeIQFile.HasAttributes)
                                {
                                    objIQDataFile.IQFileName = xeIQFile.Attribute("IQFileName").Value;
                                    objIQDataFile.IQFilePath = xeIQFile.Attribute("IQFilePath").Value;
                                    // A missing file is reported and skipped. Instructions that
                                    // name it find no match and stay without a linked file.
                                    if (!System.IO.File.Exists(objIQDataFile.IQFilePath))
                                    {
                                        PhoenixCommonSupport.ShowError(String.Format("File \"{0}\" doesn't exists. Can't load IQ File Settings.", objIQDataFile.IQFilePath));
                                        continue;
                                    }
                                    // Counts and offsets are taken from the XML as stored, not
                                    // recounted from the file.
                                    objIQDataFile.NumPackets = Int32.Parse(xeIQFile.Attribute("PacketCount").Value);
                                    objIQDataFile.NumSamples = Int32.Parse(xeIQFile.Attribute("SampleCount").Value);
                                    objIQDataFile.StartOffset = UInt32.Parse(xeIQFile.Attribute("PayloadStartOffset").Value);
                                    objIQDataFile.EndOffset = UInt32.Parse(xeIQFile.Attribute("PayloadEndOffset").Value);
                                }
                                lstSelectedIQFiles.Add(objIQDataFile);
                            }

                            // instructionFileName carries over between iterations. An instruction
                            // element without attributes therefore matches the previous
                            // instruction's file name.
                            System.Collections.Generic.IEnumerable<XElement> lstInstruction = xeTrafficFlow.Element("ListOfDataInstruction").Elements();
                            string instructionFileName = string.Empty;
                            lstInstructionModels.Clear();
                            foreach (System.Xml.Linq.XElement xeInstruction in lstInstruction)
                            {
                                PhoenixDataInstructionQueueSetupModel objDataQueue = new PhoenixDataInstructionQueueSetupModel();
                                if (xeInstruction.HasAttributes)
                                {
                                    objDataQueue.InstructionName = xeInstruction.Attribute("InstructionName").Value;
                                    objDataQueue.InstructionCount = Int32.Parse(xeInstruction.Attribute("InstructionCount").Value);
                                    objDataQueue.IterationStartTime = UInt32.Parse(xeInstruction.Attribute("ITSTime").Value);
                                    objDataQueue.IterationTimeGap = UInt32.Parse(xeInstruction.Attribute("ITGTime").Value);
                                    objDataQueue.LoopCount = UInt32.Parse(xeInstruction.Attribute("LoopCount").Value);
                                    objDataQueue.PacketGap = UInt32.Parse(xeInstruction.Attribute("PacketGap").Value);
                                    objDataQueue.StopInstruction = UInt32.Parse(xeInstruction.Attribute("StopInstruction").Value);
                                    instructionFileName = xeInstruction.Attribute("IQFileName").Value;
                                }
                                lstInstructionModels.Add(objDataQueue);
                                // Selecting each new instruction loads it into the editing
                                // properties. The InstructionSelectedFile setter then links the
                                // matching file into it, because only the selected instruction
                                // receives a link. The selection ends on the last instruction
                                // read. If several files share the name, the last match wins.
                                SelectedIQInstruction = lstInstructionModels[lstInstructionModels.Count() - 1];

                                if (lstSelectedIQFiles.Count() > 0)
                                {
                                    foreach (var item in lstSelectedIQFiles)
                                    {
                                        if (item.IQFileName == instructionFileName)
                                            InstructionSelectedFile = item;
                                    }
                                }
                            }

                            // Loops are linked to files directly below, not through a selection
                            // property.
                            System.Collections.Generic.IEnumerable<XElement> lstLoop = xeTrafficFlow.Element("ListOfDataLoop").Elements();
                            lstLoopModels.Clear();
                            foreach (System.Xml.Linq.XElement xeLoop in lstLoop)
                            {
                                PhoenixDataInstructionLoopSetupModel objDataLoop = new PhoenixDataInstructionLoopSetupModel();
                                if (xeLoop.HasAttributes)
                                {
                                    objDataLoop.LoopName = xeLoop.Attribute("LoopName").Value;
                                    objDataLoop.StartTime = UInt32.Parse(xeLoop.Attribute("StartTime").Value);
                                    objDataLoop.LoopCount = UInt32.Parse(xeLoop.Attribute("LoopCount").Value);
                                    objDataLoop.LoopWait = UInt32.Parse(xeLoop.Attribute("LoopWait").Value);
                                    objDataLoop.Start = UInt32.Parse(xeLoop.Attribute("Start").Value);
                                    objDataLoop.End = UInt32.Parse(xeLoop.Attribute("End").Value);
                                }
                                lstLoopModels.Add(objDataLoop);
                                SelectedIQLoop = lstLoopModels[lstLoopModels.Count() - 1];

                                if (lstSelectedIQFiles.Count() > 0)
                                {
                                    foreach (var item in lstSelectedIQFiles)
                                    {
                                        // The string conversion of a missing XAttribute yields
                                        // null instead of throwing, so a loop without IQFileName
                                        // simply gets no link.
                                        if (item.IQFileName == (string)xeLoop.Attribute("IQFileName"))
                                            objDataLoop.SelectedFileInInstruction = item;
                                    }
                                }
                            }
                        }
                    }

                    // Programming runs after the loop even if no element matched this channel, and
                    // then sends the current state.
                    int channel = 0;
                    if (DataChannelName == "Data Channel 2")
                        channel = 1;
                    // Files go first because ProgramIQDataFile fills each file's start and end
                    // offsets, and ProgramIQInstructions sends those offsets.
                    ProgramIQDataFile(channel);
                    ProgramIQInstructions(channel);
                    ProgramIQLoop(channel);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
            else
                MessageBox.Show("Cant't Reload PhoenixIQData. Did not Find FrameTrafficFlowModel Element in XML file.");
        }

        /// <summary>
        /// A new UI object is built on every call. UpdateOverAirFormatSubFamily(false) skips only
        /// its own final recount loop; for non-CUSTOM families the word-length and pairs setters
        /// still recount the files.
        /// </summary>
        public PhoenixTrafficFlowSetupUI GetReperesentationGui()
        {
            objTrafficFlow = new PhoenixTrafficFlowSetupUI();
            UpdateOverAirFormatSubFamily(false);
            objTrafficFlow.UpdateDisplay(this);
            return objTrafficFlow;
        }

        /// <summary>
        /// Clears all instructions on the channel first, and gives up if that fails. Each
        /// instruction is sent as a name-to-uint dictionary, including the linked file's payload
        /// offsets. An instruction without a file is allowed only when StopInstruction is 1, which
        /// sends zero offsets. Otherwise an error is shown and the method returns, so earlier
        /// instructions stay programmed and later ones are not sent. A failure while sending one
        /// instruction is shown and the loop continues.
        /// </summary>
        public void ProgramIQInstructions(int p_nChannelID)
        {
            try
            {
                PhoenixCommunicationMgr.GetInstance().ClearAllDLCInstructions(m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

            for (int ikspc = 0; ikspc < lstInstructionModels.Count(); ikspc++)
            {
                PhoenixDataInstructionQueueSetupModel objIquDataQueue = lstInstructionModels[ikspc];

                Dictionary<String, UInt32> hashIQInstructions = new Dictionary<String, UInt32>();
                UInt32 unValue = 0;
                unValue = objIquDataQueue.StopInstruction;
                hashIQInstructions.Add("StopInstruction", unValue);
                unValue = objIquDataQueue.LoopCount;
                hashIQInstructions.Add("LoopCount", unValue);
                unValue = objIquDataQueue.IterationStartTime;
                hashIQInstructions.Add("ITSTime", unValue);
                unValue = objIquDataQueue.IterationTimeGap;
                hashIQInstructions.Add("ITGTime", unValue);
                unValue = objIquDataQueue.PacketGap;
                hashIQInstructions.Add("PacketGap", unValue);

                PhoenixIQDataFile fileSelected = lstInstructionModels[ikspc].SelectedFileInInstruction;
                // Reset so that a stop instruction without a file sends 0 for both offsets.
                unValue = 0;
                if (fileSelected != null)
                {
                    unValue = fileSelected.StartOffset;
                    hashIQInstructions.Add("PayloadStartOffset", unValue);
                    unValue = fileSelected.EndOffset;
                    hashIQInstructions.Add("PayloadEndOffset", unValue);
                }
                else
                {
                    if (objIquDataQueue.StopInstruction == 1)
                    {
                        hashIQInstructions.Add("PayloadStartOffset", unValue);
                        hashIQInstructions.Add("PayloadEndOffset", unValue);
                    }
                    else
                    {
                        PhoenixCommonSupport.ShowError(String.Format("Please select a valid IQ file for instruction {0}", objIquDataQueue.InstructionCount));
                        return;
                    }
                }

                try
                {
                    PhoenixCommunicationMgr.GetInstance().ProgramIQInstruction(m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID, hashIQInstructions);
                }
                catch (Exception ex)
                {
                    PhoenixCommonSupport.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears all loops on the channel first, and gives up if that fails. Each loop sends five
        /// values. A loop's linked file is not sent. A failure on one loop is shown and the next
        /// loop is still sent.
        /// </summary>
        public void ProgramIQLoop(int p_nChannelID)
        {
            try
            {
                PhoenixCommunicationMgr.GetInstance().ClearAllDLCInstructionLoops(m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

            for (int ikspc = 0; ikspc < lstLoopModels.Count(); ikspc++)
            {
                PhoenixDataInstructionLoopSetupModel objIqDataLoop = lstLoopModels[ikspc];

                Dictionary<String, UInt32> hashIqLoopInstructions = new Dictionary<String, UInt32>();
                UInt32 unValue = 0;
                unValue = objIqDataLoop.LoopCount;
                hashIqLoopInstructions.Add("LoopCount", unValue);
                unValue = objIqDataLoop.LoopWait;
                hashIqLoopInstructions.Add("LoopWait", unValue);
                unValue = objIqDataLoop.StartTime;
                hashIqLoopInstructions.Add("StartTime", unValue);
                unValue = objIqDataLoop.Start;
                hashIqLoopInstructions.Add("Start", unValue);
                unValue = objIqDataLoop.End;
                hashIqLoopInstructions.Add("End", unValue);

                try
                {
                    PhoenixCommunicationMgr.GetInstance().ProgramIQLoop(m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID, hashIqLoopInstructions);
                }
                catch (Exception ex)
                {
                    PhoenixCommonSupport.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Clears the channel's IQ payload first, and gives up if that fails. Each file is then
        /// sent with the shared format settings plus its own path. The manager returns start and
        /// end offsets, which are stored on the file for ProgramIQInstructions. An exception shows
        /// an error and returns, leaving the remaining files unsent and their offsets unchanged.
        /// </summary>
        public void ProgramIQDataFile(int p_nChannelID)
        {
            int unStart = 0, unEnd = 0, unPayloadCount = 0;

            try
            {
                PhoenixCommunicationMgr.GetInstance().ClearIQPayload(m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

            foreach (PhoenixIQDataFile fileData in lstSelectedIQFiles)
            {
                Dictionary<String, String> hashIQData = new Dictionary<string, string>();
                hashIQData.Add("GmskBurst", ((int)GMSKBurst).ToString());
                hashIQData.Add("PskBurst", ((int)PSKBurst).ToString());
                hashIQData.Add("PreValue", PreNumSymbol.ToString());
                hashIQData.Add("PostValue", PostNumSymbol.ToString());
                hashIQData.Add("IsGsmEnabled", IsGsmEnabled.ToString());
                hashIQData.Add("Direction", Direction.ToString());
                hashIQData.Add("AirFormatFamily", TrafficTemplateType.ToString());
                hashIQData.Add("SampleFrequency", SelectedSampleFrequency.ToString());
                hashIQData.Add("DLCNumber", SelectedDLCNumber.ToString());
                hashIQData.Add("TimeUnit", TimeUnit.ToString());
                // Example: ScaleIQ 1.25 gives 12.5, which the int cast truncates to 12.
                int pValue = (int)(ScaleIQ * 10);
                hashIQData.Add("IQFilePath", fileData.IQFilePath);
                hashIQData.Add("ContinousMode", IsDiscontinousTransmission.ToString());
                hashIQData.Add("ScaleIQ", pValue.ToString());
                hashIQData.Add("SelectedIQWorldLength", SelectedIQWorldLength.ToString());
                hashIQData.Add("SelectedIQPairs", SelectedIQPairs.ToString());
                hashIQData.Add("BurstSize", BurstSize.ToString());
                hashIQData.Add("TrafficTemplateType", TrafficTemplateType.ToString());
                try
                {
                    // Unlike the TrafficTemplateType setter, only the lower-case ".wfm" spelling
                    // is tested here.
                    string extention = ".wfm";
                    bool checkWFMFile = IQSelectedFile.Contains(extention);
                    bool checkASCIIFile = IQSelectedFile.Contains(".txt") || IQSelectedFile.Contains(".TXT");
                    bool isDebug = PhoenixCommonSupport.IsDebug(PhoenixCommonSupport.eDebugFeature.ASCIIWfmFile);

                    if (!isDebug && checkWFMFile && (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM))
                        MessageBox.Show("WFM File Type not supported for Custom Type");
                    else if (!isDebug && checkASCIIFile && (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM))
                        MessageBox.Show("Ascii File Type not supported for Custom Type");
                    else
                        PhoenixCommunicationMgr.GetInstance().ProgramIQDataFile(m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID, hashIQData, out unStart, out unEnd, out unPayloadCount);
                }
                catch (Exception ex)
                {
                    PhoenixCommonSupport.ShowError(ex.Message);
                    return;
                }

                // The offsets are declared outside the loop. When a warning skips the call, this
                // file receives the previous file's offsets, or zero for the first file.
                fileData.StartOffset = (UInt32)unStart;
                fileData.EndOffset = (UInt32)unEnd;
            }
        }

        /// <summary>
        /// A linked file is stored by name only, or as an empty string when there is none.
        /// ReInitializeModel relinks instructions by matching that name against the reloaded file
        /// list.
        /// </summary>
        private XElement GetDataInstructionQueue()
        {
            XElement xlDataInstructionQueue = new XElement("ListOfDataInstruction",
                new XAttribute("Class", GetType().Name),
                new XAttribute("DataInstructionsCount", lstInstructionModels.Count.ToString()));
            string strFileData = string.Empty;
            foreach (PhoenixDataInstructionQueueSetupModel objInstruction in lstInstructionModels)
            {
                strFileData = string.Empty;
                if (objInstruction.SelectedFileInInstruction != null)
                    strFileData = objInstruction.SelectedFileInInstruction.IQFileName;

                XElement xlInstruction = new XElement("DataInstruction",
                    new XAttribute("InstructionName", objInstruction.InstructionName),
                    new XAttribute("InstructionCount", objInstruction.InstructionCount),
                    new XAttribute("ITSTime", objInstruction.IterationStartTime),
                    new XAttribute("ITGTime", objInstruction.IterationTimeGap),
                    new XAttribute("LoopCount", objInstruction.LoopCount),
                    new XAttribute("PacketGap", objInstruction.PacketGap),
                    new XAttribute("StopInstruction", objInstruction.StopInstruction),
                    new XAttribute("IQFileName", strFileData));
                xlDataInstructionQueue.Add(xlInstruction);
            }
            return xlDataInstructionQueue;
        }

        /// <summary>
        /// Same layout as the instruction list. A loop's file link is kept by name, and
        /// ReInitializeModel restores it by name.
        /// </summary>
        private XElement GetInstructionLoop()
        {
            XElement xlDataLoopQueue = new XElement("ListOfDataLoop",
                new XAttribute("Class", GetType().Name),
                new XAttribute("LoopInstructionsCount", lstLoopModels.Count.ToString()));
            string strFileData = string.Empty;
            foreach (PhoenixDataInstructionLoopSetupModel objLoop in lstLoopModels)
            {
                strFileData = string.Empty;
                if (objLoop.SelectedFileInInstruction != null)
                    strFileData = objLoop.SelectedFileInInstruction.IQFileName;

                XElement xlLoop = new XElement("DataLoop",
                    new XAttribute("LoopName", objLoop.LoopName),
                    new XAttribute("StartTime", objLoop.StartTime),
                    new XAttribute("LoopWait", objLoop.LoopWait),
                    new XAttribute("LoopCount", objLoop.LoopCount),
                    new XAttribute("Start", objLoop.Start),
                    new XAttribute("End", objLoop.End),
                    new XAttribute("IQFileName", strFileData));
                xlDataLoopQueue.Add(xlLoop);
            }
            return xlDataLoopQueue;
        }

        /// <summary>
        /// Each file is copied into one fixed folder, which is created when absent, and the XML
        /// records the copy's path, so a reload reads the copy. Two files with the same IQFileName
        /// from different folders land on one path, and the later copy overwrites the earlier. A
        /// failed copy throws out of Serialize.
        /// </summary>
        private XElement GetIQDataFileList()
        {
            XElement objXmlElement = new XElement("ListOfIQDataFiles",
                new XAttribute("Class", GetType().Name),
                new XAttribute("IQDataFileCount", lstSelectedIQFiles.Count.ToString()));
            string iqFilePath = @"C:\ProgramData\Agilent\JALMEVIA\IQ Data Files\";
            string filename = string.Empty;

            if (!System.IO.Directory.Exists(iqFilePath))
            {
                System.IO.Directory.CreateDirectory(iqFilePath);
            }

            foreach (PhoenixIQDataFile objIQDataFile in lstSelectedIQFiles)
            {
                filename = System.IO.Path.Combine(iqFilePath, objIQDataFile.IQFileName);
                // A file that already sits in the folder is kept as it is: deleting it would delete the source.
                if (!string.Equals(System.IO.Path.GetFullPath(objIQDataFile.IQFilePath), System.IO.Path.GetFullPath(filename), StringComparison.OrdinalIgnoreCase))
                {
                    // When source and target differ, an existing file of that name in the folder
                    // is replaced.
                    if (System.IO.File.Exists(filename))
                    {
                        System.IO.File.Delete(filename);
                    }

                    System.IO.File.Copy(objIQDataFile.IQFilePath, filename, true);
                }

                XElement objXmlIQDataFile = new XElement("IQDataFile",
                    new XAttribute("IQFileName", objIQDataFile.IQFileName),
                    new XAttribute("IQFilePath", filename),
                    new XAttribute("PacketCount", objIQDataFile.NumPackets),
                    new XAttribute("SampleCount", objIQDataFile.NumSamples),
                    new XAttribute("PayloadStartOffset", objIQDataFile.StartOffset),
                    new XAttribute("PayloadEndOffset", objIQDataFile.EndOffset)
                    );
                objXmlElement.Add(objXmlIQDataFile);
            }
            return objXmlElement;
        }

        /// <summary>
        /// The command parameter text selects the action. Unknown text does nothing, and a null
        /// parameter throws at ToString. Moves swap neighbours but do not rename entries; only
        /// DeleteSelectedInstruction and DeleteSelectedLoop renumber names.
        /// </summary>
        void ManipulateDataInstruction(object obj)
        {
            switch (obj.ToString())
            {
                case "AddInstruction":
                    AddDataInstruction();
                    break;
                case "AddLoop":
                    AddLoopInstruction();
                    break;
                case "DeleteInstruction":
                    DeleteSelectedInstruction();
                    break;
                case "DeleteLoop":
                    DeleteSelectedLoop();
                    break;
                case "DeleteAllInstructions":
                    DeleteAllInstructions();
                    break;
                case "DeleteAllLoop":
                    DeleteAllLoop();
                    break;
                case "MoveUpInstruction":
                    // An unselected item makes IndexOf return -1; the null check then stops the
                    // move. The higher index is removed first so the lower index stays valid.
                    // Trace: with [A,B,C] and C selected, removing 2 and 1 leaves [A]. Inserting C
                    // at 1 and B at 2 gives [A,C,B], and C is reselected at index 1, which reloads
                    // the editing properties.
                    if (m_lstInstructionModels != null && m_lstInstructionModels.Count > 1)
                    {
                        int currentIndex = m_lstInstructionModels.IndexOf(SelectedIQInstruction);
                        int replaceIndex = currentIndex - 1;
                        if (currentIndex == 0 || SelectedIQInstruction == null)
                            break;
                        PhoenixDataInstructionQueueSetupModel currentInstruction = m_lstInstructionModels[currentIndex];
                        PhoenixDataInstructionQueueSetupModel replaceInstruction = m_lstInstructionModels[replaceIndex];
                        m_lstInstructionModels.RemoveAt(currentIndex);
                        m_lstInstructionModels.RemoveAt(replaceIndex);
                        m_lstInstructionModels.Insert(replaceIndex, currentInstruction);
                        m_lstInstructionModels.Insert(currentIndex, replaceInstruction);
                        SelectedIQInstruction = m_lstInstructionModels[replaceIndex];
                    }
                    break;
                case "MoveUpLoop":
                    // Same swap as for instructions, applied to the loop list and SelectedIQLoop.
                    if (m_LoopModels != null && m_LoopModels.Count > 1)
                    {
                        int currentIndex = m_LoopModels.IndexOf(SelectedIQLoop);
                        int replaceIndex = currentIndex - 1;
                        if (currentIndex == 0 || SelectedIQLoop == null)
                            break;
                        PhoenixDataInstructionLoopSetupModel currentInstruction = m_LoopModels[currentIndex];
                        PhoenixDataInstructionLoopSetupModel replaceInstruction = m_LoopModels[replaceIndex];
                        m_LoopModels.RemoveAt(currentIndex);
                        m_LoopModels.RemoveAt(replaceIndex);
                        m_LoopModels.Insert(replaceIndex, currentInstruction);
                        m_LoopModels.Insert(currentIndex, replaceInstruction);
                        SelectedIQLoop = m_LoopModels[replaceIndex];
                    }
                    break;
                case "MoveDownInstruction":
                    if (m_lstInstructionModels != null && m_lstInstructionModels.Count > 1)
                    {
                        int currentIndex = m_lstInstructionModels.IndexOf(SelectedIQInstruction);
                        int replaceIndex = currentIndex + 1;

                        if (currentIndex == m_lstInstructionModels.Count - 1 || SelectedIQInstruction == null)
                            break;
                        PhoenixDataInstructionQueueSetupModel currentInstruction = m_lstInstructionModels[currentIndex];
                        PhoenixDataInstructionQueueSetupModel replaceInstruction = m_lstInstructionModels[replaceIndex];
                        m_lstInstructionModels.RemoveAt(replaceIndex);
                        m_lstInstructionModels.RemoveAt(currentIndex);
                        m_lstInstructionModels.Insert(currentIndex, replaceInstruction);
                        m_lstInstructionModels.Insert(replaceIndex, currentInstruction);
                        SelectedIQInstruction = m_lstInstructionModels[replaceIndex];
                    }
                    break;
                case "MoveDownLoop":
                    // Same downward swap as for instructions, applied to the loop list.
                    if (m_LoopModels != null && m_LoopModels.Count > 1)
                    {
                        int currentIndex = m_LoopModels.IndexOf(SelectedIQLoop);
                        int replaceIndex = currentIndex + 1;
                        if (currentIndex == m_LoopModels.Count - 1 || SelectedIQLoop == null)
                            break;
                        PhoenixDataInstructionLoopSetupModel currentInstruction = m_LoopModels[currentIndex];
                        PhoenixDataInstructionLoopSetupModel replaceInstruction = m_LoopModels[replaceIndex];
                        m_LoopModels.RemoveAt(replaceIndex);
                        m_LoopModels.RemoveAt(currentIndex);
                        m_LoopModels.Insert(currentIndex, replaceInstruction);
                        m_LoopModels.Insert(replaceIndex, currentInstruction);
                        SelectedIQLoop = m_LoopModels[replaceIndex];
                    }
                    break;
            }
        }

        /// <summary>
        /// Capped at 31 entries; at the cap nothing happens. The new instruction is numbered count
        /// plus one. It gets the current minimum gaps before being selected, so the editing
        /// properties show those defaults. When any file exists, the first file is linked to it.
        /// </summary>
        void AddDataInstruction()
        {
            if (m_lstInstructionModels.Count < 31)
            {
                m_nInstructionCount = m_lstInstructionModels.Count() + 1;
                PhoenixDataInstructionQueueSetupModel objQueue = new PhoenixDataInstructionQueueSetupModel
                    (m_nInstructionCount);
                m_lstInstructionModels.Add(objQueue);
                if (m_lstInstructionModels.Count > 0)
                    IsDeleteInstEnabled = true;
                if (m_lstInstructionModels.Count == 31)
                    IsAddInstEnabled = false;

                objQueue.PacketGap = MinPacketGap;
                objQueue.IterationTimeGap = MinIterationTimeGap;
                SelectedIQInstruction = m_lstInstructionModels[m_lstInstructionModels.Count() - 1];
                if (lstSelectedIQFiles.Count() > 0)
                    InstructionSelectedFile = lstSelectedIQFiles[0];
            }
        }

        /// <summary>
        /// Capped at 31 like instructions, numbered count plus one and selected. Unlike
        /// instructions it gets no default gaps and no file link.
        /// </summary>
        void AddLoopInstruction()
        {
            if (m_LoopModels.Count < 31)
            {
                m_nLoopCountHeader = m_LoopModels.Count() + 1;
                PhoenixDataInstructionLoopSetupModel objQueue = new PhoenixDataInstructionLoopSetupModel
                    (m_nLoopCountHeader);
                m_LoopModels.Add(objQueue);
                if (m_LoopModels.Count > 0)
                    IsDeleteLoopEnabled = true;
                if (m_LoopModels.Count == 31)
                    IsAddLoopEnabled = false;
                SelectedIQLoop = m_LoopModels[m_LoopModels.Count() - 1];
            }
        }

        /// <summary>
        /// After the clear, the count is always zero, so delete is disabled and add is enabled. The
        /// numbering counter and the name display are reset.
        /// </summary>
        void DeleteAllInstructions()
        {
            m_lstInstructionModels.Clear();
            if (m_lstInstructionModels.Count == 0)
                IsDeleteInstEnabled = false;
            if (m_lstInstructionModels.Count < 31)
                IsAddInstEnabled = true;
            SelectedInstructionName = "No Instruction Is Selected";
            m_nInstructionCount = 1;
        }

        /// <summary>
        /// Same reset as DeleteAllInstructions, for the loop list and its counter.
        /// </summary>
        void DeleteAllLoop()
        {
            m_LoopModels.Clear();
            if (m_LoopModels.Count == 0)
                IsDeleteLoopEnabled = false;
            if (m_LoopModels.Count < 31)
                IsAddLoopEnabled = true;
            m_nLoopCountHeader = 1;
        }

        /// <summary>
        /// The selected instruction is matched by InstructionName, not by reference, so with
        /// duplicate names the first one is removed. The collection is then cleared and refilled
        /// with the rest, each renamed to its 1-based position. Example: names 1, 2, 3 with 2
        /// deleted leave two entries renamed 1 and 2. Names entered by hand are overwritten the
        /// same way. When no name matches, the collection is left untouched.
        /// </summary>
        void DeleteSelectedInstruction()
        {
            bool isInstructionFound = false;
            if (SelectedIQInstruction != null)
            {
                List<PhoenixDataInstructionQueueSetupModel> lstInstructions = new List<PhoenixDataInstructionQueueSetupModel>();
                for (int ikspc = 0; ikspc < m_lstInstructionModels.Count(); ikspc++)
                {
                    lstInstructions.Add(m_lstInstructionModels[ikspc]);
                }
                for (int ikspc = 0; ikspc < lstInstructions.Count(); ikspc++)
                {
                    if (lstInstructions[ikspc].InstructionName == SelectedIQInstruction.InstructionName)
                    {
                        lstInstructions.Remove(lstInstructions[ikspc]);
                        isInstructionFound = true;
                        break;
                    }
                }
                if (isInstructionFound)
                {
                    int j = 0;

                    m_lstInstructionModels.Clear();
                    for (int ikspc = 0; ikspc < lstInstructions.Count(); ikspc++)
                    {
                        j++;
                        lstInstructions[ikspc].InstructionName = j.ToString();
                        // j is always ikspc plus one, so this adds the same entry that was just
                        // renamed.
                        m_lstInstructionModels.Add(lstInstructions[j - 1]);
                    }
                }

                if (m_lstInstructionModels.Count == 0)
                    IsDeleteInstEnabled = false;
                if (m_lstInstructionModels.Count < 31)
                    IsAddInstEnabled = true;
            }
        }

        /// <summary>
        /// Same name-based removal and 1-based renumbering as DeleteSelectedInstruction, applied to
        /// LoopName.
        /// </summary>
        void DeleteSelectedLoop()
        {
            bool isLoopFound = false;
            if (SelectedIQLoop != null)
            {
                List<PhoenixDataInstructionLoopSetupModel> lstLoops = new List<PhoenixDataInstructionLoopSetupModel>();
                for (int ikspc = 0; ikspc < m_LoopModels.Count(); ikspc++)
                {
                    lstLoops.Add(m_LoopModels[ikspc]);
                }
                for (int ikspc = 0; ikspc < lstLoops.Count(); ikspc++)
                {
                    if (lstLoops[ikspc].LoopName == SelectedIQLoop.LoopName)
                    {
                        lstLoops.Remove(lstLoops[ikspc]);
                        isLoopFound = true;
                        break;
                    }
                }
                if (isLoopFound)
                {
                    int j = 0;

                    m_LoopModels.Clear();
                    for (int ikspc = 0; ikspc < lstLoops.Count(); ikspc++)
                    {
                        j++;
                        lstLoops[ikspc].LoopName = j.ToString();
                        m_LoopModels.Add(lstLoops[j - 1]);
                    }
                }
                if (m_LoopModels.Count == 0)
                    IsDeleteLoopEnabled = false;
                if (m_LoopModels.Count < 31)
                    IsAddLoopEnabled = true;
            }
        }

        /// <summary>
        /// The command is always executable. The 31-entry cap is enforced inside the add methods
        /// and through the IsAdd flags.
        /// </summary>
        bool CanAddInstructions()
        {
            return true;
        }

        /// <summary>
        /// Clearing bModelUIUpdate keeps each editing setter below from writing all mirrors back
        /// into the instruction while some still hold the previous instruction's values. The
        /// PacketGapUI assignment also recomputes MinIterationTimeGap, which queries the link.
        /// StopInstruction is parsed from its number text, so 1 gives Stop and 0 gives NotStop.
        /// </summary>
        void GetInstructionInformation()
        {
            bModelUIUpdate = false;
            if (SelectedIQInstruction != null)
            {
                SelectedInstructionName = SelectedIQInstruction.InstructionName;
                InstructionSelectedFile = SelectedIQInstruction.SelectedFileInInstruction;
                StopInstructionUI = (eStopInstruction)Enum.Parse(typeof(eStopInstruction), SelectedIQInstruction.StopInstruction.ToString());
                LoopCntUI = SelectedIQInstruction.LoopCount;
                IterationTimeStartUI = SelectedIQInstruction.IterationStartTime;
                IterationTimeGapUI = SelectedIQInstruction.IterationTimeGap;
                PacketGapUI = SelectedIQInstruction.PacketGap;
            }
            bModelUIUpdate = true;
        }

        /// <summary>
        /// All six editing values are copied together, whichever one changed. The file link is
        /// handled separately by InstructionSelectedFile.
        /// </summary>
        void SetInstructionInformation()
        {
            if (SelectedIQInstruction != null)
            {
                SelectedIQInstruction.InstructionName = SelectedInstructionName;
                // Stop writes 1 and NotStop writes 0, the values ProgramIQInstructions compares
                // against.
                SelectedIQInstruction.StopInstruction = (uint)(int)StopInstructionUI;
                SelectedIQInstruction.IterationStartTime = IterationTimeStartUI;
                SelectedIQInstruction.IterationTimeGap = IterationTimeGapUI;
                SelectedIQInstruction.PacketGap = PacketGapUI;
                SelectedIQInstruction.LoopCount = LoopCntUI;
            }
        }

        /// <summary>
        /// The frequency mask is applied on every call. Format word length and pairs are applied
        /// only outside CUSTOM, and each of those setters recounts the files. Only after a format
        /// change are the packet-gap minimum and the format's sample frequency applied. The sample
        /// frequency setter in turn recomputes MinIterationTimeGap and raises instruction gaps.
        /// </summary>
        private void UpdateOverAirFormatSubFamily(bool p_bUpdateCount)
        {
            int worldLength = 12;
            int pairs = 20;
            PhoenixCommonSupport.eSampleFrequency freqDisabledMaskForLSR;
            PhoenixCommonSupport.eSampleFrequency sampleFrequency;
            PhoenixCommonSupport.eIQAirFormatFamily airFormatFamily;
            PhoenixCommonSupport.UpdateIQData(m_eTrafficTemplateType, m_eAirFormatDirection, out worldLength, out pairs, out freqDisabledMaskForLSR, out sampleFrequency, out airFormatFamily);
            if (TrafficTemplateType != PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM)
            {
                SelectedIQWorldLength = worldLength;
                SelectedIQPairs = pairs;
            }
            SampleFreqDisabledMaskForLSR = freqDisabledMaskForLSR;
            if (m_bIsFormatChanged)
            {
                UpdateTimeGapRange();
                SelectedSampleFrequency = sampleFrequency;
                m_bIsFormatChanged = false;
            }
            if ((p_bUpdateCount) && (lstSelectedIQFiles != null) && (lstSelectedIQFiles.Count > 0))
                foreach (PhoenixIQDataFile item in lstSelectedIQFiles)
                {
                    UpdatePayloadCount(item);
                }
        }

        /// <summary>
        /// Payload size is GetPayloadSize plus 5. In nanoseconds it is scaled by 10000 divided by
        /// the frequency, in integer division. Example: frequency 1248 gives 8, and a payload of
        /// 100 plus 5 gives MinPacketGap 840. In the other unit MinPacketGap is just 105.
        /// GetFrequency never returns zero, so the division is defined.
        /// </summary>
        private void UpdateTimeGapRange()
        {
            uint payloadSize = PhoenixCommonSupport.GetPayloadSize(SelectedIQWorldLength, SelectedIQPairs) + 5;
            int frequency = GetFrequency();
            if (TimeUnit == PhoenixCommonSupport.eTimeUnit.TIME_UNIT_NS)
            {
                MinPacketGap = ((uint)(10000 / frequency)) * payloadSize;
            }
            else
            {
                MinPacketGap = payloadSize;
            }
        }

        /// <summary>
        /// Converts PacketGapUI, every instruction's PacketGap, and MinPacketGap into the target
        /// unit. Nanoseconds multiply by 10000 divided by the frequency. Samples multiply by the
        /// frequency, divide by 10000 and round up. int times uint is evaluated as long here, so
        /// the product does not wrap before the cast. Any other unit leaves convertToUnit at 1.
        /// </summary>
        private void ConvertPGTime(PhoenixCommonSupport.eTimeUnit p_eTimeUnit)
        {
            uint payloadSize = PhoenixCommonSupport.GetPayloadSize(SelectedIQWorldLength, SelectedIQPairs) + 5;
            uint convertToUnit = 1;
            int frequency = GetFrequency();
            switch (p_eTimeUnit)
            {
                case PhoenixCommonSupport.eTimeUnit.TIME_UNIT_NS:
                    if (frequency != 0)
                    {
                        convertToUnit = (uint)(10000 / frequency) * PacketGapUI;
                        MinPacketGap = ((uint)(10000 / frequency)) * payloadSize;
                        foreach (PhoenixDataInstructionQueueSetupModel item in lstInstructionModels)
                        {
                            item.PacketGap = (uint)(10000 / frequency) * item.PacketGap;
                        }
                    }
                    break;
                case PhoenixCommonSupport.eTimeUnit.TIME_UNIT_SI:
                    // Example: frequency 1248 and 840 ns give 1048320. Dividing by 10000 gives 104
                    // with a remainder, so the result rounds up to 105. Converting back gives 105
                    // times 8, which is 840.
                    uint temp = (uint)(frequency * PacketGapUI / 10000);
                    convertToUnit = temp;
                    if ((frequency * PacketGapUI) % 10000 != 0)
                    {
                        convertToUnit = temp + 1;
                    }
                    foreach (PhoenixDataInstructionQueueSetupModel item in lstInstructionModels)
                    {
                        uint additionalSample = (uint)(frequency * item.PacketGap / 10000);
                        if ((frequency * item.PacketGap) % 10000 != 0)
                        {
                            additionalSample += 1;
                        }
                        item.PacketGap = additionalSample;
                    }
                    MinPacketGap = payloadSize;
                    break;
            }
            // This assignment also runs UpdateITGRange(false) and copies the converted gap into
            // the selected instruction.
            PacketGapUI = convertToUnit;
        }

        /// <summary>
        /// Payload size here has no plus 5, and a zero size returns early so the division below is
        /// defined. The packet gap is turned into samples, rounding up from nanoseconds. Burst size
        /// comes from the format, except under CUSTOM, where the BurstSize property is used; the
        /// local variable hides that property.
        /// </summary>
        private void UpdateITGRange(bool bIsFreqChanged)
        {
            uint payloadSize = PhoenixCommonSupport.GetPayloadSize(SelectedIQWorldLength, SelectedIQPairs);
            if (payloadSize == 0)
            {
                return;
            }
            uint packetGap = 1;
            int frequency = GetFrequency();
            if (TimeUnit == PhoenixCommonSupport.eTimeUnit.TIME_UNIT_NS)
            {
                packetGap = (uint)(frequency * PacketGapUI / 10000);
                if ((frequency * PacketGapUI) % 10000 != 0)
                {
                    packetGap++;
                }
            }
            else
            {
                packetGap = PacketGapUI;
            }
            uint BurstSize = PhoenixCommonSupport.GetBurstSize(m_eTrafficTemplateType, m_eAirFormatDirection, SelectedSampleFrequency);
            if (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM)
                BurstSize = (uint)this.BurstSize;
            // Evaluated left to right with integer division before the multiply. Example: burst
            // 60000 gives 240000; divided by payload 100 that is 2400, and times packet gap 105 it
            // is 252000.
            MinIterationTimeGap = (BurstSize * 4) / payloadSize * packetGap;
            // On a frequency change, each instruction's gap is checked against a minimum computed
            // from its own PacketGap and is only ever raised.
            if (bIsFreqChanged)
            {
                foreach (PhoenixDataInstructionQueueSetupModel item in lstInstructionModels)
                {
                    if (TimeUnit == PhoenixCommonSupport.eTimeUnit.TIME_UNIT_NS)
                    {
                        packetGap = (uint)(frequency * item.PacketGap / 10000);
                        if ((frequency * item.PacketGap) % 10000 != 0)
                        {
                            packetGap++;
                        }
                    }
                    else
                    {
                        packetGap = item.PacketGap;
                    }
                    uint currentItg = (BurstSize * 4) / payloadSize * packetGap;
                    if (item.IterationTimeGap < currentItg)
                        item.IterationTimeGap = currentItg;
                }
            }
        }

        /// <summary>
        /// Reads line rate and transmit mode from the active link on every call. Any combination
        /// outside the table keeps the default of 1, so the result is never zero. Callers use it
        /// only scaled against 10000.
        /// </summary>
        private int GetFrequency()
        {
            int LineRate = PhoenixCommunicationMgr.GetInstance().GetLinkProperty(m_objExerciserModel.ActiveModuleLink.LinkHandle, "LineRate");
            int TransmitMode = PhoenixCommunicationMgr.GetInstance().GetLinkProperty(m_objExerciserModel.ActiveModuleLink.LinkHandle, "TransmitMode");
            PhoenixCommonSupport.eLineRate lineRate = (PhoenixCommonSupport.eLineRate)LineRate;
            PhoenixCommonSupport.eTransmitMode transmitMode = (PhoenixCommonSupport.eTransmitMode)TransmitMode;
            int frequency = 1;
            switch (lineRate)
            {
                case PhoenixCommonSupport.eLineRate.Primary:
                    switch (transmitMode)
                    {
                        case PhoenixCommonSupport.eTransmitMode.SysBurst:
                            frequency = 26;
                            break;
                        case PhoenixCommonSupport.eTransmitMode.Gear1:
                            frequency = 1248;
                            break;
                        case PhoenixCommonSupport.eTransmitMode.Gear2:
                            frequency = 2496;
                            break;
                    }
                    break;
                case PhoenixCommonSupport.eLineRate.Secondary:
                    switch (transmitMode)
                    {
                        case PhoenixCommonSupport.eTransmitMode.SysBurst:
                            frequency = 26;
                            break;
                        case PhoenixCommonSupport.eTransmitMode.Gear1:
                            frequency = 1256;
                            break;
                        case PhoenixCommonSupport.eTransmitMode.Gear2:
                            frequency = 2912;
                            break;
                    }
                    break;
            }
            return frequency;
        }

        /// <summary>
        /// One command serves every list action. The string parameter selects which one
        /// ManipulateDataInstruction runs.
        /// </summary>
        public ICommand DataFrmInstructionManipulation
        {
            get
            {
                if (m_cmdAddInstruction == null)
                    m_cmdAddInstruction = new RelayCommand((param) => this.ManipulateDataInstruction(param), param => this.CanAddInstructions());
                return m_cmdAddInstruction;
            }
        }

        /// <summary>
        /// Re-adds whatever path IQSelectedFile currently holds, so running it twice lists the same
        /// file twice.
        /// </summary>
        public ICommand AddSelectedIQFile
        {
            get
            {
                if (m_cmdAddSelectedIQFile == null)
                    m_cmdAddSelectedIQFile = new RelayCommand((param) => { AddSelectedFile(); }, param => this.CanAddSelectedFile());
                return m_cmdAddSelectedIQFile;
            }
        }

        public ICommand DeleteIQFile
        {
            get
            {
                if (m_cmdDeleteIQFile == null)
                    m_cmdDeleteIQFile = new RelayCommand((param) => this.DeleteIQFiles(param));
                return m_cmdDeleteIQFile;
            }
        }

        /// <summary>
        /// Only the two named parameters act. Other text is ignored, and a null parameter throws at
        /// ToString.
        /// </summary>
        void DeleteIQFiles(object obj)
        {
            switch (obj.ToString())
            {
                case "DeleteAllIQFiles":
                    DeleteAllIQFiles();
                    break;
                case "DeleteLastIQFile":
                    DeleteLastIQFile();
                    break;
            }
        }

        /// <summary>
        /// Instructions and loops linked to a removed file keep their reference to it.
        /// </summary>
        void DeleteLastIQFile()
        {
            if (lstSelectedIQFiles.Count() > 0)
            {
                lstSelectedIQFiles.RemoveAt(lstSelectedIQFiles.Count() - 1);
            }
        }

        void DeleteAllIQFiles()
        {
            lstSelectedIQFiles.Clear();
        }

        /// <summary>
        /// A file is added only when UpdatePayloadCount finds at least one payload. Otherwise, or
        /// on an exception from the communication manager, an error is shown and the list is
        /// unchanged. The same path may be added more than once.
        /// </summary>
        void AddSelectedFile()
        {
            PhoenixIQDataFile objFile = new PhoenixIQDataFile(IQSelectedFile);
            try
            {
                if (UpdatePayloadCount(objFile))
                {
                    lstSelectedIQFiles.Add(objFile);
                }
                else
                {
                    PhoenixCommonSupport.ShowError("File format is not correct or there is no IQ data to program");
                }
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }
        bool CanAddSelectedFile()
        {
            return true;
        }

        /// <summary>
        /// Under CUSTOM the current word length and pairs are first programmed on channel 0 for
        /// "Data Channel 1" and channel 1 for any other name. Then the manager counts the file's
        /// payloads for the current direction, family, length and pairs. Exceptions propagate to
        /// the caller. Counts are written to the file even when the result is false.
        /// </summary>
        bool UpdatePayloadCount(PhoenixIQDataFile p_dataFile)
        {
            bool status = false;
            int totalSamples = 0, payloadCount = 0;
            try
            {
                Dictionary<string, string> args = new Dictionary<string, string>();
                args.Add("SelectedIQWorldLength", SelectedIQWorldLength.ToString());
                args.Add("SelectedIQPairs", SelectedIQPairs.ToString());
                if (TrafficTemplateType == PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM)
                {
                    if (this.DataChannelName == "Data Channel 1")
                    {
                        int unChannel1 = 0;
                        PhoenixCommunicationMgr.GetInstance().ProgramIQLenPair(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, unChannel1, SelectedIQWorldLength, SelectedIQPairs);
                    }
                    else
                    {
                        int unChannel2 = 1;
                        PhoenixCommunicationMgr.GetInstance().ProgramIQLenPair(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, unChannel2, SelectedIQWorldLength, SelectedIQPairs);
                    }
                }
                payloadCount = PhoenixCommunicationMgr.GetInstance().GetIQPayloadCountFromFileCustom(Direction.ToString(), TrafficTemplateType.ToString(), SelectedIQWorldLength, SelectedIQPairs, p_dataFile.IQFilePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            if (payloadCount > 0)
            {
                status = true;
            }
            // Example: 50 payloads with 20 pairs gives NumSamples 1000. A count of zero or less
            // returns false and writes zero or less into both fields.
            totalSamples = payloadCount * SelectedIQPairs;
            p_dataFile.NumSamples = totalSamples;
            p_dataFile.NumPackets = payloadCount;
            return status;
        }
    }
}
