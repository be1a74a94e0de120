/*
 * Loads one queued send-immediate vector into bindable properties, lets a WPF editor window change
 * them, and writes them back when the user applies. GetRepresentationGui stores the model and the
 * vector, fills every property from the vector's configuration and packet, and then hands this
 * object to the editor window. Several setters trigger each other: LogicalChannelID switches
 * control flags, CLCLength derives PayloadLength and refits the payload, SelectedArgument feeds
 * ArgumentValue, and every PacketPayload change rebuilds the hex PacketContent. Because of these
 * chains, the order in which values are loaded matters. The apply command copies the edited values
 * back into the vector and the queue model, while cancel only closes the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// This class implements and initializes the UI control properties and commands.
    /// </summary>
    public class PhoenixFrameEditorUIModel : INotifyPropertyChanged
    {
        #region Enums

        /// <summary>
        /// Packet Nesting Configuration
        /// </summary>
        public enum eAvailableNestingPostions
        {
            /// <summary>
            /// Nesting NO
            /// </summary>
            [EnumDescription("No")]
            Pos = 0,

            /// <summary>
            /// Nesting YES
            /// </summary>
            [EnumDescription("Yes")]
            NestingPos_0 = 1
        }

        /// <summary>
        /// DLC Channel configuration
        /// </summary>
        public enum eDLCChannels
        {
            /// <summary>
            /// First DLC channel
            /// </summary>
            [EnumDescription("DLC ID: 0")]
            DLC_0 = 0,

            /// <summary>
            /// Second DLC channel
            /// </summary>
            [EnumDescription("DLC ID: 1")]
            DLC_1 = 1
        }

        /// <summary>
        /// Group ending type
        /// </summary>
        public enum eGroupEnding
        {
            /// <summary>
            /// Not Last DLC transmission
            /// </summary>
            [EnumDescription("Not Last Instruction")]
            NoLastInstruction = 0,

            /// <summary>
            /// Last DLC transmission
            /// </summary>
            [EnumDescription("Last Instruction")]
            LastInstruction = 1
        }

        /// <summary>
        /// Group start handling type
        /// </summary>
        public enum eGroupStartHandling
        {
            /// <summary>
            /// Send immediatly
            /// </summary>
            [EnumDescription("Send Immediately")]
            SendImmediately = 0,

            /// <summary>
            /// Send with gap time
            /// </summary>
            [EnumDescription("Send With Gap")]
            SendWithTimeGap = 1
        }
        #endregion Enums

        #region Private Variables

        /// <summary>
        /// Send Immediate bundle packet format management
        /// </summary>
        private PhoenixSendImmediateMemoryFrameConfigSetupModel m_objSendImmeModel;

        /// <summary>
        /// Selected send Immediate vector holds full configuration information
        /// </summary>
        private PhoenixSendImmediateVector m_objSelectedSendImmeVector;

        /// <summary>
        /// Packet Frame Editor handling object
        /// </summary>
        private PhoenixFrameEditorUI m_objFrameEditorUI;

        /// <summary>
        /// bIsDlcInstructionFlowCntrl
        /// </summary>
        private bool m_bIsDlcInstructionFlowCntrl;

        /// <summary>
        /// IsCntrlInstructionFlowCntrl
        /// </summary>
        private bool m_bIsCntrlInstructionFlowCntrl;

        /// <summary>
        /// Start handling Type
        /// </summary>
        private eGroupStartHandling m_eSelectedGrpStartHandling = eGroupStartHandling.SendWithTimeGap;

        /// <summary>
        /// Group ending type
        /// </summary>
        private eGroupEnding m_eSelectedGrpEndHandling = eGroupEnding.LastInstruction;

        /// <summary>
        /// DLC Channel identifier
        /// </summary>
        private eDLCChannels m_eSelectedDLCNumber;

        /// <summary>
        /// Jump instruction handling
        /// </summary>
        private int m_nJumpInstrunctionNo = 1;

        /// <summary>
        /// DC1 Instruction Jump To Number
        /// </summary>
        private int m_nDC1JumpInstrunctionNo = 1;

        /// <summary>
        /// Cntrl Frame Jump To Number
        /// </summary>
        private int m_nCntrlJumpInstrunctionNo = 1;

        /// <summary>
        /// NestingType
        /// </summary>
        private bool m_bIsNesting;

        /// <summary>
        /// IsPayloadReadOnly
        /// </summary>
        private bool m_bIsPayloadReadOnly;

        /// <summary>
        /// Nesting position
        /// </summary>
        private eAvailableNestingPostions m_eSelectedNestingPosition;

        /// <summary>
        /// Selected Time Gap if any
        /// </summary>
        private UInt32 m_nSelectedTimeGap = 1;

        /// <summary>
        /// IsPacketFormatEnabled
        /// </summary>
        private bool m_bIsPacketFormatEnabled;

        /// <summary>
        /// Is the argument Combobox editable
        /// </summary>
        private bool m_bIsArgumnetEditable;

        /// <summary>
        /// Is iCLC Message
        /// </summary>
        private bool m_bIsICLCMessage = true;

        /// <summary>
        /// Instruction No. is DC0 instruction
        /// </summary>
        private bool m_bIsDC0InstructionChecked;

        /// <summary>
        /// Instruction No. is DC1 instruction
        /// </summary>
        private bool m_bIsDC1InstructionChecked;

        /// <summary>
        /// First Instruction or not
        /// </summary>
        private bool m_bIsFirstInstruction;

        /// <summary>
        /// iCLC length
        /// </summary>
        private int m_nCLCLength;

        /// <summary>
        /// Maximum iCLL length
        /// </summary>
        private int m_nMaxCLCLen;

        /// <summary>
        /// PacketContent
        /// </summary>
        private string m_strPacketContent = string.Empty;           

        #endregion Private Variables

        #region Private Variables : Text Box Values

        /// <summary>
        /// SelectedArgument
        /// </summary>
        private string m_strSelectedArgument = string.Empty;

        /// <summary>
        /// ArgumentValue
        /// </summary>
        private string m_strArgumentValue = string.Empty;

        /// <summary>
        /// List of packet argument.
        /// </summary>
        private Dictionary<string, string> m_dictPacketArguments;
              
        /// <summary>
        /// m_strWindowName
        /// </summary>
        private string m_strWindowName = string.Empty;

        /// <summary>
        /// HeaderName
        /// </summary>
        private string m_strHeaderName = "Packet Format";

        /// <summary>
        /// Packet type dependent upon direction
        /// </summary>
        private string m_strInterfaceTypeValue = string.Empty;

        /// <summary>
        /// LogicalChannelID
        /// </summary>
        private string m_StrLogicalChannelID = string.Empty;

        /// <summary>
        /// LogicalChannelValue
        /// </summary>
        private string m_strLogicalChannelValue = string.Empty;

        /// <summary>
        /// strPacketName
        /// </summary>
        private string m_strPacketConfigType = string.Empty;
    
        /// <summary>
        /// Packet name
        /// </summary>
        private string m_strPacketName = string.Empty;

        /// <summary>
        /// strPayloadLength
        /// </summary>
        private string m_strPayloadLength = string.Empty;

        /// <summary>
        /// IsPacketSizeVariable
        /// </summary>
        private bool m_bIsPacketSizeVariable = true;

        /// <summary>
        /// Packet payload
        /// </summary>
        private string m_strPacketPayload = string.Empty;

        /// <summary>
        /// Packet Identifier
        /// </summary>
        private string m_strPacketIdentifier = string.Empty;
        #endregion Private Variables : Text Box Values

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PhoenixFrameEditorUIModel class.
        /// </summary>
        public PhoenixFrameEditorUIModel()
        {
        }

        #endregion Constructor

        #region Public Methods
        /// <summary>
        /// Get The Representation Of GUI Parts Of Control Frame Editor
        /// </summary>
        /// <param name="p_objSendImmeModel">SendImmediateModel</param>
        /// <param name="p_objSendImmediateVector">SendImmediateVector</param>
        /// <returns>SendImmediateGUIPackets</returns>
        public PhoenixFrameEditorUI GetRepresentationGui(PhoenixSendImmediateMemoryFrameConfigSetupModel p_objSendImmeModel, PhoenixSendImmediateVector p_objSendImmediateVector)
        {
            // Both references are kept for ApplyNewConfigurations. The vector is only read while
            // loading, and ApplyNewConfigurations is the only place that writes to it, so closing
            // through cancel leaves it unchanged.
            m_objSendImmeModel = p_objSendImmeModel;
            m_objSelectedSendImmeVector = p_objSendImmediateVector;
            // The editor window is obtained before any property is loaded, because
            // ApplyNewConfigurations and CancelNewConfigurations later close this same instance
            // through m_objFrameEditorUI.
            m_objFrameEditorUI = PhoenixFrameEditorUI.GetInstance();
            // This must be set before the values are loaded. The SelectedArgument setter runs
            // EnableArgumentTextBox, and the fallback GetFirstArgumentFrmArgumentDictionary also
            // enumerates this dictionary, so a null collection would throw there.
            DictPacketArguments = p_objSendImmediateVector.SIPacket.ArgumentsCollection;
            // Fills every bindable property from the vector. The order of steps inside it matters
            // because several setters call UpdatePacketPayload and UpdatePacketContent.
            GetSelectedVectorPacketFormatValues(p_objSendImmediateVector);
            // UpdateDisplay runs only after everything is loaded, so the window sees the final
            // values. This includes MaxCLCLen and PacketName, whose setters raise no
            // PropertyChanged notification.
            m_objFrameEditorUI.UpdateDisplay(this);
            // The window is made visible here, and ApplyNewConfigurations sets it to Hidden again
            // before closing it.
            m_objFrameEditorUI.Visibility = Visibility.Visible;
            return m_objFrameEditorUI;
        }

        /// <summary>
        /// Get all the appropiate values of the selected (double clicked) vector of packets.
        /// </summary>
        /// <param name="p_lstSendImmediateVectors">Selected Send Immediate Vector</param>
        private void GetSelectedVectorPacketFormatValues(PhoenixSendImmediateVector p_lstSendImmediateVectors)
        {
            //Handling the command controls
            IsPacketFormatEnabled = !p_lstSendImmediateVectors.SIConfiguration.IsSpecialConfiguration;

            //Handling first instruction controls
            if (Convert.ToInt32(p_lstSendImmediateVectors.SIPacket.CntrlFrameSerialNumber) == 1)
            {
                // Only serial number 1 marks the first instruction. Any other number, for example
                // 2, clears the flag, so a model reused for another vector does not keep the old
                // state.
                IsFirstInstruction = true;
            }
            else
            {
                // Explicitly resetting the flag matters because the previously loaded vector may
                // have been the first instruction.
                IsFirstInstruction = false;
            }

            //Updating control frame editor window controls
            //Controller Configuration section
            SelectedGrpStartHandling = (eGroupStartHandling)Enum.Parse(typeof(eGroupStartHandling), p_lstSendImmediateVectors.SIConfiguration.GrpStartHandle.ToString());
            // Stored values are integers turned into text, so Enum.Parse reads the numeric string.
            // For example, 1 becomes LastInstruction. Enum.Parse also accepts a number that no
            // member defines, so such a value loads as an unnamed enum value instead of failing.
            SelectedGrpEndHandling = (eGroupEnding)Enum.Parse(typeof(eGroupEnding), p_lstSendImmediateVectors.SIConfiguration.GrpEnding.ToString());
            // The DLC queue number maps straight onto eDLCChannels, where 0 is DLC_0 and 1 is
            // DLC_1. ApplyNewConfigurations writes it back with an int cast.
            SelectedDLCNumber = (eDLCChannels)Enum.Parse(typeof(eDLCChannels), p_lstSendImmediateVectors.SIConfiguration.DlcQueue.ToString());
            IsCntrlInstructionFlowCntrl = p_lstSendImmediateVectors.SIConfiguration.IsControlIntructionFlowCntrl;
            IsDC0InstructionChecked = p_lstSendImmediateVectors.SIConfiguration.IsDC0InstructionChecked;
            IsDC1InstructionChecked = p_lstSendImmediateVectors.SIConfiguration.IsDC1InstructionChecked;
            // The stored flag is an integer; ApplyNewConfigurations writes it back as
            // Convert.ToInt32 of the bool. Convert.ToBoolean turns 0 into false and any nonzero
            // value into true, and the round trip stores true as 1.
            IsDlcInstructionFlowCntrl = Convert.ToBoolean(p_lstSendImmediateVectors.SIConfiguration.DlcInstructionFlowCntrl);
            // The three jump numbers are copied unchanged. No range check is done here or on
            // write-back, so any int the configuration holds reaches the controls.
            JumpInstrunctionNo = p_lstSendImmediateVectors.SIConfiguration.JumpInstruction;
            DC1JumpInstrunctionNo = p_lstSendImmediateVectors.SIConfiguration.DC1JumpInstrunctionNo;
            CntrlJumpInstrunctionNo = p_lstSendImmediateVectors.SIConfiguration.CntrlJumpInstruction;
            // The configuration's nesting integer is read first. UpdateNestingControl below can
            // still force it to true from the packet's own Nesting text.
            IsNesting = Convert.ToBoolean(p_lstSendImmediateVectors.SIConfiguration.Nesting);
            // NestingPosition 0 maps to Pos ("No") and 1 maps to NestingPos_0 ("Yes"), following
            // the same numeric Enum.Parse rule as above.
            SelectedNestingPosition = (eAvailableNestingPostions)Enum.Parse(typeof(eAvailableNestingPostions), p_lstSendImmediateVectors.SIConfiguration.NestingPosition.ToString());
            // SelectedTimeGap is unsigned, so the configuration's TimeGap cannot load as a
            // negative value.
            SelectedTimeGap = p_lstSendImmediateVectors.SIConfiguration.TimeGap;

            //Updating packet format values
            InterfaceTypeValue = p_lstSendImmediateVectors.SIPacket.Direction;
            // The channel is set before the CLC length, the argument and the packet parsing. Its
            // setter runs UpdateControls, and every branch below, in UpdatePacketPayload and in
            // UpdatePacketContent, depends on this value.
            LogicalChannelID = p_lstSendImmediateVectors.SIPacket.LogicalChannelIdValue;
            // This is display text only. For example, a LogicalChannelID of "A" is shown as "( A
            // )". Nothing else reads it.
            LogicalChannelValue = "( " + p_lstSendImmediateVectors.SIPacket.LogicalChannelID + " )";
            // The PacketConfigType setter also appends this value to HeaderName. For example,
            // "Packet Format" becomes "Packet Format :Type".
            PacketConfigType = p_lstSendImmediateVectors.SIPacket.PacketConfigType;
            PacketName = p_lstSendImmediateVectors.SIPacket.Title;

            // A stored payload size of zero or less is clamped to 0. The CLCLength setter then
            // still derives a PayloadLength of "2" from it.
            int iCLCLenValue;
            int iCLCLen = 0;
            iCLCLenValue = p_lstSendImmediateVectors.SIPacket.PayloadSize;
            if (iCLCLenValue > 0)
            {
                iCLCLen = iCLCLenValue;
            }

            // Setting CLCLength sets PayloadLength to (CLCLength + 1) * 2 and refits the payload
            // at once. At this point PacketIdentifier and ArgumentValue still hold earlier values,
            // so the steps below overwrite the payload again.
            CLCLength = iCLCLen;

            // The window title is built from the serial number and the title. For example, serial
            // 3 and title "Read" give "3 :Read".
            WindowName = p_lstSendImmediateVectors.SIPacket.CntrlFrameSerialNumber + " :" + PacketName;

            string strPacketSizeType = p_lstSendImmediateVectors.SIPacket.PayloadType;
            // Only the text "Fixed" changes the control, and it switches the variable-size flag
            // off. Any other text keeps the current value, which is true by default.
            UpdatePacketSizeControl(strPacketSizeType);

            string strNesting = p_lstSendImmediateVectors.SIPacket.Nesting;
            // A packet nesting text of exactly "True" forces IsNesting on, even if the
            // configuration loaded above said 0.
            UpdateNestingControl(strNesting);

            // The identifier must be assigned before the argument. For channel "0", the
            // ArgumentValue setter builds the payload as identifier + argument.
            PacketIdentifier = p_lstSendImmediateVectors.SIPacket.Identifier;

            if (!string.IsNullOrEmpty(p_lstSendImmediateVectors.SIPacket.Argument))
            {
                // A stored argument takes precedence. The setter copies it into ArgumentValue,
                // which rebuilds the payload, and re-evaluates whether the argument is editable.
                SelectedArgument = p_lstSendImmediateVectors.SIPacket.Argument;
            }
            else
            {
                 // If no argument was stored, the value of the first dictionary entry is used as
                 // the default selection.
                 GetFirstArgumentFrmArgumentDictionary();
            }

            // For channel "0" the payload has already been built from the identifier and the
            // argument. Only other channels recover the payload from the stored hex packet.
            if (LogicalChannelID != "0")
            {
                //Retieving only the payload part of the packet string
                string strPacket = p_lstSendImmediateVectors.SIPacket.Packet;

                // A null or empty stored packet leaves the payload as it was fitted from the CLC
                // length, that is, zeros padded to PayloadLength.
                if ((strPacket != null && strPacket != string.Empty) && strPacket != "")
                {
                    if (LogicalChannelID == "5" || LogicalChannelID == "7")
                    {
                        // For channels 5 and 7 the stored layout is a 2-character channel byte, a
                        // 2-character CLC length, the payload and "0000". For example,
                        // "0A03AB0000000000" (16 characters) yields Substring(4, 8) = "AB000000".
                        // The string must be at least 8 characters long, or Substring throws.
                        PacketPayload = strPacket.Substring(4, strPacket.Length - 8);
                    }
                    else
                    if (LogicalChannelID == string.Empty)
                    {
                        // With no channel ID, UpdatePacketContent writes only payload + "0000". So
                        // only the trailing 4 characters are cut here, and the string needs at
                        // least 4 characters.
                        PacketPayload = strPacket.Substring(0, strPacket.Length - 4);
                    }
                    else
                    {
                        // Other channels store a 2-character channel byte + payload + "0000". For
                        // example, "04ABCD0000" yields Substring(2, 4) = "ABCD". At least 6
                        // characters are required.
                        PacketPayload = strPacket.Substring(2, strPacket.Length - 6);
                    }                    
                }
            }           
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Get First Argument From Argument Dictionary
        /// </summary>
        private void GetFirstArgumentFrmArgumentDictionary()
        {
            // Takes the value, not the key, of the first entry the enumeration yields and stops
            // there. An empty dictionary leaves SelectedArgument unchanged.
            foreach (string strControlName in DictPacketArguments.Keys)
            {
                SelectedArgument = DictPacketArguments[strControlName];
                break;
            }
        }

        /// <summary>
        /// Enable the argument textbox so that the user can enter values.
        /// </summary>
        private void EnableArgumentTextBox()
        {
            // The flag is reset first, so it ends up true only if the dictionary contains a key
            // equal to "Enter Value (00-FF)". It depends on whether that key exists at all, not on
            // which argument is currently selected.
            IsArgumnetEditable = false;
            foreach (string arguments in DictPacketArguments.Keys)
            {
                if (arguments == "Enter Value (00-FF)")
                {
                    IsArgumnetEditable = true;
                }
            }
        }   

        /// <summary>
        /// Updates the PacketPayload
        /// </summary>
        /// <param name="p_strPacketIdentifier">Packet Identifier</param>
        /// <param name="p_strPacketArgument">Packet Argument</param>
        /// <param name="p_strPayloadLength">Payload Length</param>
        private void UpdatePacketPayload(string p_strPacketIdentifier, string p_strPacketArgument, string p_strPayloadLength)
        {
            // Every branch that changes the payload assigns PacketPayload through its setter, so
            // PacketContent is rebuilt each time.
            int iPayloadLength = 0;
            if (LogicalChannelID == "0")
            {
                // For channel "0" the payload is only the identifier text followed by the argument
                // text. For example, "1F" + "02" gives "1F02". Length fitting to PayloadLength
                // happens later in UpdatePacketContent.
                PacketPayload = p_strPacketIdentifier + p_strPacketArgument;
            }
            else if (int.TryParse(p_strPayloadLength, out iPayloadLength))
            {
                //Fitting the payload to the payload length
                if (iPayloadLength > PacketPayload.Length)
                {
                    // A shorter payload is padded on the right with '0'. For example, "AB" with
                    // length 8 becomes "AB000000".
                    PacketPayload = PacketPayload.PadRight(iPayloadLength, '0');
                }
                else
                {
                    // A longer or equal payload is cut to the length. For example, "ABCDEF1234"
                    // with length 8 becomes "ABCDEF12".
                    PacketPayload = PacketPayload.Substring(0, iPayloadLength);
                }
            }
        }

        /// <summary>
        /// Updates the packet content
        /// </summary>
        /// <param name="p_strPayload">Packet payload</param>
        private void UpdatePacketContent(string p_strPayload)
        {
            // An empty LogicalChannelID gives no channel prefix at all. That is the layout
            // GetSelectedVectorPacketFormatValues cuts with Substring(0, length - 4).
            string strLogicalChannelID = string.Empty;
            if (LogicalChannelID != "")
            {
                int iLogicalChannel = 0;
                // An unparsable channel text leaves iLogicalChannel at 0, so the prefix becomes
                // "00".
                int.TryParse(LogicalChannelID, out iLogicalChannel);

                // The channel number is doubled and written as two uppercase hex digits. For
                // example, channel 5 gives 10, which is "0A", and channel 7 gives 14, which is
                // "0E".
                int iLCPostion = iLogicalChannel * 2;

                strLogicalChannelID = iLCPostion.ToString("X2");
            }

            int iPayloadLen = 0;
            // An empty or unparsable PayloadLength becomes 0, so no padding happens.
            int.TryParse(PayloadLength, out iPayloadLen);

            // Padding works on the local copy only, so PacketPayload keeps its unpadded text while
            // the content is padded. For example, "1F02" with PayloadLength 8 becomes "1F020000".
            if (p_strPayload.Length < iPayloadLen)
            {
                for (int iCount = p_strPayload.Length; iCount < iPayloadLen; iCount++)
                {
                    p_strPayload += "0";
                }
            }
            if (LogicalChannelID == "5" || LogicalChannelID == "7")
            {
                // Channels 5 and 7 carry the CLC length as an extra hex byte after the channel
                // byte. For example, channel 5, CLCLength 3 and payload "AB000000" give "0A" +
                // "03" + "AB000000" + "0000".
                PacketContent = strLogicalChannelID + CLCLength.ToString("X2") + p_strPayload + "0000";
            }
            else
            {
                // All other channels get the channel prefix, the payload and the fixed "0000"
                // tail. The loader strips this same tail again.
                PacketContent = strLogicalChannelID + p_strPayload + "0000";
            }
            
        }

        /// <summary>
        /// Updates the controls based on Logical Channel ID
        /// </summary>
        /// <param name="p_strChannelID">Logical channel ID</param>
        private void UpdateControls(string p_strChannelID)
        {
            // Channel "0" messages get their payload from the identifier and the argument, so the
            // payload box is made read-only and the iCLC controls are shown.
            if (p_strChannelID == "0")
            {
                IsICLCMessage = true;
                IsPayloadReadOnly = true;
            }
            else
            {
                IsICLCMessage = false;
                IsPayloadReadOnly = false;
            }
            // MaxCLCLen is 255 with no channel ID and 59 for any channel. Its setter raises no
            // notification, so the window only picks it up when it reads the property, which
            // happens after UpdateDisplay.
            if (p_strChannelID == "")
            {
                MaxCLCLen = 255;
            }
            else
            {
                MaxCLCLen = 59;
            }
        }

        /// <summary>
        /// Updates the Packet Size Type Controls
        /// </summary>
        /// <param name="p_strPacketSizeType">Packet Size Type</param>
        private void UpdatePacketSizeControl(string p_strPacketSizeType)
        {
            // The comparison is exact and case-sensitive, so "fixed" leaves the size variable.
            if (p_strPacketSizeType == "Fixed")
            {
                IsPacketSizeVariable = false;
            }
        }

        /// <summary>
        /// Updates the Nesting controls
        /// </summary>
        /// <param name="p_strNesting">strNesting</param>
        private void UpdateNestingControl(string p_strNesting)
        {
            // Only the exact text "True" has an effect. Anything else keeps the value already
            // taken from the configuration.
            if (p_strNesting == "True")
            {
                IsNesting = true;
            }
        }
        #endregion Private Methods

        #region Public Properties: To determine the value of the UI controls.

        /// <summary>
        /// Gets or sets a value indicating Group Start Handling - GroupStartHandling
        /// </summary>
        public eGroupStartHandling SelectedGrpStartHandling
        {
            // The default is SendWithTimeGap until a vector is loaded. ApplyNewConfigurations
            // writes the value back as its underlying int.
            get
            {
                return m_eSelectedGrpStartHandling;
            }

            set
            {
                m_eSelectedGrpStartHandling = value;
                OnPropertyChanged("SelectedGrpStartHandling");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Group End Handling - GroupEndHandling 
        /// </summary>
        public eGroupEnding SelectedGrpEndHandling
        {
            // The default is LastInstruction until a vector is loaded. It is stored back as 0 or
            // 1.
            get
            {
                return m_eSelectedGrpEndHandling;
            }

            set
            {
                m_eSelectedGrpEndHandling = value;
                OnPropertyChanged("SelectedGrpEndHandling");
            }
        }
                
        /// <summary>
        /// Gets or sets a value indicating IsDlcInstructionFlowCntrl
        /// </summary>
        public bool IsDlcInstructionFlowCntrl
        {
            // It is stored back in the configuration as 1 or 0 through Convert.ToInt32.
            get
            {
                return m_bIsDlcInstructionFlowCntrl;
            }

            set
            {
                m_bIsDlcInstructionFlowCntrl = value;
                OnPropertyChanged("IsDlcInstructionFlowCntrl");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating IsCntrlInstructionFlowCntrl
        /// </summary>
        public bool IsCntrlInstructionFlowCntrl
        {
            get
            {
                return m_bIsCntrlInstructionFlowCntrl;
            }

            set
            {
                m_bIsCntrlInstructionFlowCntrl = value;
                OnPropertyChanged("IsCntrlInstructionFlowCntrl");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating DLC Channel Number
        /// </summary>
        public eDLCChannels SelectedDLCNumber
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
        /// Gets or sets a value indicating Jump Instrunction No
        /// </summary>
        public int JumpInstrunctionNo
        {
            // The field starts at 1. It is replaced by the configuration's JumpInstruction on load
            // and written back unchanged on apply.
            get
            {
                return m_nJumpInstrunctionNo;
            }

            set
            {
                m_nJumpInstrunctionNo = value;
                OnPropertyChanged("JumpInstrunctionNo");
            }
        }


        /// <summary>
        /// Gets or sets a value indicating DC1 Jump Instrunction No
        /// </summary>
        public int DC1JumpInstrunctionNo
        {
            get
            {
                return m_nDC1JumpInstrunctionNo;
            }

            set
            {
                m_nDC1JumpInstrunctionNo = value;
                OnPropertyChanged("DC1JumpInstrunctionNo");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Cntrl Jump Instrunction No
        /// </summary>
        public int CntrlJumpInstrunctionNo
        {
            get
            {
                return m_nCntrlJumpInstrunctionNo;
            }

            set
            {
                m_nCntrlJumpInstrunctionNo = value;
                OnPropertyChanged("CntrlJumpInstrunctionNo");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Nesting
        /// </summary>
        public bool IsNesting
        {
            get
            {
                return m_bIsNesting;
            }

            set
            {
                m_bIsNesting = value;
                OnPropertyChanged("IsNesting");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the payload is read only.
        /// </summary>
        public bool IsPayloadReadOnly
        {
            get
            {
                return m_bIsPayloadReadOnly;
            }

            set
            {
                m_bIsPayloadReadOnly = value;
                OnPropertyChanged("IsPayloadReadOnly");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating SelectedNestingPosition - NestingPosition
        /// </summary>
        public eAvailableNestingPostions SelectedNestingPosition
        {
            get
            {
                return m_eSelectedNestingPosition;
            }

            set
            {
                m_eSelectedNestingPosition = value;
                OnPropertyChanged("SelectedNestingPosition");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Time gap value.
        /// </summary>
        public UInt32 SelectedTimeGap
        {
            // The field starts at 1. Being UInt32, a bound input cannot hold a negative gap.
            get
            {
                return m_nSelectedTimeGap;
            }

            set
            {
                m_nSelectedTimeGap = value;
                OnPropertyChanged("SelectedTimeGap");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the packet format form 
        /// should be enabled. Sometimes this is disabled when the special 
        /// commands are opened.
        /// </summary>
        public bool IsPacketFormatEnabled
        {
            // This is false for special configurations, as set during loading.
            // IsJumInstructionEnabled reports the opposite value.
            get
            {
                return m_bIsPacketFormatEnabled;
            }

            set
            {
                m_bIsPacketFormatEnabled = value;
                OnPropertyChanged("IsPacketFormatEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the argument is editable.
        /// This property allows the user to change the value of the argument.
        /// </summary>
        public bool IsArgumnetEditable
        {
            get
            {
                return m_bIsArgumnetEditable;
            }

            set
            {
                m_bIsArgumnetEditable = value;
                OnPropertyChanged("IsArgumnetEditable");
            }
        }

        /// <summary>
        /// Gets or sets a value of ICLC message
        /// </summary>
        public bool IsICLCMessage
        {
            get
            {
                return m_bIsICLCMessage;
            }

            set
            {
                m_bIsICLCMessage = value;
                OnPropertyChanged("IsICLCMessage");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the jump instruction is enabled.
        /// This property allows the user to select the jump instruction value.
        /// </summary>
        public bool IsJumInstructionEnabled
        {
            // The value is derived from IsPacketFormatEnabled and has no field of its own. Any
            // value assigned to the setter is ignored, and only the change notification is raised.
            get
            {
                return !m_bIsPacketFormatEnabled;
            }

            set
            {
                OnPropertyChanged("IsJumInstructionEnabled");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Instruction No. is DC0.
        /// </summary>
        public bool IsDC0InstructionChecked
        {
            get
            {
                return m_bIsDC0InstructionChecked;
            }

            set
            {
                m_bIsDC0InstructionChecked = value;
                OnPropertyChanged("IsDC0InstructionChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Instruction No. is DC1.
        /// </summary>
        public bool IsDC1InstructionChecked
        {
            get
            {
                return m_bIsDC1InstructionChecked;
            }

            set
            {
                m_bIsDC1InstructionChecked = value;
                OnPropertyChanged("IsDC1InstructionChecked");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether it is first Instruction or not.
        /// </summary>
        public bool IsFirstInstruction
        {
            get
            {
                return m_bIsFirstInstruction;
            }

            set
            {
                m_bIsFirstInstruction = value;
                OnPropertyChanged("IsFirstInstruction");
            }
        }

        #endregion Public Properties: To determine the value of the UI controls.

        #region Public Properties : Text Box Values

        /// <summary>
        /// Gets or sets a value indicating Window Name
        /// </summary>
        public string WindowName
        {
            get
            {
                return m_strWindowName;
            }

            set
            {
                m_strWindowName = value;
                OnPropertyChanged("WindowName");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Header Naem
        /// </summary>
        public string HeaderName
        {
            get
            {
                return m_strHeaderName;
            }

            set
            {
                m_strHeaderName = value;
                OnPropertyChanged("HeaderName");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Interface Type
        /// </summary>
        public string InterfaceTypeValue
        {
            get
            {
                return m_strInterfaceTypeValue;
            }

            set
            {
                m_strInterfaceTypeValue = value;
                OnPropertyChanged("InterfaceTypeValue");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating Logical Channel.
        /// </summary>
        public string LogicalChannelID
        {
            get
            {
                return m_StrLogicalChannelID;
            }

            // The field is stored before UpdateControls runs, because UpdateControls is given the
            // property's new value and sets IsICLCMessage, IsPayloadReadOnly and MaxCLCLen from
            // it.
            set
            {
                m_StrLogicalChannelID = value;
                UpdateControls(LogicalChannelID);
                OnPropertyChanged("LogicalChannelID");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Logical Channel Value.
        /// </summary>
        public string LogicalChannelValue
        {
            get
            {
                return m_strLogicalChannelValue;
            }

            set
            {
                m_strLogicalChannelValue = value;
                OnPropertyChanged("LogicalChannelValue");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Packet Config/Type
        /// </summary>
        public string PacketConfigType
        {
            get
            {
                return m_strPacketConfigType;
            }

            set
            {
                m_strPacketConfigType = value;
                OnPropertyChanged("PacketConfigType");
                // HeaderName is extended on every assignment, not replaced. Setting the type
                // twice, for example "A" and then "B", gives "Packet Format :A :B".
                HeaderName = HeaderName + " :" + PacketConfigType;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating Packet Name.
        /// </summary>
        public string PacketName
        {
            get
            {
                return m_strPacketName;
            }

            // Setting the packet name raises no notification. WindowName is built from it
            // separately during loading.
            set
            {
                m_strPacketName = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating iCLC Length.
        /// </summary>
        public int CLCLength
        {
            get
            {
                return m_nCLCLength;
            }

            set
            {
                // The new length is stored first, because the next line reads CLCLength back
                // through the property.
                m_nCLCLength = value;
                // PayloadLength is (CLCLength + 1) * 2. For example, 3 gives "8" and 0 gives "2".
                int iPayLoadValue = (CLCLength + 1) * 2;
                PayloadLength = iPayLoadValue.ToString();
                // The payload is refitted right away, so changing the CLC length in the window
                // pads or cuts the payload and rebuilds PacketContent.
                UpdatePacketPayload(PacketIdentifier, ArgumentValue, PayloadLength);
                OnPropertyChanged("CLCLength");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating payload length - strPayloadLength.
        /// </summary>
        public string PayloadLength
        {
            get
            {
                return m_strPayloadLength;
            }

            set
            {
                m_strPayloadLength = value;
                OnPropertyChanged("PayloadLength");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating is the packet size enabled - IsPacketSizeVariable.
        /// </summary>
        public bool IsPacketSizeVariable
        {
            get
            {
                return m_bIsPacketSizeVariable;
            }

            set
            {
                m_bIsPacketSizeVariable = value;
                OnPropertyChanged("IsPacketSizeVariable");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating maximum iCLC length
        /// </summary>
        public int MaxCLCLen
        {
            get
            {
                return m_nMaxCLCLen;
            }

            set
            {
                // Setting the maximum raises no PropertyChanged notification.
                m_nMaxCLCLen = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating packet payload.
        /// </summary>
        public string PacketPayload 
        {
            get 
            { 
                return m_strPacketPayload; 
            }

            set
            {
                // The field is stored before the rebuild, because UpdateContent reads the new
                // value through the property. Every payload change, from code or from the bound
                // text box, therefore refreshes PacketContent.
                m_strPacketPayload = value;
                UpdatePacketContent(PacketPayload);
                OnPropertyChanged("PacketPayload");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating packet content - sent to the hardware.
        /// </summary>
        public string PacketContent
        {
            get
            {
                return m_strPacketContent;
            }

            set
            {
                // This is the text that ApplyNewConfigurations writes into SIPacket.Packet. On the
                // next load the same layout is parsed back into a payload.
                m_strPacketContent = value;
                OnPropertyChanged("PacketContent");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating packet identifier
        /// </summary>
        public string PacketIdentifier
        {
            get
            {
                return m_strPacketIdentifier;
            }

            set
            {
                m_strPacketIdentifier = value;
                OnPropertyChanged("PacketIdentifier");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating list of packet argument collection.
        /// </summary>
        public Dictionary<string, string> DictPacketArguments
        {
            get
            {
                return m_dictPacketArguments;
            }

            set
            {
                // The dictionary is kept by reference, not copied. Its keys decide
                // IsArgumnetEditable, and its first value serves as the default argument.
                m_dictPacketArguments = value;
                OnPropertyChanged("DictPacketArguments");
            }
        }
        /// <summary>
        /// Gets or sets a value indicating selected argument value.
        /// </summary>
        public string SelectedArgument
        {
            get
            {
                return m_strSelectedArgument;
            }

            set
            {
                // The selection is first copied into ArgumentValue, which rebuilds the payload.
                // Then editability is re-evaluated against the dictionary keys.
                m_strSelectedArgument = value;
                ArgumentValue = SelectedArgument;
                EnableArgumentTextBox();
                OnPropertyChanged("SelectedArgument");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating argument value.
        /// </summary>
        public string ArgumentValue
        {
            get
            {
                return m_strArgumentValue;
            }

            set
            {
                // Editing the value directly, without changing the selection, still rebuilds the
                // payload. For channel "0" this means identifier + this value.
                m_strArgumentValue = value;
                UpdatePacketPayload(PacketIdentifier, ArgumentValue, PayloadLength);
                OnPropertyChanged("ArgumentValue");
            }
        }

        #endregion Public Properties : Text Box Values

        #region Public Properties: Commands.
        /// <summary>
        /// Gets or sets a value indicating ApplyNewSetting button command
        /// </summary>
        public ICommand CmdApplyNewSettingToCntrlFrame
        {
            get
            {
                // The command is created lazily on first access and reused afterwards, so the same
                // instance is returned to every binding.
                if (m_cmdApplyNewSettingToCntrlFrame == null)
                {
                    m_cmdApplyNewSettingToCntrlFrame = new RelayCommand((param) =>
                    {
                        ApplyNewConfigurations();
                    },
                    (param) =>
                    {
                        // CanExecute delegates to CanApplyNewConfigurations, which always returns
                        // true, so the apply button is never disabled by this command.
                        return CanApplyNewConfigurations();
                    });
                }

                return m_cmdApplyNewSettingToCntrlFrame;
            }
        }

        /// <summary>
        /// Apply all the values to frame configuration settings.
        /// </summary>
        private void ApplyNewConfigurations()
        {
            //Controller Configuration section
            m_objSelectedSendImmeVector.SIConfiguration.GrpStartHandle = (int)SelectedGrpStartHandling;
            // Enums and bools are converted back to the integers the configuration holds, as the
            // reverse of the loading steps. For example, LastInstruction becomes 1 and true
            // becomes 1.
            m_objSelectedSendImmeVector.SIConfiguration.GrpEnding = (int)SelectedGrpEndHandling;
            m_objSelectedSendImmeVector.SIConfiguration.DlcQueue = (int)SelectedDLCNumber;
            m_objSelectedSendImmeVector.SIConfiguration.IsControlIntructionFlowCntrl = IsCntrlInstructionFlowCntrl;
            m_objSelectedSendImmeVector.SIConfiguration.DlcInstructionFlowCntrl = Convert.ToInt32(IsDlcInstructionFlowCntrl);
            m_objSelectedSendImmeVector.SIConfiguration.JumpInstruction = JumpInstrunctionNo;
            m_objSelectedSendImmeVector.SIConfiguration.DC1JumpInstrunctionNo = DC1JumpInstrunctionNo;
            m_objSelectedSendImmeVector.SIConfiguration.CntrlJumpInstruction = CntrlJumpInstrunctionNo;
            m_objSelectedSendImmeVector.SIConfiguration.IsDC0InstructionChecked = IsDC0InstructionChecked;
            m_objSelectedSendImmeVector.SIConfiguration.IsDC1InstructionChecked = IsDC1InstructionChecked;
            m_objSelectedSendImmeVector.SIConfiguration.Nesting = Convert.ToInt32(IsNesting);
            m_objSelectedSendImmeVector.SIConfiguration.NestingPosition = (int)SelectedNestingPosition;
            m_objSelectedSendImmeVector.SIConfiguration.TimeGap = SelectedTimeGap;

            //Packet Format
            m_objSelectedSendImmeVector.SIPacket.Argument = SelectedArgument;
            // The rebuilt hex content is stored, not the bare payload. The load path parses this
            // same layout by channel.
            m_objSelectedSendImmeVector.SIPacket.Packet = PacketContent;
            m_objSelectedSendImmeVector.SIPacket.PayloadSize = CLCLength;

            //update the send immediate memory.
            m_objSendImmeModel.UpdateSendImmediateVectorCollection(m_objSelectedSendImmeVector);
            // The window is hidden and then closed. After this point the model still holds
            // references to the vector and the window, but it no longer edits them.
            m_objFrameEditorUI.Visibility = Visibility.Hidden;
            m_objFrameEditorUI.Close();
        }

        /// <summary>
        /// It determines whether the update can be applied or not based on the validation.
        /// </summary>
        /// <returns>bool</returns>
        private bool CanApplyNewConfigurations()
        {
            // There is no validation, so any combination of values can be applied.
            return true;
        }

        /// <summary>
        /// Gets or sets a value indicating Cancel button command
        /// </summary>
        public ICommand CmdCancelCntrlFrameNewSetting
        {
            get
            {
                if (m_cmdCancelCntrlFrameNewSetting == null)
                {
                    // Only the execute delegate is given, and the command is created once and then
                    // reused.
                    m_cmdCancelCntrlFrameNewSetting = new RelayCommand((param) =>
                        {
                            CancelNewConfigurations();
                        }
                    );
                }

                return m_cmdCancelCntrlFrameNewSetting;
            }
        }

        /// <summary>
        /// Close the appication window.
        /// </summary>
        private void CancelNewConfigurations()
        {
            // The window is closed without touching the vector. Changes made in the editor stay
            // only in this model's fields and are not written back.
            m_objFrameEditorUI.Close();
        }

        /// <summary>
        /// ApplyNewSetting button command
        /// </summary>
        private ICommand m_cmdApplyNewSettingToCntrlFrame;

        /// <summary>
        /// Cancel button command
        /// </summary>
        private ICommand m_cmdCancelCntrlFrameNewSetting;
        #endregion Public Properties: Commands.

        #region Inotify Events and Handling
        /// <summary>
        /// Property change event handler
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Handles a property change event
        /// </summary>
        /// <param name="propertyName">Name of the property changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The null check avoids raising the event when nothing is subscribed. The property
            // name passed in must match the bound property exactly for WPF to refresh it.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion Inotify Events and Handling

    }
}
