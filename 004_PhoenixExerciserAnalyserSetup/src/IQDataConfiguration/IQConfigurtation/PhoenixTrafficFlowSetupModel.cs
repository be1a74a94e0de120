/*
 * Holds the IQ traffic-flow setup of one data channel and programs it into the exerciser through
 * PhoenixCommunicationMgr. The setup covers air-format settings, a list of IQ data files and a
 * queue of at most 31 instructions. Selecting an instruction copies its fields into the *UI
 * properties, and editing those properties writes all of them back, but only while both update
 * flags are true. Changing the standard, direction, sample frequency or time unit recomputes
 * limits such as MinPacketGap and MinIterationTimeGap from payload size, burst size and a
 * link-dependent frequency. ReInitializeModel restores saved XML, then programs the payload files
 * before the instructions, because instructions send the offsets that file programming stores.
 */
namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration.IQConfigurtation
{
    #region Namespace Imports

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Xml.Linq;

    using Agilent.M9252A.CommonModule;
    using Agilent.M9252A.CommunicationMgr;

    using PhoenixCommonModule;
    using PhoenixCommonModule.LogHelper;
    using PhoenixCommonModule.RelayCommand;

    using PhoenixExerciserAnalyserSetup.Base;

    #endregion

    /// <summary>
    ///  implementation of the <see cref="PhoenixExerciserModelBase"/>.
    /// </summary>
    public class PhoenixTrafficFlowSetupModel : PhoenixExerciserModelBase
    {
        #region Member variables

        /// <summary>
        /// Reference object for the Exerciser Module Model class.
        /// </summary>
        private PhoenixExerciserModule m_objExerciserModel;

        /// <summary>
        /// Reference object for the UI class
        /// </summary>
        private PhoenixTrafficFlowSetupUI objTrafficFlow;

        /// <summary>
        /// static variable for the public property InstructionCount
        /// </summary>
        private static int m_nInstructionCount = 1;

        /// <summary>
        /// local variable for the property bUIModelUpdate
        /// </summary>
        private bool bUIModelUpdate = true;

        /// <summary>
        /// local variable for the property bModelUIUpdate
        /// </summary>
        private bool bModelUIUpdate;

        /// <summary>
        /// Indicates whether the traffic template type has changed
        /// </summary>
        private bool m_bIsFormatChanged = true;

        /// <summary>
        /// local variable for the property Direction
        /// </summary>
        private PhoenixCommonModule.PhoenixCommonSupport.eAirFormatDirection m_eAirFormatDirection;

        /// <summary>
        /// local variable for the property TimeUnit
        /// </summary>
        private PhoenixCommonModule.PhoenixCommonSupport.eTimeUnit m_eTimeUnit;

        /// <summary>
        /// local variable for the property TrafficTemplateType
        /// </summary>
        private PhoenixCommonModule.PhoenixCommonSupport.eIQAirFormatFamily m_eTrafficTemplateType =
            PhoenixCommonModule.PhoenixCommonSupport.eIQAirFormatFamily.LTE;

        /// <summary>
        /// local variable for the property SelectedDLCNumber
        /// </summary>
        private PhoenixCommonModule.PhoenixCommonSupport.eDLCChannels m_eSelectedDLCNumber;

        /// <summary>
        /// local variable for the property SelectedIQWorldLength
        /// </summary>
        private int m_strSelectedIQWorldLength;

        /// <summary>
        /// local variable for the property SelectedIQPairs
        /// </summary>
        private int m_strSelectedIQPairs;

        /// <summary>
        /// local variable for the property SelectedSampleFrequency
        /// </summary>
        private PhoenixCommonModule.PhoenixCommonSupport.eSampleFrequency m_strSelectedSampleFrequency =
            PhoenixCommonModule.PhoenixCommonSupport.eSampleFrequency.MHz61_44;

        /// <summary>
        /// Store the sample frequency disable
        /// </summary>
        protected PhoenixCommonModule.PhoenixCommonSupport.eSampleFrequency m_eSampleFreqDisabledMaskForLSR;

        /// <summary>
        /// Store the CUSTOM sample frequency format disable
        /// </summary>
        protected PhoenixCommonModule.PhoenixCommonSupport.eIQAirFormatFamily m_eSampleCustomDisabled;

        /// <summary>
        /// local variable for the property ScaleIQ
        /// </summary>
        private decimal m_decScaleIQ = 1.0m;

        /// <summary>
        /// local variable for the property IsDiscontinousTransmission
        /// </summary>
        private bool m_bIsDiscontinousTransmission = false;

        /// <summary>
        /// local variable for the property PreNumSymbol
        /// </summary>
        private int m_strPreNumSymbol = 0;

        /// <summary>
        /// local variable for the property PostNumSymbol
        /// </summary>
        private int m_strPostNumSymbol = 0;

        /// <summary>
        /// local variable for the property GMSKBurst
        /// </summary>
        private eGMSKBurst m_eGMSKBurst = eGMSKBurst.GMSK0;

        /// <summary>
        /// local variable for the property PSKBurst
        /// </summary>
        private eGMSKBurst m_ePSKBurst = eGMSKBurst.GMSK0;

        /// <summary>
        /// local variable for the property IsGsmEnabled
        /// </summary>
        private bool m_bIsGsmEnabled = false;

        /// <summary>
        /// local variable for the property IsStopInstruction
        /// </summary>
        private bool m_bIsStopInstruction = true;

        /// <summary>
        /// local variable for the property DataChannelName
        /// </summary>
        private string m_strDataChannelName = string.Empty;

        /// <summary>
        /// local variable for the IQSelectedFile
        /// </summary>
        private string m_strIQSelectedFile = string.Empty;

        /// <summary>
        /// local variable for the selected IQ file
        /// </summary>
        private ObservableCollection<PhoenixIQDataFile> m_lstSelectedIQFiles =
            new ObservableCollection<PhoenixIQDataFile>();

        /// <summary>
        /// local variable for the InstructionModels
        /// </summary>
        private ObservableCollection<PhoenixDataInstructionQueueSetupModel> m_lstInstructionModels =
            new ObservableCollection<PhoenixDataInstructionQueueSetupModel>();

        /// <summary>
        /// PhoenixDataInstructionQueueSetupModel m_strSelectedIQInstruction
        /// </summary>
        private PhoenixDataInstructionQueueSetupModel m_strSelectedIQInstruction;

        /// <summary>
        /// PhoenixIQDataFile m_InstructionSelectedFile;
        /// </summary>
        private PhoenixIQDataFile m_InstructionSelectedFile;

        /// <summary>
        /// local variable for the property  PacketGap
        /// </summary>
        private uint m_nPacketGapUI;

        /// <summary>
        /// local variable for the property SelectedInstructionName
        /// </summary>
        private string m_strSelectedInstructionName = "No Instruction Is Selected";

        /// <summary>
        /// local variable for the property LoopCnt
        /// </summary>
        private uint m_nLoopCntUI = 1;

        /// <summary>
        /// local variable for the property StopInstruction
        /// </summary>
        private eStopInstruction m_eStopInstructionUI;

        /// <summary>
        /// local variable for the property  IterationTimeGapUI
        /// </summary>
        private uint m_nIterationTimeGapUI;

        /// <summary>
        /// local variable for the property  IterationTimeGap
        /// </summary>
        private uint m_nIterationTimeStartUI;

        /// <summary>
        /// local variable for the property  IsAddFileEnabled
        /// </summary>
        private bool m_bIsAddFileEnabled = false;

        /// <summary>
        /// local variable for the property  MinPacketGap
        /// </summary>
        private uint m_nMinPacketGap;

        /// <summary>
        /// local variable for the property MinIterationTimeGap
        /// </summary>
        private uint m_nMinIterationTimeGap;

        /// <summary>
        ///  local variable for the property IsDeleteInstEnabled
        /// </summary>
        private bool m_bIsDeleteInstEnabled = false;

        /// <summary>
        /// local variable for the property IsAddInstEnabled
        /// </summary>
        private bool m_bIsAddInstEnabled = true;

        /// <summary>
        /// local variable for the property IsSampleFrequencyEnabled
        /// </summary>
        private bool m_bIsSampleFrequencyEnabled = true;

        /// <summary>
        /// ICommand local variable for the control button
        /// </summary>
        private ICommand m_cmdAddInstruction;
        /// <summary>
        /// Command that adds the path currently held in IQSelectedFile. It is created on the first
        /// read of AddSelectedIQFile and reused after that.
        /// </summary>
        private ICommand m_cmdAddSelectedIQFile;
        /// <summary>
        /// Command that removes IQ files. It is created on the first read of DeleteIQFile and
        /// reused after that.
        /// </summary>
        private ICommand m_cmdDeleteIQFile;

        #endregion

        #region consts

        /// <summary>
        /// Stop state is stored in an instruction's StopInstruction as a uint.
        /// SetInstructionInformation casts Stop to 1 and NotStop to 0, and
        /// GetInstructionInformation parses the number back, so these numeric values carry the
        /// meaning.
        /// </summary>
        [Flags]
        public enum eStopInstruction
        {
            /// <summary>
            /// Value 1. ProgramIQInstructions lets an instruction whose StopInstruction is 1 be
            /// programmed without an IQ file, sending zero offsets.
            /// </summary>
            [EnumDescription("True")] Stop = 1,

            /// <summary>
            /// Value 0, which is also the default of m_eStopInstructionUI, so a fresh model starts
            /// as NotStop.
            /// </summary>
            [EnumDescription("False")] NotStop = 0
        }

        /// <summary>
        /// Burst choices shared by GMSKBurst and PSKBurst. ProgramIQDataFile sends the integer
        /// value (0, 1 or 2), while Serialize and ReInitializeModel use the member name, so both
        /// the numbers and the names matter.
        /// </summary>
        public enum eGMSKBurst
        {
            [EnumDescription("GMSK 0")] GMSK0 = 0,
            [EnumDescription("GMSK 1")] GMSK1 = 1,
            [EnumDescription("8PSK 0")] GMSK_8PSK0 = 2
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PhoenixTrafficFlowSetupModel"/> class.
        /// </summary>
        /// <param name="p_objExerciserModel">
        /// The exerciser model.
        /// </param>
        /// <param name="p_strDataChannelName">
        /// The data channel name.
        /// </param>
        public PhoenixTrafficFlowSetupModel(PhoenixExerciserModule p_objExerciserModel, string p_strDataChannelName)
            : base()
        {
            // DataChannelName is compared with the DataChannel attribute in ReInitializeModel and
            // also selects the hardware channel index, so it has to match the saved text exactly.
            this.DataChannelName = p_strDataChannelName;
            // Every hardware call and GetFrequency go through this module's
            // ActiveModuleLink.LinkHandle.
            this.m_objExerciserModel = p_objExerciserModel;
            this.Name = "PhoenixTrafficFlowSetupModel";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Get or Set the IsStopInstruction
        /// </summary>
        public bool IsStopInstruction
        {
            get
            {
                return m_bIsStopInstruction;
            }
            set
            {
                // StopInstructionUI's setter assigns this: true for NotStop and false for Stop. It
                // is neither saved by Serialize nor sent to the hardware.
                m_bIsStopInstruction = value;
                OnPropertyChanged("IsStopInstruction");
            }
        }

        /// <summary>
        /// Gets or sets the DataChannelName.
        /// </summary>
        public string DataChannelName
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
        /// Gets or sets the IQSelectedFile.
        /// </summary>
        public string IQSelectedFile
        {
            get
            {
                return this.m_strIQSelectedFile;
            }

            set
            {
                this.m_strIQSelectedFile = value;
                // Any non-empty path is counted and appended to lstSelectedIQFiles at once, before
                // the change notification. An empty string is only stored. The list does not
                // reject a path that is already present, so assigning the same path twice adds two
                // entries whenever the count succeeds.
                if (this.IQSelectedFile.Length > 0)
                {
                    AddSelectedFile();
                }

                this.OnPropertyChanged("IQSelectedFile");
            }
        }

        /// <summary>
        /// Gets or sets the SelectedIQFiles.
        /// </summary>
        public ObservableCollection<PhoenixIQDataFile> lstSelectedIQFiles
        {
            get
            {
                // There is no setter, so callers change the collection's content rather than
                // replace it, and UI bindings to this instance stay valid.
                return m_lstSelectedIQFiles;
            }
        }

        /// <summary>
        /// Gets or sets Direction.
        /// </summary>
        public PhoenixCommonModule.PhoenixCommonSupport.eAirFormatDirection Direction
        {
            get
            {
                return m_eAirFormatDirection;
            }

            set
            {
                m_eAirFormatDirection = value;
                this.OnPropertyChanged("Direction");
                // Recomputes word length, IQ pairs and the frequency masks for the new direction,
                // and recounts packets in every loaded file. The standard's default sample
                // frequency is applied only while m_bIsFormatChanged is set, and this setter does
                // not set it.
                UpdateOverAirFormatSubFamily(true);
            }
        }

        /// <summary>
        /// Gets or sets TimeUnit.
        /// </summary>
        public PhoenixCommonModule.PhoenixCommonSupport.eTimeUnit TimeUnit
        {
            get
            {
                return m_eTimeUnit;
            }

            set
            {
                m_eTimeUnit = value;
                this.OnPropertyChanged("TimeUnit");
                // Converts PacketGapUI and every instruction's PacketGap into the new unit. The
                // conversion does not look at the old unit, so each assignment converts once even
                // when the value has not changed.
                ConvertPGTime(TimeUnit);
            }
        }

        /// <summary>
        /// Determine whether enable the time unit
        /// </summary>
        public bool IsTimeUnitEnable
        {
            get
            {
                // True only while the DebugTimeUnit debug feature is on. The value is read afresh
                // on every get and raises no change notification.
                return PhoenixCommonModule.PhoenixCommonSupport.IsDebug(PhoenixCommonSupport.eDebugFeature.DebugTimeUnit);
            }
        }

        /// <summary>
        /// Gets or sets AirFormatFamily.
        /// </summary>
        public PhoenixCommonModule.PhoenixCommonSupport.eIQAirFormatFamily TrafficTemplateType
        {
            get
            {
                return m_eTrafficTemplateType;
            }

            set
            {
                m_eTrafficTemplateType = value;
                this.OnPropertyChanged("TrafficTemplateType");

                // Turn off sample frequency selection for NONE and CUSTOM standard
                if (m_eTrafficTemplateType == PhoenixCommonModule.PhoenixCommonSupport.eIQAirFormatFamily.NONE
                    || m_eTrafficTemplateType == PhoenixCommonModule.PhoenixCommonSupport.eIQAirFormatFamily.CUSTOM)
                {
                    this.IsSampleFrequencyEnabled = false;
                }
                else
                {
                    this.IsSampleFrequencyEnabled = true;
                }

                // Setting the flag before the update makes UpdateOverAirFormatSubFamily recompute
                // MinPacketGap and replace SelectedSampleFrequency with the standard's default.
                // That replacement in turn runs UpdateITGRange(true). The flag is cleared inside
                // that method afterwards.
                m_bIsFormatChanged = true;
                UpdateOverAirFormatSubFamily(true);
            }
        }

        /// <summary>
        /// Gets or sets SelectedDLCNumber.
        /// </summary>
        public PhoenixCommonModule.PhoenixCommonSupport.eDLCChannels SelectedDLCNumber
        {
            get
            {
                return m_eSelectedDLCNumber;
            }

            set
            {
                m_eSelectedDLCNumber = value;
                this.OnPropertyChanged("SelectedDLCNumber");
            }
        }

        /// <summary>
        /// Gets or sets SelectedIQWorldLength.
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
                this.OnPropertyChanged("SelectedIQWorldLength");
            }
        }

        /// <summary>
        /// Gets or sets SelectedIQPairs.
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
                this.OnPropertyChanged("SelectedIQPairs");
            }
        }

        /// <summary>
        /// Gets or sets m_strSelectedSampleFrequency.
        /// </summary>
        public PhoenixCommonModule.PhoenixCommonSupport.eSampleFrequency SelectedSampleFrequency
        {
            get
            {
                return m_strSelectedSampleFrequency;
            }

            set
            {
                m_strSelectedSampleFrequency = value;
                this.OnPropertyChanged("SelectedSampleFrequency");
                // Passing true recomputes MinIterationTimeGap and also raises each instruction's
                // IterationTimeGap to its own minimum under the new frequency. Gaps already above
                // that minimum are kept.
                UpdateITGRange(true);
            }
        }

        /// <summary>
        ///  local variable for the disabled check list in data frame
        /// </summary>
        public virtual PhoenixCommonModule.PhoenixCommonSupport.eSampleFrequency SampleFreqDisabledMaskForLSR
        {
            get
            {
                return m_eSampleFreqDisabledMaskForLSR;
            }
            set
            {
                // Filled by UpdateOverAirFormatSubFamily from UpdateIQData each time the standard
                // or direction changes.
                m_eSampleFreqDisabledMaskForLSR = value;
                this.OnPropertyChanged("SampleFreqDisabledMaskForLSR");
            }
        }

        /// <summary>
        ///  local variable for the disabled check list in data frame for Custom sample frequency format
        /// </summary>
        public virtual PhoenixCommonModule.PhoenixCommonSupport.eIQAirFormatFamily SampleCustomDisabled
        {
            get
            {
                return m_eSampleCustomDisabled;
            }
            set
            {
                m_eSampleCustomDisabled = value;
                // Also filled from UpdateIQData on each standard or direction change, alongside
                // SampleFreqDisabledMaskForLSR.
                this.OnPropertyChanged("SampleCustomDisabled");
            }
        }

        /// <summary>
        /// Gets or sets ScaleIQ.
        /// </summary>
        public decimal ScaleIQ
        {
            get
            {
                return m_decScaleIQ;
            }

            set
            {
                // No range check is made here. ProgramIQDataFile sends the value multiplied by 10
                // and truncated to an integer, so only one decimal place reaches the hardware,
                // while Serialize keeps the full decimal.
                m_decScaleIQ = value;
                this.OnPropertyChanged("ScaleIQ");
            }
        }

        /// <summary>
        /// Gets or sets IsDiscontinousTransmission.
        /// </summary>
        public bool IsDiscontinousTransmission
        {
            get
            {
                return m_bIsDiscontinousTransmission;
            }

            set
            {
                // Saved under the ContinousMode attribute, and sent to the hardware under the same
                // key as True or False text.
                m_bIsDiscontinousTransmission = value;
                this.OnPropertyChanged("IsDiscontinousTransmission");
            }
        }

        /// <summary>
        /// Gets or sets PreNumSymbol.
        /// </summary>
        public int PreNumSymbol
        {
            get
            {
                return m_strPreNumSymbol;
            }

            set
            {
                // The pre and post symbol counts are sent as decimal text with every IQ file in
                // ProgramIQDataFile. No limits are enforced here.
                m_strPreNumSymbol = value;
                this.OnPropertyChanged("PreNumSymbol");
            }
        }

        /// <summary>
        /// Gets or sets PostNumSymbol.
        /// </summary>
        public int PostNumSymbol
        {
            get
            {
                return m_strPostNumSymbol;
            }

            set
            {
                m_strPostNumSymbol = value;
                this.OnPropertyChanged("PostNumSymbol");
            }
        }

        /// <summary>
        /// Gets or sets GMSKBurst.
        /// </summary>
        public eGMSKBurst GMSKBurst
        {
            get
            {
                return m_eGMSKBurst;
            }

            set
            {
                m_eGMSKBurst = value;
                this.OnPropertyChanged("GMSKBurst");
            }
        }

        /// <summary>
        /// Gets or sets PSKBurst.
        /// </summary>
        public eGMSKBurst PSKBurst
        {
            get
            {
                return m_ePSKBurst;
            }

            set
            {
                m_ePSKBurst = value;
                this.OnPropertyChanged("PSKBurst");
            }
        }

        /// <summary>
        ///  Gets or sets IsGsmEnabled.
        /// </summary>
        public bool IsGsmEnabled
        {
            get
            {
                return m_bIsGsmEnabled;
            }

            set
            {
                // Stored, saved and sent to the hardware as True/False text. Nothing in this class
                // enables or disables other properties from it.
                m_bIsGsmEnabled = value;
                this.OnPropertyChanged("IsGsmEnabled");
            }
        }

        /// <summary>
        /// Gets or sets InstructionModels.
        /// </summary>
        public ObservableCollection<PhoenixDataInstructionQueueSetupModel> lstInstructionModels
        {
            get
            {
                // The order of this collection is the order in which ProgramIQInstructions sends
                // instructions, and the move commands reorder it in place.
                return m_lstInstructionModels;
            }
        }

        /// <summary>
        /// Gets or sets the SelectedIQInstruction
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
                this.OnPropertyChanged("SelectedIQInstruction");
                // Loads the new selection's fields into the *UI properties with write-back
                // suppressed. A null value leaves those properties as they were, although
                // bModelUIUpdate still ends up true.
                GetInstructionInformation();
            }
        }

        /// <summary>
        /// Gets or sets the InstructionSelectedFile
        /// </summary>
        public PhoenixIQDataFile InstructionSelectedFile
        {
            get
            {
                return m_InstructionSelectedFile;
            }

            set
            {
                // With no selected instruction the assignment is ignored entirely, including the
                // notification. A null value is stored but not pushed to the instruction, so that
                // instruction keeps its previous file.
                if (SelectedIQInstruction != null)
                {
                    this.m_InstructionSelectedFile = value;
                    this.OnPropertyChanged("InstructionSelectedFile");
                    if (this.InstructionSelectedFile != null)
                    {
                        // The instruction holds this same file object, so offsets that
                        // ProgramIQDataFile later writes to it are the ones ProgramIQInstructions
                        // sends.
                        this.SelectedIQInstruction.SelectedFileInInstruction = this.InstructionSelectedFile;
                    }
                }

            }
        }

        /// <summary>
        /// Gets or sets PacketGap.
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
                this.OnPropertyChanged("PacketGapUI");
                // Only MinIterationTimeGap is recomputed here; passing false leaves the stored
                // instruction gaps untouched. The value's unit follows TimeUnit.
                UpdateITGRange(false);
                // Write-back needs both flags. bModelUIUpdate starts false and is first set true
                // at the end of GetInstructionInformation, so edits made before any instruction
                // has been selected stay in the UI properties only.
                if (bModelUIUpdate && bUIModelUpdate)
                {
                    SetInstructionInformation();
                }
            }
        }

        /// <summary>
        /// Gets or sets InstructionName.
        /// </summary>
        public string SelectedInstructionName
        {
            get
            {
                return m_strSelectedInstructionName;
            }

            set
            {
                m_strSelectedInstructionName = value;
                this.OnPropertyChanged("SelectedInstructionName");

                // Each write-back copies all six UI fields into the selected instruction, not just
                // the one that changed.
                if (bModelUIUpdate && bUIModelUpdate)
                {
                    SetInstructionInformation();
                }
            }
        }

        /// <summary>
        /// Gets or sets StopInstruction.
        /// </summary>
        public eStopInstruction StopInstructionUI
        {
            get
            {
                return m_eStopInstructionUI;
            }

            set
            {
                this.m_eStopInstructionUI = value;
                this.OnPropertyChanged("StopInstructionUI");
                // Only the two defined members change IsStopInstruction. A numeric value outside 0
                // and 1, parsed from saved data, reaches the default branch and leaves
                // IsStopInstruction as it was.
                switch (value)
                {
                    case eStopInstruction.NotStop:
                        this.IsStopInstruction = true;
                        break;
                    case eStopInstruction.Stop:
                        this.IsStopInstruction = false;
                        break;
                    default:
                        break;
                }

                if (bModelUIUpdate && bUIModelUpdate)
                {
                    SetInstructionInformation();
                }
            }
        }

        /// <summary>
        /// Gets or sets LoopCnt.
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
                this.OnPropertyChanged("LoopCntUI");
                // The field starts at 1, and no range is checked before write-back.
                if (bModelUIUpdate && bUIModelUpdate)
                {
                    SetInstructionInformation();
                }
            }
        }

        /// <summary>
        /// Gets or sets IterationTimeGap.
        /// </summary>
        public uint IterationTimeGapUI
        {
            get
            {
                return m_nIterationTimeGapUI;
            }

            set
            {
                // The value is not clamped to MinIterationTimeGap here. Only a sample frequency
                // change raises instruction gaps to their minimum.
                m_nIterationTimeGapUI = value;
                this.OnPropertyChanged("IterationTimeGapUI");
                if (bModelUIUpdate && bUIModelUpdate)
                {
                    SetInstructionInformation();
                }
            }
        }
        
        /// <summary>
        /// Gets or sets IterationTimeStart.
        /// </summary>
        public uint IterationTimeStartUI
        {
            get
            {
                return m_nIterationTimeStartUI;
            }

            set
            {
                m_nIterationTimeStartUI = value;
                this.OnPropertyChanged("IterationTimeStartUI");
                if (bModelUIUpdate && bUIModelUpdate)
                {
                    SetInstructionInformation();
                }
            }
        }

        /// <summary>
        /// Determine whether enable the AddFile button.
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
                this.OnPropertyChanged("IsAddFileEnabled");
            }
        }

        /// <summary>
        /// Gets or sets the minimum PacketGap
        /// </summary>
        public uint MinPacketGap
        {
            get
            {
                return m_nMinPacketGap;
            }

            set
            {
                // Set by UpdateTimeGapRange and ConvertPGTime in the current TimeUnit, and copied
                // into each new instruction's PacketGap by AddDataInstruction. It is not enforced
                // against PacketGapUI.
                m_nMinPacketGap = value;
                this.OnPropertyChanged("MinPacketGap");
            }
        }

        /// <summary>
        /// Gets or sets the minimum IterationTimeGapstart
        /// </summary>
        public uint MinIterationTimeGap
        {
            get
            {
                return m_nMinIterationTimeGap;
            }

            set
            {
                // Set by UpdateITGRange from the current PacketGapUI, and used as the starting
                // IterationTimeGap of new instructions.
                m_nMinIterationTimeGap = value;
                this.OnPropertyChanged("MinIterationTimeGap");
            }
        }

        /// <summary>
        /// Determine whether enable the DeleteInst button
        /// </summary>
        public bool IsDeleteInstEnabled
        {
            get
            {
                return m_bIsDeleteInstEnabled;
            }

            set
            {
                // Kept up to date by the add and delete methods: true once an instruction exists,
                // false when the list becomes empty.
                m_bIsDeleteInstEnabled = value;
                this.OnPropertyChanged("IsDeleteInstEnabled");
            }
        }

        /// <summary>
        /// Determine whether enable the AddInst button
        /// </summary>
        public bool IsAddInstEnabled
        {
            get
            {
                return m_bIsAddInstEnabled;
            }

            set
            {
                // AddDataInstruction turns this false on reaching 31 instructions, and the delete
                // methods turn it back to true.
                m_bIsAddInstEnabled = value;
                this.OnPropertyChanged("IsAddInstEnabled");
            }
        }

        /// <summary>
        /// Determine whether enable the sample frequency selection
        /// </summary>
        public bool IsSampleFrequencyEnabled
        {
            get
            {
                return m_bIsSampleFrequencyEnabled;
            }

            set
            {
                // TrafficTemplateType sets this false for NONE and CUSTOM and true for every other
                // standard.
                m_bIsSampleFrequencyEnabled = value;
                this.OnPropertyChanged("IsSampleFrequencyEnabled");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Serializes properties to XML
        /// </summary>
        /// <param name="p_bSerializeChildren">
        /// True: If all the child classes derived from this needs to be serialized
        /// False: If only this class properties need to be serialized.
        /// </param>
        /// <returns>
        /// XML Element containing serialized data
        /// </returns>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // XElement keeps attributes on the element and the two list elements as children,
            // whatever their order in this call. Building the file list copies IQ files on disk,
            // so serializing has file-system side effects. A null content item is ignored, so
            // children appear only when p_bSerializeChildren is true. TimeUnit is not written, so
            // ReInitializeModel leaves it unchanged.
            return new XElement(
                "FrameTrafficFlowModel",
                new XAttribute("DataChannel", this.DataChannelName.ToString()),
                new XAttribute("InstructionCount", this.m_lstInstructionModels.Count.ToString()),
                this.GetDataInstructionQueue(),
                new XAttribute("IQFileName", this.IQSelectedFile),
                this.GetIQDataFileList(),
                new XAttribute("DLCNumber", this.SelectedDLCNumber.ToString()),
                new XAttribute("Direction", this.Direction.ToString()),
                new XAttribute("Standard", this.TrafficTemplateType.ToString()),
                new XAttribute("SampleFrequency", this.SelectedSampleFrequency.ToString()),
                new XAttribute("ScaleIQ", this.ScaleIQ.ToString()),
                new XAttribute("ContinousMode", this.IsDiscontinousTransmission.ToString()),
                new XAttribute("PreValue", this.PreNumSymbol.ToString()),
                new XAttribute("PostValue", this.PostNumSymbol.ToString()),
                new XAttribute("GmskBurst", this.GMSKBurst.ToString()),
                new XAttribute("PskBurst", this.PSKBurst.ToString()),
                new XAttribute("IsGsmEnabled",this.IsGsmEnabled.ToString()),
                p_bSerializeChildren ? this.SerializeChildren() : null);
        }

        /// <summary>
        /// Re-Initialize all class properties from model
        /// </summary>
        /// <param name="p_xe">
        /// XML Element containing properties to be reinitialized from
        /// </param>
        public override void ReInitializeModel(XElement p_xe)
        {
            // Only direct FrameTrafficFlowModel children of p_xe are read. Every element whose
            // DataChannel matches is applied, so a later match overwrites an earlier one.
            IEnumerable<XElement> xTrafficFlow = p_xe.Elements("FrameTrafficFlowModel");
            if (xTrafficFlow != null)
            {
                // An empty sequence shows a message and programs nothing. When elements exist but
                // none match this channel, the loop changes nothing, yet the hardware is still
                // reprogrammed from the current lists.
                if (xTrafficFlow.Count() > 0)
                {
                    // A missing attribute or child element throws NullReferenceException, and bad
                    // enum or number text throws from Parse or Convert. The catch below then shows
                    // the message and stops the load midway, skipping hardware programming, while
                    // the properties already assigned keep their new values.
                    try
                    {
                        foreach (XElement xHdr in xTrafficFlow)
                        {
                            if (this.DataChannelName == xHdr.Attribute("DataChannel").Value)
                            {
                                // Enum.Parse is case-sensitive and also accepts numeric text, so
                                // saved names must match the member names exactly.
                                this.SelectedDLCNumber = (PhoenixCommonSupport.eDLCChannels)Enum.Parse(typeof(PhoenixCommonSupport.eDLCChannels), xHdr.Attribute("DLCNumber").Value);
                                this.Direction = (PhoenixCommonSupport.eAirFormatDirection)Enum.Parse(typeof(PhoenixCommonSupport.eAirFormatDirection), xHdr.Attribute("Direction").Value);
                                // Order matters here. TrafficTemplateType marks the format as
                                // changed and resets SelectedSampleFrequency to the standard's
                                // default, so the saved SampleFrequency has to be assigned after
                                // it to take effect.
                                this.TrafficTemplateType =
                                    (PhoenixCommonSupport.eIQAirFormatFamily)
                                    Enum.Parse(typeof(PhoenixCommonSupport.eIQAirFormatFamily), xHdr.Attribute("Standard").Value);
                                this.SelectedSampleFrequency =
                                    (PhoenixCommonSupport.eSampleFrequency)
                                    Enum.Parse(typeof(PhoenixCommonSupport.eSampleFrequency), xHdr.Attribute("SampleFrequency").Value);
                                // Convert.ToDecimal parses with the current culture, just as
                                // Serialize formatted ScaleIQ with it, so the text round-trips
                                // only under the same decimal separator.
                                this.ScaleIQ = Convert.ToDecimal(xHdr.Attribute("ScaleIQ").Value);
                                this.IsDiscontinousTransmission = Convert.ToBoolean(xHdr.Attribute("ContinousMode").Value);
                                this.PreNumSymbol = Convert.ToInt32(xHdr.Attribute("PreValue").Value);
                                this.PostNumSymbol = Convert.ToInt32(xHdr.Attribute("PostValue").Value); 
                                this.GMSKBurst = (eGMSKBurst)Enum.Parse(typeof(eGMSKBurst), xHdr.Attribute("GmskBurst").Value);
                                this.PSKBurst = (eGMSKBurst)Enum.Parse(typeof(eGMSKBurst), xHdr.Attribute("PskBurst").Value);
                                this.IsGsmEnabled = Convert.ToBoolean(xHdr.Attribute("IsGsmEnabled").Value);

                                IEnumerable<XElement> dataPayLoadFile =
                                xHdr.Element("ListOfIQDataFiles").Elements();
                                // Files are rebuilt from the saved list using the saved counts and
                                // offsets rather than recounting them. An element without
                                // attributes adds an empty file entry.
                                this.lstSelectedIQFiles.Clear();

                                foreach (XElement xIQFile in dataPayLoadFile)
                                {
                                    PhoenixIQDataFile dataFile = new PhoenixIQDataFile();
                                    if (xIQFile.HasAttributes)
                                    {
                                        dataFile.IQFileName = xIQFile.Attribute("IQFileName").Value;
                                        dataFile.IQFilePath = xIQFile.Attribute("IQFilePath").Value;
                                        if (File.Exists(dataFile.IQFilePath) == false)
                                        {
                                            PhoenixCommonSupport.ShowError(string.Format(
                                                                "File \"{0}\" doesn't exists. Can't load IQ File Settings.",
                                                                dataFile.IQFilePath));
                                            // break stops reading further files only. Files
                                            // already added stay in the list, and loading
                                            // continues with the instructions.
                                            break;
                                        }

                                        dataFile.NumPackets = int.Parse(xIQFile.Attribute("PacketCount").Value);
                                        dataFile.NumSamples = int.Parse(xIQFile.Attribute("SampleCount").Value);
                                        dataFile.StartOffset = uint.Parse(xIQFile.Attribute("PayloadStartOffset").Value);
                                        dataFile.EndOffset = uint.Parse(xIQFile.Attribute("PayloadEndOffset").Value);
                                    }

                                    this.lstSelectedIQFiles.Add(dataFile);
                                }

                                IEnumerable<XElement> xInstructionQueue =
                                xHdr.Element("ListOfDataInstruction").Elements();
                                // iqFileName is not reset for each instruction, so an instruction
                                // element without attributes reuses the previous instruction's
                                // file name.
                                string iqFileName = string.Empty;
                                this.lstInstructionModels.Clear();

                                foreach (XElement xInstruction in xInstructionQueue)
                                {
                                    PhoenixDataInstructionQueueSetupModel dataInstruction =
                                    new PhoenixDataInstructionQueueSetupModel();
                                    if (xInstruction.HasAttributes)
                                    {
                                        dataInstruction.InstructionName =
                                            xInstruction.Attribute("InstructionName").Value;
                                        dataInstruction.InstructionCount =
                                            int.Parse(xInstruction.Attribute("InstructionCount").Value);
                                        dataInstruction.IterationStartTime =
                                            uint.Parse(xInstruction.Attribute("ITSTime").Value);
                                        dataInstruction.IterationTimeGap =
                                            uint.Parse(xInstruction.Attribute("ITGTime").Value);
                                        dataInstruction.LoopCount = uint.Parse(xInstruction.Attribute("LoopCount").Value);
                                        dataInstruction.PacketGap =
                                            uint.Parse(xInstruction.Attribute("PacketGap").Value);
                                        dataInstruction.StopInstruction =
                                            uint.Parse(xInstruction.Attribute("StopInstruction").Value);
                                        iqFileName = xInstruction.Attribute("IQFileName").Value;
                                    }

                                    this.lstInstructionModels.Add(dataInstruction);
                                    // Selecting each instruction right after adding it loads its
                                    // values into the UI properties. It also makes the following
                                    // InstructionSelectedFile assignment attach the file to this
                                    // instruction.
                                    this.SelectedIQInstruction =
                                        this.lstInstructionModels[this.lstInstructionModels.Count() - 1];
                                    if (this.lstSelectedIQFiles.Count() > 0)
                                    {
                                        // Files are matched by IQFileName only. If several loaded
                                        // files share the name, the last one wins; if none
                                        // matches, the instruction is left without a file.
                                        foreach (var file in lstSelectedIQFiles)
                                        {
                                            if (file.IQFileName == iqFileName)
                                            {
                                                this.InstructionSelectedFile = file;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The hardware channel index comes from the channel name: exactly "Data
                        // Channel 2" maps to 1, and any other name maps to 0.
                        int nLSRChannel = 0;
                        if (this.DataChannelName == "Data Channel 2")
                        {
                            nLSRChannel = 1;
                        }

                        // Payload files are programmed first. ProgramIQDataFile stores the offsets
                        // the hardware returns on each file object, and ProgramIQInstructions then
                        // sends those offsets for the files attached to instructions.
                        this.ProgramIQDataFile(nLSRChannel);
                        this.ProgramIQInstructions(nLSRChannel);
                    }
                    catch (Exception ex)
                    {
                        // Catch all the XML mal format exceptions
                        MessageBox.Show(ex.Message);
                    }
                }
                else
                {
                    MessageBox.Show("Cant't Reload PhoenixIQData. Did not Find FrameTrafficFlowModel Element in XML file.");
                }
            }
        }

        /// <summary>
        /// Get UI representation in form of initialized view
        /// </summary>
        /// <returns>
        /// initialized UI
        /// </returns>
        public PhoenixTrafficFlowSetupUI GetReperesentationGui()
        {
            // A new view is built on every call and stored in objTrafficFlow. Passing false
            // refreshes derived values without querying file packet counts again. While
            // m_bIsFormatChanged is still set, as it is initially, this also computes MinPacketGap
            // and applies the standard's default sample frequency before UpdateDisplay binds this
            // model.
            this.objTrafficFlow = new PhoenixTrafficFlowSetupUI();
            UpdateOverAirFormatSubFamily(false);
            this.objTrafficFlow.UpdateDisplay(this);
            return this.objTrafficFlow;
        }

        /// <summary>
        /// Program the iq instructions
        /// </summary>
        /// <param name="p_nChannelID ">The p_n channel id .</param>
        public void ProgramIQInstructions(int p_nChannelID)
        {
            // Clear the instruction
            try
            {
                // All instructions on the channel are cleared first. If that fails, an error is
                // shown and no instruction is programmed.
                PhoenixCommunicationMgr.GetInstance().ClearAllDLCInstructions(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID);
            }
            catch (Exception ex)
            {
                // Show the error here
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

            for (int nInstructionCount = 0; nInstructionCount < lstInstructionModels.Count(); nInstructionCount++)
            {
                PhoenixDataInstructionQueueSetupModel instruction = lstInstructionModels[nInstructionCount];
                // Each instruction is sent as a dictionary from name to uint, in list order. The
                // timing keys match the attribute names GetDataInstructionQueue writes.
                Dictionary<string, uint> p_dicInstruction = new Dictionary<string, uint>();
                uint nValue = 0;
                nValue = instruction.StopInstruction;
                p_dicInstruction.Add("StopInstruction", nValue);
                nValue = instruction.LoopCount;
                p_dicInstruction.Add("LoopCount", nValue);
                nValue = instruction.IterationStartTime;
                p_dicInstruction.Add("ITSTime", nValue);
                nValue = instruction.IterationTimeGap;
                p_dicInstruction.Add("ITGTime", nValue);
                nValue = instruction.PacketGap;
                p_dicInstruction.Add("PacketGap", nValue);

                // Offsets come from the file object the instruction holds, which ProgramIQDataFile
                // updated. A file removed from lstSelectedIQFiles but still attached keeps its
                // last offsets.
                PhoenixIQDataFile iQDataFile = lstInstructionModels[nInstructionCount].SelectedFileInInstruction;
                nValue = 0;
                if (iQDataFile != null)
                {
                    nValue = iQDataFile.StartOffset;
                    p_dicInstruction.Add("PayloadStartOffset", nValue);
                    nValue = iQDataFile.EndOffset;
                    p_dicInstruction.Add("PayloadEndOffset", nValue);
                }
                else if (instruction.StopInstruction == 1)
                {
                    // A stop instruction without a file is sent with both offsets set to 0.
                    p_dicInstruction.Add("PayloadStartOffset", nValue);
                    p_dicInstruction.Add("PayloadEndOffset", nValue);
                }
                else
                {
                    // Any other instruction without a file ends the loop. Earlier instructions
                    // stay programmed; this one and all later ones are not sent.
                    PhoenixCommonSupport.ShowError(string.Format("Please select a valid IQ file for instruction {0}", instruction.InstructionCount));
                    return;
                }

                try
                {
                    PhoenixCommunicationMgr.GetInstance().ProgramIQInstruction(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID, p_dicInstruction);
                }
                catch (Exception ex)
                {
                    // A failure is shown, but the loop goes on with the next instruction.
                    PhoenixCommonSupport.ShowError(ex.Message);
                }
            }
        }

        /// <summary>
        /// Program the iq data files
        /// </summary>
        public void ProgramIQDataFile(int p_nChannelID)
        {
            // Clear resource
            int nStartOffset = 0, nEndOffset = 0, nPacketcount = 0;
            try
            {
                // The channel's payload memory is cleared first. A failure shows an error, and no
                // file is programmed.
                PhoenixCommunicationMgr.GetInstance().ClearIQPayload(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

            foreach (PhoenixIQDataFile iqDataFile in lstSelectedIQFiles)
            {
                // All files share the same model-wide settings; only IQFilePath differs between
                // the dictionaries. Values are sent as text: enums by member name, except the two
                // burst enums, which go as their integers.
                Dictionary<string, string> p_dicFileSpecifications = new Dictionary<string, string>();
                int nValue = (int)GMSKBurst;
                p_dicFileSpecifications.Add("GmskBurst", nValue.ToString());
                nValue = (int)PSKBurst;
                p_dicFileSpecifications.Add("PskBurst",  nValue.ToString());
                p_dicFileSpecifications.Add("PreValue", this.PreNumSymbol.ToString());
                p_dicFileSpecifications.Add("PostValue", this.PostNumSymbol.ToString());
                p_dicFileSpecifications.Add("IsGsmEnabled", this.IsGsmEnabled.ToString());
                p_dicFileSpecifications.Add("Direction", Direction.ToString());
                p_dicFileSpecifications.Add("AirFormatFamily", TrafficTemplateType.ToString());
                p_dicFileSpecifications.Add("SampleFrequency", this.SelectedSampleFrequency.ToString());
                p_dicFileSpecifications.Add("DLCNumber", this.SelectedDLCNumber.ToString());
                p_dicFileSpecifications.Add("TimeUnit", this.TimeUnit.ToString());
                // Example: ScaleIQ 1.0 becomes 10, and 0.55 becomes 5, because the cast truncates
                // toward zero.
                nValue = (int)(this.ScaleIQ * 10);
                p_dicFileSpecifications.Add("IQFilePath", iqDataFile.IQFilePath);
                p_dicFileSpecifications.Add("ContinousMode", this.IsDiscontinousTransmission.ToString());
                p_dicFileSpecifications.Add("ScaleIQ", nValue.ToString());

                // Send Programming command
                try
                {
                    PhoenixCommunicationMgr.GetInstance().ProgramIQDataFile(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, p_nChannelID, p_dicFileSpecifications, out nStartOffset, out nEndOffset, out nPacketcount);
                }
                catch (Exception ex)
                {
                    PhoenixCommonSupport.ShowError(ex.Message);
                    // A failure ends the loop. Files after this one are not programmed and keep
                    // their previous offsets.
                    return;
                }

                // These offsets are what ProgramIQInstructions sends for instructions holding this
                // file, and GetIQDataFileList saves them.
                iqDataFile.StartOffset = (uint)nStartOffset;
                iqDataFile.EndOffset = (uint)nEndOffset;
            }
        }
        #endregion

        #region Non public Methods

        /// <summary>
        /// Get all the data instruction
        /// </summary>
        /// <returns>return the data instruction </returns>
        private XElement GetDataInstructionQueue()
        {
            // Each instruction becomes one DataInstruction element, and its file is recorded by
            // IQFileName only. ReInitializeModel relinks files by that name, and an empty name
            // stands for no attached file.
            XElement xmlDataInstructionSetupModel = new XElement(
                                                    "ListOfDataInstruction",
                                                    new XAttribute("Class", this.GetType().Name),
                                                    new XAttribute("DataInstructionsCount", this.lstInstructionModels.Count));
            string strIQFileName = string.Empty;

            foreach (PhoenixDataInstructionQueueSetupModel instruction in this.lstInstructionModels)
            {
                // Reset for each instruction, so one without a file does not inherit the previous
                // instruction's file name.
                strIQFileName = string.Empty;
                if (instruction.SelectedFileInInstruction != null)
                {
                    strIQFileName = instruction.SelectedFileInInstruction.IQFileName;
                }

                XElement innerElement = new XElement(
                                        "DataInstruction",
                                        new XAttribute("InstructionName", instruction.InstructionName),
                                        new XAttribute("InstructionCount", instruction.InstructionCount),
                                        new XAttribute("ITSTime", instruction.IterationStartTime),
                                        new XAttribute("ITGTime", instruction.IterationTimeGap),
                                        new XAttribute("LoopCount", instruction.LoopCount),
                                        new XAttribute("PacketGap", instruction.PacketGap),
                                        new XAttribute("StopInstruction", instruction.StopInstruction),
                                        new XAttribute("IQFileName", strIQFileName));
                xmlDataInstructionSetupModel.Add(innerElement);
            }

            return xmlDataInstructionSetupModel;
        }

        /// <summary>
        /// GetIQDataFileList
        /// </summary>
        /// <returns>return the all the data files</returns>
        private XElement GetIQDataFileList()
        {
            XElement xmlIQFileSetupModel = new XElement(
                                           "ListOfIQDataFiles",
                                           new XAttribute("Class", this.GetType().Name),
                                           new XAttribute("IQDataFileCount", this.lstSelectedIQFiles.Count.ToString()));

            // Every IQ file is copied into this fixed folder, which is created when absent, and
            // the saved IQFilePath points at the copy rather than at the source.
            string strFileNameLocation = @"C:\ProgramData\Agilent\M9252A\IQ Data Files\";
            string iqFileLocAll = string.Empty;

            if (!Directory.Exists(strFileNameLocation))
            {
                Directory.CreateDirectory(strFileNameLocation);
            }

            foreach (PhoenixIQDataFile iqFile in this.lstSelectedIQFiles)
            {
                iqFileLocAll = Path.Combine(strFileNameLocation, iqFile.IQFileName);
                // Full paths are compared ignoring case, so a file already in the folder is not
                // copied onto itself. Different source files with the same name map to the same
                // copy, and the overwrite flag lets the later one replace the earlier.
                if (!string.Equals(Path.GetFullPath(iqFile.IQFilePath), Path.GetFullPath(iqFileLocAll), StringComparison.OrdinalIgnoreCase))
                {
                    File.Copy(iqFile.IQFilePath, iqFileLocAll, true);
                }

                XElement innerElement = new XElement(
                                        "IQDataFile",
                                        new XAttribute("IQFileName", iqFile.IQFileName),
                                        new XAttribute("IQFilePath", iqFileLocAll),
                                        new XAttribute("PacketCount", iqFile.NumPackets),
                                        new XAttribute("SampleCount", iqFile.NumSamples),
                                        new XAttribute("PayloadStartOffset", iqFile.StartOffset),
                                        new XAttribute("PayloadEndOffset", iqFile.EndOffset));
                xmlIQFileSetupModel.Add(innerElement);
            }

            return xmlIQFileSetupModel;
        }
        #region instruction API

        /// <summary>
        /// Data instruction manipulation
        /// </summary>
        /// <param name="obj"> Command Argument</param>
        private void ManipulateDataInstruction(object obj)
        {
            // The command parameter's text picks the action. Unknown text does nothing, and a null
            // parameter throws on ToString.
            switch (obj.ToString())
            {
                case "AddInstruction":
                    this.AddDataInstruction();
                    break;
                case "DeleteInstruction":
                    this.DeleteSelectedInstruction();
                    break;
                case "DeleteAllInstructions":
                    this.DeleteAllInstructions();
                    break;
                case "MoveUpInstruction":
                    {
                        int nInstructionCount = -1;
                        if (this.m_lstInstructionModels != null)
                        {
                            if (this.m_lstInstructionModels.Count > 1)
                            {
                                nInstructionCount = this.m_lstInstructionModels.IndexOf(this.SelectedIQInstruction);

                                int nMoveToIndex = nInstructionCount - 1;

                                // The first item cannot move up.
                                if (nInstructionCount != 0)
                                {
                                    // Swaps by removing the higher index first, so the lower index
                                    // stays valid, then reinserting. Example: [A,B,C] with C
                                    // selected at 2 removes C, then B, giving [A]. Inserting C at
                                    // 1 and B at 2 yields [A,C,B], and C is reselected at index 1.
                                    PhoenixDataInstructionQueueSetupModel hdrBeforeMove = this.m_lstInstructionModels[nInstructionCount];
                                    PhoenixDataInstructionQueueSetupModel hdrAfterMove = this.m_lstInstructionModels[nMoveToIndex];
                                    this.m_lstInstructionModels.RemoveAt(nInstructionCount);
                                    this.m_lstInstructionModels.RemoveAt(nMoveToIndex);
                                    this.m_lstInstructionModels.Insert(nMoveToIndex, hdrBeforeMove);
                                    this.m_lstInstructionModels.Insert(nInstructionCount, hdrAfterMove);
                                    this.SelectedIQInstruction = this.m_lstInstructionModels[nMoveToIndex];
                                }
                            }
                        }
                    }

                    break;

                case "MoveDownInstruction":
                    {
                        int nInstructionCount = -1;
                        if (this.m_lstInstructionModels != null)
                        {
                            if (this.m_lstInstructionModels.Count > 1)
                            {
                                nInstructionCount = this.m_lstInstructionModels.IndexOf(this.SelectedIQInstruction);

                                int nMoveToIndex = nInstructionCount + 1;

                                // The last item cannot move down.
                                if (nInstructionCount != this.m_lstInstructionModels.Count - 1)
                                {
                                    // Example: [A,B,C] with A selected at 0 removes B at 1, then A
                                    // at 0, giving [C]. Inserting B at 0 and A at 1 yields
                                    // [B,A,C], and A is reselected at index 1.
                                    PhoenixDataInstructionQueueSetupModel hdrBeforeMove = this.m_lstInstructionModels[nInstructionCount];
                                    PhoenixDataInstructionQueueSetupModel hdrAfterMove = this.m_lstInstructionModels[nMoveToIndex];
                                    this.m_lstInstructionModels.RemoveAt(nMoveToIndex);
                                    this.m_lstInstructionModels.RemoveAt(nInstructionCount);
                                    this.m_lstInstructionModels.Insert(nInstructionCount, hdrAfterMove);
                                    this.m_lstInstructionModels.Insert(nMoveToIndex, hdrBeforeMove);
                                    this.SelectedIQInstruction = this.m_lstInstructionModels[nMoveToIndex];
                                }
                            }
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Add Data Instruction for Data
        /// </summary>
        private void AddDataInstruction()
        {
            // The queue holds at most 31 instructions; once full, further calls do nothing.
            if (this.m_lstInstructionModels.Count < 31)
            {
                // Numbers come from the private static counter shared by every instance of this
                // class, so instructions on different data channels continue one sequence. Only
                // DeleteAllInstructions resets it, and deleting single instructions leaves gaps in
                // the numbering.
                PhoenixDataInstructionQueueSetupModel dataInstructionSetupModel = new PhoenixDataInstructionQueueSetupModel(m_nInstructionCount++);
                this.m_lstInstructionModels.Add(dataInstructionSetupModel);
                if (this.m_lstInstructionModels.Count > 0)
                {
                    this.IsDeleteInstEnabled = true;
                }

                if (this.m_lstInstructionModels.Count == 31)
                {
                    this.IsAddInstEnabled = false;
                }

                // The defaults are set before the instruction is selected, so
                // GetInstructionInformation copies them into PacketGapUI and IterationTimeGapUI.
                dataInstructionSetupModel.PacketGap = this.MinPacketGap;
                dataInstructionSetupModel.IterationTimeGap = this.MinIterationTimeGap;

                this.SelectedIQInstruction = this.m_lstInstructionModels[this.m_lstInstructionModels.Count() - 1];

                // The first loaded file is attached by default. With no files the instruction has
                // none, and ProgramIQInstructions refuses it unless its StopInstruction is 1.
                if (this.lstSelectedIQFiles.Count() > 0)
                {
                    this.InstructionSelectedFile = this.lstSelectedIQFiles[0];
                }
            }
        }

        /// <summary>
        /// Delete All Instructions
        /// </summary>
        private void DeleteAllInstructions()
        {
            this.m_lstInstructionModels.Clear();

            if (this.m_lstInstructionModels.Count == 0)
            {
                this.IsDeleteInstEnabled = false;
            }

            if (this.m_lstInstructionModels.Count < 31)
            {
                this.IsAddInstEnabled = true;
            }

            this.SelectedInstructionName = "No Instruction Is Selected";
            // Resetting the shared counter restarts numbering at 1 for every instance, not just
            // this channel.
            PhoenixTrafficFlowSetupModel.m_nInstructionCount = 1;
        }

        /// <summary>
        /// Delete Selected Instruction
        /// </summary>
        private void DeleteSelectedInstruction()
        {
            if (this.SelectedIQInstruction != null)
            {
                // After removal, the item that moved into nIndex is selected. If the last item was
                // removed, the previous one is selected; if none remains, only the name is reset.
                // Example: deleting B from [A,B,C] selects C, deleting C selects B, and deleting
                // the only item empties the list.
                int nIndex = this.lstInstructionModels.IndexOf(this.SelectedIQInstruction);
                this.lstInstructionModels.Remove(this.lstInstructionModels[nIndex]);
                if (nIndex != this.lstInstructionModels.Count)
                {
                    this.SelectedIQInstruction = this.m_lstInstructionModels[nIndex];
                }
                else if (nIndex > 0)
                {
                    this.SelectedIQInstruction = this.m_lstInstructionModels[nIndex - 1];
                }
                else
                {
                    this.SelectedInstructionName = "No Instruction Is Selected";
                }

                if (this.m_lstInstructionModels.Count == 0)
                {
                    this.IsDeleteInstEnabled = false;
                }

                if (this.m_lstInstructionModels.Count() != 31)
                {
                    this.IsAddInstEnabled = true;
                }
            }
        }

        /// <summary>
        /// Determines whether [can add instructions]
        /// </summary>
        /// <returns>
        /// Returns true if [can add instructions] else false
        /// </returns>
        private bool CanAddInstructions()
        {
            return true;
        }

        /// <summary>
        /// Get the instruction information
        /// </summary>
        private void GetInstructionInformation()
        {
            // Clearing bModelUIUpdate stops each UI setter below from writing a half-updated set
            // of values back into the instruction.
            this.bModelUIUpdate = false;
            if (this.SelectedIQInstruction != null)
            {
                this.SelectedInstructionName = this.SelectedIQInstruction.InstructionName;
                this.InstructionSelectedFile = this.SelectedIQInstruction.SelectedFileInInstruction;
                // StopInstruction is parsed from its numeric text, so 1 becomes Stop and 0 becomes
                // NotStop.
                this.StopInstructionUI = (eStopInstruction)Enum.Parse(typeof(eStopInstruction), this.SelectedIQInstruction.StopInstruction.ToString());
                this.LoopCntUI = this.SelectedIQInstruction.LoopCount;
                this.IterationTimeStartUI = this.SelectedIQInstruction.IterationStartTime;
                this.IterationTimeGapUI = this.SelectedIQInstruction.IterationTimeGap;
                // PacketGapUI is assigned last, and its setter also recomputes MinIterationTimeGap
                // from this instruction's packet gap.
                this.PacketGapUI = this.SelectedIQInstruction.PacketGap;
            }

            // Re-enabled unconditionally. This is also how write-back first becomes possible after
            // construction.
            this.bModelUIUpdate = true;
        }

        /// <summary>
        /// Set the instruction information
        /// </summary>
        private void SetInstructionInformation()
        {
            if (this.SelectedIQInstruction != null)
            {
                // All fields are copied together each time. The file link is not part of this
                // copy; it changes only through InstructionSelectedFile.
                this.SelectedIQInstruction.InstructionName = this.SelectedInstructionName;
                this.SelectedIQInstruction.StopInstruction = (uint)this.StopInstructionUI;
                this.SelectedIQInstruction.IterationStartTime = this.IterationTimeStartUI;
                this.SelectedIQInstruction.IterationTimeGap = this.IterationTimeGapUI;
                this.SelectedIQInstruction.PacketGap = this.PacketGapUI;
                this.SelectedIQInstruction.LoopCount = this.LoopCntUI;
            }
        }
        #endregion

        #region Model API

        /// <summary>
        /// Update and IQWorldLength.
        /// </summary>
        /// <param name="p_bUpdateCount"> update the count</param>
        private void UpdateOverAirFormatSubFamily(bool p_bUpdateCount)
        {
            // These locals receive UpdateIQData's results for the current TrafficTemplateType and
            // Direction: word length, IQ pairs, the LSR sample-frequency mask, the default sample
            // frequency and the CUSTOM-disabled family.
            int nIQWorldLength = 0;

            int nIQPairs = 0;
            PhoenixCommonSupport.eSampleFrequency eDefaultSampleFrequency;
            PhoenixCommonSupport.eSampleFrequency eSampleFreqDisabledMaskForLSR;
            PhoenixCommonSupport.eIQAirFormatFamily eSampleCustomDisabled;
            // get the property of selected traffic flow standard type and direction.
            PhoenixCommonModule.PhoenixCommonSupport.UpdateIQData(TrafficTemplateType, Direction, out nIQWorldLength, out nIQPairs, out eSampleFreqDisabledMaskForLSR, out eDefaultSampleFrequency, out eSampleCustomDisabled);
            this.SelectedIQWorldLength = nIQWorldLength;
            this.SelectedIQPairs = nIQPairs;
            this.SampleFreqDisabledMaskForLSR = eSampleFreqDisabledMaskForLSR;
            this.SampleCustomDisabled = eSampleCustomDisabled;
            // Runs only after a standard change or before the first update. UpdateTimeGapRange
            // runs before the default frequency is set, and setting SelectedSampleFrequency runs
            // UpdateITGRange(true), which can raise instruction iteration gaps.
            if (m_bIsFormatChanged)
            {
                // update the time gap range
                UpdateTimeGapRange();
                //set the sample frequency
                SelectedSampleFrequency = eDefaultSampleFrequency;
                m_bIsFormatChanged = false;
            }
            // update the loaded file count
            if (p_bUpdateCount && lstSelectedIQFiles != null && lstSelectedIQFiles.Count > 0)
            {
                // Each file is recounted under the new standard and direction. The return value is
                // not checked, so a file that fails the count stays in the list with the failing
                // count stored. An exception from the count query propagates out of the calling
                // setter.
                foreach (PhoenixIQDataFile dataFile in lstSelectedIQFiles)
                {
                    UpdatePayloadCount(dataFile);
                }
            }
        }

        /// <summary>
        /// Updates the minimum packet gap.
        /// </summary>
        private void UpdateTimeGapRange()
        {
            // Adds 5 to the size returned by GetPayloadSize. ConvertPGTime adds the same 5, but
            // UpdateITGRange does not.
            uint nPayloadSize = PhoenixCommonModule.PhoenixCommonSupport.GetPayloadSize(SelectedIQWorldLength, SelectedIQPairs) + 5;
            int nFrequency = this.GetFrequency();
            if (TimeUnit == PhoenixCommonSupport.eTimeUnit.TimeUnit_Micorsec)
            {
                // Microsecond mode scales by the integer quotient 10000 / nFrequency, which is
                // computed first. Example: nFrequency 26 gives 384, and a payload of 95 plus 5
                // gives MinPacketGap 384 × 100 = 38400.
                MinPacketGap = (uint)(10000 / nFrequency) * (uint)nPayloadSize;
            }
            else
            {
                // In symbol mode the minimum gap is the padded payload size itself.
                MinPacketGap =nPayloadSize;
            }
        }
        /// <summary>
        /// Convert packet gap time unit between UI and LSR
        /// </summary>
        /// <param name="p_eTimeUnit">The p_e time unit.</param>
        private void ConvertPGTime(PhoenixCommonSupport.eTimeUnit p_eTimeUnit)
        {
            // Called after TimeUnit already holds the new unit, so the case chosen is the target
            // unit and every gap is taken to be in the other unit.
            uint nPayloadSize = PhoenixCommonModule.PhoenixCommonSupport.GetPayloadSize(SelectedIQWorldLength, SelectedIQPairs) + 5;
            uint nResult = 1;
            int nFrequency = this.GetFrequency();
            switch (p_eTimeUnit)
            {
                case PhoenixCommonSupport.eTimeUnit.TimeUnit_Symbol:
                    // Converting to symbols takes the ceiling of nFrequency × gap / 10000. The int
                    // × uint product is computed as long, so it cannot overflow before the
                    // division. Example: nFrequency 26 and a gap of 40320 give 1048320 / 10000 =
                    // 104 remainder 8320, so 105.
                    uint nSymbol = (uint)(nFrequency * PacketGapUI / 10000);
                    if (((nFrequency * PacketGapUI) % 10000) != 0)
                    {
                        nResult = nSymbol + 1;
                    }
                    else
                    {
                        nResult = nSymbol;
                    }

                    // Convert for Instructions
                    foreach(PhoenixDataInstructionQueueSetupModel instruction in this.lstInstructionModels)
                    {
                        // Each instruction's gap is converted in place by the same ceiling rule.
                        uint nInstSymbol = (uint)(nFrequency * instruction.PacketGap / 10000);
                        if (((nFrequency * instruction.PacketGap) % 10000) != 0)
                        {
                            nInstSymbol = nInstSymbol + 1;
                        }
                        instruction.PacketGap = nInstSymbol;
                    }
                    // In symbol units the minimum is the padded payload size, matching
                    // UpdateTimeGapRange.
                    MinPacketGap = nPayloadSize;

                    break;
                case PhoenixCommonSupport.eTimeUnit.TimeUnit_Micorsec:
                    if (nFrequency != 0)
                    {
                        // Converting to microseconds multiplies by the truncated quotient 10000 /
                        // nFrequency. Example: 105 symbols at nFrequency 26 give 384 × 105 =
                        // 40320, which converts back to 105 symbols.
                        nResult = (uint)(10000 / nFrequency) * PacketGapUI;
                        MinPacketGap = (uint)(10000 / nFrequency) * (uint)nPayloadSize;
                        foreach (PhoenixDataInstructionQueueSetupModel instruction in this.lstInstructionModels)
                        {
                            instruction.PacketGap = (uint)(10000 / nFrequency) * instruction.PacketGap;
                        }
                    }

                    break;
                default:
                    break;
            }

            // Assigning through the setter recomputes MinIterationTimeGap and, when write-back is
            // enabled, stores the converted gap in the selected instruction. For a unit matching
            // neither case, nResult stays 1.
            this.PacketGapUI = nResult;
        }

        /// <summary>
        /// update the IteatationGapStart
        /// </summary>
        /// <param name="bIsFreqChanged">whether the sample frequency is changed</param>
        private void UpdateITGRange(bool bIsFreqChanged)
        {
            // Uses the unpadded payload size, unlike the packet gap routines.
            uint nPayloadSize = PhoenixCommonModule.PhoenixCommonSupport.GetPayloadSize(SelectedIQWorldLength, SelectedIQPairs);
            uint nPacketGap = 1;
            int nFrequency = this.GetFrequency();
            if (TimeUnit == PhoenixCommonSupport.eTimeUnit.TimeUnit_Micorsec)
            {
                // The iteration gap is computed in symbol units, so a microsecond packet gap is
                // first converted by the same ceiling rule as in ConvertPGTime.
                nPacketGap = (uint)(nFrequency * PacketGapUI / 10000);
                if (((nFrequency * PacketGapUI) % 10000) != 0)
                {
                    nPacketGap++;
                }
            }
            else
            {
                nPacketGap = PacketGapUI;
            }

            uint nBurstSize = PhoenixCommonModule.PhoenixCommonSupport.GetBurstSize(TrafficTemplateType, Direction, SelectedSampleFrequency);
            // TrafficType == ConstantBitrate
            if (nPayloadSize > 0)
            {
                // Evaluated left to right in uint arithmetic: burst × 4, divided by the payload
                // size and truncated, then multiplied by the packet gap. Example: burst 1000,
                // payload 300 and gap 105 give 4000 / 300 = 13, then 1365.
                MinIterationTimeGap = nBurstSize * 4 / nPayloadSize * nPacketGap;
            }
            else
            {
                // A zero payload size gives 0 instead of dividing by zero.
                MinIterationTimeGap = 0;
            }

            // Stored instructions are adjusted only on a sample frequency change, each against a
            // minimum computed from its own packet gap. Gaps are raised, never lowered.
            if (bIsFreqChanged)
            {
                foreach (PhoenixDataInstructionQueueSetupModel instruction in lstInstructionModels)
                {
                    if (TimeUnit == PhoenixCommonSupport.eTimeUnit.TimeUnit_Micorsec)
                    {
                        nPacketGap = (uint)(nFrequency * instruction.PacketGap / 10000);
                        if (((nFrequency * instruction.PacketGap) % 10000) != 0)
                        {
                            nPacketGap++;
                        }
                    }
                    else
                    {
                        nPacketGap = instruction.PacketGap;
                    }

                    uint nMinIterationTimeGap = 0;
                    // TrafficType == ConstantBitrate
                    if (nPayloadSize > 0)
                    {
                        nMinIterationTimeGap = nBurstSize * 4 / nPayloadSize * nPacketGap;
                    }

                    if (instruction.IterationTimeGap < nMinIterationTimeGap)
                    {
                        instruction.IterationTimeGap = nMinIterationTimeGap;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the frequency of the active module.
        /// </summary>
        /// <returns> return the frequency</returns>
        private int GetFrequency()
        {
            // LineRate and TransmitMode are read from the active link on every call, so each
            // caller queries the communication manager twice.
            int nLineRate = PhoenixCommunicationMgr.GetInstance().GetLinkProperty(m_objExerciserModel.ActiveModuleLink.LinkHandle, "LineRate");
            int nTransmitmode = PhoenixCommunicationMgr.GetInstance().GetLinkProperty(m_objExerciserModel.ActiveModuleLink.LinkHandle, "TransmitMode");
            PhoenixCommonSupport.eLineRate eLineRate = (PhoenixCommonSupport.eLineRate)nLineRate;
            PhoenixCommonSupport.eTransmitMode eTransmitmode = (PhoenixCommonSupport.eTransmitMode)nTransmitmode;
            // Line-rate and transmit-mode combinations not listed below keep 1, so the divisions
            // by this value elsewhere stay defined.
            int nFrequency = 1;
            switch (eLineRate)
            {
                case PhoenixCommonSupport.eLineRate.E0125Gbps:
                    if (eTransmitmode == PhoenixCommonSupport.eTransmitMode.TxRates2_457p6Msps)
                    {
                        nFrequency = 26;
                    }
                    else if (eTransmitmode == PhoenixCommonSupport.eTransmitMode.TxRates1_2288Gsps)
                    {
                        nFrequency = 1248;

                    }
                    else if (eTransmitmode == PhoenixCommonSupport.eTransmitMode.TxRates2_4576Gsps)
                    {
                        nFrequency = 2496;
                    }
                    break;
                case PhoenixCommonSupport.eLineRate.E025Gbps:
                    if (eTransmitmode == PhoenixCommonSupport.eTransmitMode.TxRates2_457p6Msps)
                    {
                        nFrequency = 26;
                    }
                    else if (eTransmitmode == PhoenixCommonSupport.eTransmitMode.TxRates1_2288Gsps)
                    {
                        nFrequency = 1256;
                    }
                    else if (eTransmitmode == PhoenixCommonSupport.eTransmitMode.TxRates2_4576Gsps)
                    {
                        nFrequency = 2912; ;
                    }
                    break;
            }
            return nFrequency;
        }

        /// <summary>
        /// Deletes the IQ files.
        /// </summary>
        /// <param name="obj"> Command Argument</param>
        private void DeleteIQFiles(object obj)
        {
            // The command parameter's text picks the action; unknown text does nothing.
            switch (obj.ToString())
            {
                case "DeleteAllIQFiles":
                    this.DeleteAllIQFiles();
                    break;
                case "DeleteLastIQFile":
                    this.DeleteLastIQFile();
                    break;
            }
        }

        /// <summary>
        /// Deletes the last IQ file.
        /// </summary>
        private void DeleteLastIQFile()
        {
            // Removes the most recently added file and does nothing on an empty list. Instructions
            // that had this file attached keep their reference to it.
            if (this.lstSelectedIQFiles.Count() > 0)
            {
                this.lstSelectedIQFiles.RemoveAt(this.lstSelectedIQFiles.Count() - 1);
            }
        }

        /// <summary>
        /// Deletes all IQ files.
        /// </summary>
        private void DeleteAllIQFiles()
        {
            // Instructions keep references to the cleared files, so ProgramIQInstructions still
            // sends those files' last offsets.
            this.lstSelectedIQFiles.Clear();
        }

        /// <summary>
        /// Adds the selected file.
        /// </summary>
        private void AddSelectedFile()
        {
            // The count is taken under the current Direction and TrafficTemplateType, and changing
            // either later recounts every file. A file with no packets is reported and not added.
            PhoenixIQDataFile fileToBeAdded = new PhoenixIQDataFile(this.IQSelectedFile);
            try
            {
                if (UpdatePayloadCount(fileToBeAdded))
                {
                    this.lstSelectedIQFiles.Add(fileToBeAdded);
                }
                else
                {
                    PhoenixCommonSupport.ShowError("File format is not correct or there is no IQ data to program");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the count query are shown rather than propagated, so the
                // IQSelectedFile setter still completes.
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// Determines whether this instance [can add selected file]. 
        /// </summary>
        /// <returns>
        /// True if this instance [can add selected file] else false.
        /// </returns>
        private bool CanAddSelectedFile()
        {
            return true;
        }

        /// <summary>
        /// Updates the payload count.
        /// </summary>
        /// <param name="p_dataFile">The p_data file.</param>
        /// <returns> Returns true or false</returns>
        private bool UpdatePayloadCount(PhoenixIQDataFile p_dataFile)
        {
            bool bResult = false;
            int nNumFrames = 0;
            int nNumberSamples = 0;

            // get the packet count
            try
            {
                // "GetIQPayloadCountFromFile" returns -1 when the file is not valid
                nNumFrames = PhoenixCommunicationMgr.GetInstance().GetIQPayloadCountFromFile(Direction.ToString(), TrafficTemplateType.ToString(), p_dataFile.IQFilePath);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            // Only a positive count marks the file as valid; zero or -1 returns false.
            if (nNumFrames > 0)
            {
                bResult = true;
            } 

            // update the sample count and frame file count
            nNumberSamples = nNumFrames * this.SelectedIQPairs;
            // Counts are written even when the file is invalid. Example: 10 frames with
            // SelectedIQPairs 8 store NumPackets 10 and NumSamples 80, while a -1 result stores -1
            // and -8.
            p_dataFile.NumSamples = nNumberSamples;
            p_dataFile.NumPackets = nNumFrames;
            return bResult;
        }
        #endregion

        #endregion

        #region ICommand Members

        /// <summary>
        /// Gets AddInstruction.
        /// </summary>
        public ICommand DataFrmInstructionManipulation
        {
            get
            {
                if (m_cmdAddInstruction == null)
                {
                    // Created once and cached. The parameter text is passed to
                    // ManipulateDataInstruction, and CanAddInstructions always allows execution.
                    m_cmdAddInstruction = new RelayCommand(param => this.ManipulateDataInstruction(param), param => this.CanAddInstructions());
                }

                return m_cmdAddInstruction;
            }
        }

        /// <summary>
        /// Gets AddSelectedIQFile.
        /// </summary>
        public ICommand AddSelectedIQFile
        {
            get
            {
                if (m_cmdAddSelectedIQFile == null)
                {
                    // Ignores the parameter and adds whatever path IQSelectedFile holds. Setting
                    // that property already adds the file, so running this command afterwards adds
                    // another entry for the same path when the count succeeds.
                    m_cmdAddSelectedIQFile = new RelayCommand(param => this.AddSelectedFile(), param => this.CanAddSelectedFile());
                }

                return m_cmdAddSelectedIQFile;
            }
        }

        /// <summary>
        /// Gets DeleteIQFile.
        /// </summary>
        public ICommand DeleteIQFile
        {
            get
            {
                if (m_cmdDeleteIQFile == null)
                {
                    // Created once with only an execute action, and the parameter text goes to
                    // DeleteIQFiles.
                    m_cmdDeleteIQFile = new RelayCommand(param => this.DeleteIQFiles(param));
                }

                return m_cmdDeleteIQFile;
            }
        }

        #endregion

    }

}
