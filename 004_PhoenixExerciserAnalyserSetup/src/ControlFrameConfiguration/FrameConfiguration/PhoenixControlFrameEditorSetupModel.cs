/*
 * Backs the control frame editor window. GetRepresentationGui copies one control frame vector's
 * configuration and packet fields into bindable properties, attaches itself to the shared editor
 * window and shows it. The property setters are chained: setting the logical channel changes which
 * controls are editable, setting the CLC length resizes the payload, setting the argument rebuilds
 * the payload for channel "0", and every payload change rebuilds the packet string. Loading
 * therefore depends on order, because the length and argument setters branch on the channel
 * already set. Nothing goes back to the vector until the Apply command runs, which also refreshes
 * the main model's grid and hides the window.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.ComponentModel;
using PhoenixCommonModule.RelayCommand;
using PhoenixCommonModule;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Each bindable property raises PropertyChanged with its own name so the window's bindings
    /// refresh; PacketName, PacketIdentifier and MaxCLCLen raise nothing.
    /// </summary>
    public class PhoenixControlFrameEditorSetupModel : INotifyPropertyChanged
    {
        #region Enum

        /// <summary>
        /// The only member is Relative, with value 1. Loading parses the stored integer's text, so
        /// a stored 1 becomes Relative, and Apply casts it back to 1.
        /// </summary>
        public enum eTimeType
        {
            [EnumDescription("Relative")]
            Relative =1,
        }

        /// <summary>
        /// Values 0 and 1 mirror the stored Nesting integer; setting IsNestingEnabled to Enable
        /// turns IsNestingPositionEnabled on.
        /// </summary>
        public enum eFlowControlCmds
        {
            [EnumDescription("Disable")]
            Disable =0,
            [EnumDescription("Enable")]
            Enable =1,
        }


        /// <summary>
        /// Pos (0) carries the description "No" and NestingPos_0 (1) carries "Yes"; the numeric
        /// value is what loading parses and what Apply stores as NestingPosition.
        /// </summary>
        public enum eNestingPositions
        {
            [EnumDescription("No")]
            Pos =0,
            [EnumDescription("Yes")]
            NestingPos_0 = 1,
        }
        #endregion

        #region Private Members
        
        // Pointer to main model
        PhoenixMainMemoryFrameConfigSetupModel m_objModel;
        // Pointer to selected control frame Vector
        PhoenixControlFrameVector m_objselectedCntrlFrameVector;

        // Ui of main model
        PhoenixControlFrameEditorSetupUI m_objCntrlFrameEditorUI;

        eTimeType m_eTimeType = eTimeType.Relative;

        eFlowControlCmds m_eIsNestingEnabled;

        bool m_bIsNestingPositionEnabled = false;

        eNestingPositions m_eSelectedNestingPosition;

        uint m_strSelectedTimeGap = 1;

        #region Control Frame Packet Format Configuration
        string m_strWindowName = string.Empty;

        string m_strInterfaceTypeValue = string.Empty;

        string m_StrLogicalChannelID = string.Empty;

        string m_strPacketConfigType = string.Empty;

        string m_strPacketName = string.Empty;

        /// <summary>
        /// Drives PayloadLength as (value + 1) * 2 characters; loading never sets it below 0
        /// because non-positive payload sizes load as 0.
        /// </summary>
        int m_strCLCLength = 0;

        /// <summary>
        /// Enables the length text box; starts true and is only cleared, when the packet's payload
        /// type is "Fixed".
        /// </summary>
        bool m_bIsPacketSizeVariable = true;

        bool m_bIsNesting = false;

        string m_strPacketPayload = string.Empty;

        string m_strPacketIdentifier = string.Empty;

        /// <summary>
        /// Holds the vector's own dictionary reference rather than a copy; keys are the texts shown
        /// in the Argument combo and values become SelectedArgument.
        /// </summary>
        Dictionary<string, string> m_dictPacketArguments = null;

        string m_strSelectedArgument = string.Empty;

        bool m_bIsPayloadReadOnly;

        bool m_bIsArgumnetEditable = false;

        /// <summary>
        /// UpdateControls sets this to 255 when the channel is empty and to 59 otherwise.
        /// </summary>
        int m_nMaxCLCLen;

        /// <summary>
        /// True only while the channel is "0"; it enables the argument combo.
        /// </summary>
        bool m_bIsICLCMessage = true;

        /// <summary>
        /// Full packet string assembled by UpdatePacketContent; Apply writes this, not the bare
        /// payload, to the vector.
        /// </summary>
        string m_strPacketContent = string.Empty;

        string m_strArgumentValue = string.Empty;

        string m_strLogicalChannelValue = string.Empty;

        /// <summary>
        /// Number of hex characters the payload is padded or cut to, kept as text and derived only
        /// in the CLCLength setter.
        /// </summary>
        string m_strPayloadLength = string.Empty;
        #endregion
        #endregion

        #region Public members
        /// <summary>
        /// Rebinds this model to the given vector and the one shared editor window, loads every
        /// value, and only then assigns the DataContext so the window reads a complete state before
        /// it is made visible. The argument dictionary is assigned first because loading may select
        /// its first entry and EnableArgumentTextBox scans its keys; a null dictionary makes that
        /// scan throw NullReferenceException.
        /// </summary>
        public PhoenixControlFrameEditorSetupUI GetRepresentationGui(PhoenixMainMemoryFrameConfigSetupModel p_objModel, PhoenixControlFrameVector p_objselectedCntrlFrameVector)
        {
            m_objModel = p_objModel;

            m_objselectedCntrlFrameVector = p_objselectedCntrlFrameVector;
            
            DictPacketArguments = p_objselectedCntrlFrameVector.CntrlPacket.ArgumentsCollection;

            // Always the same window instance, so the previous frame's bindings are replaced by
            // UpdateDisplay below.
            m_objCntrlFrameEditorUI = PhoenixControlFrameEditorSetupUI.GetInstance();


            GetSelectedVectorPacketFormatValues(p_objselectedCntrlFrameVector);

            m_objCntrlFrameEditorUI.UpdateDisplay(this);

            // Set explicitly because closing this window only collapses it, so a reused instance
            // would otherwise stay hidden.
            m_objCntrlFrameEditorUI.Visibility = System.Windows.Visibility.Visible;
            return m_objCntrlFrameEditorUI;
            
        }

        /// <summary>
        /// Fills the properties from the vector in a fixed order: channel before length, identifier
        /// before argument, and the stored packet last. Each setter's side effects rely on the
        /// values set before it.
        /// </summary>
        private void GetSelectedVectorPacketFormatValues(PhoenixControlFrameVector p_objselectedCntrlFrameVector)
        {
            // Enum.Parse on the stored integer's text maps by value, so "1" gives Relative; text
            // that is neither a number nor a member name throws ArgumentException.
            TimeType = (eTimeType)Enum.Parse(typeof(eTimeType), p_objselectedCntrlFrameVector.CntrlPacketConfiguration.TimeType.ToString());

            // Also updates IsNestingPositionEnabled through the setter.
            IsNestingEnabled = (eFlowControlCmds)Enum.Parse(typeof(eFlowControlCmds),p_objselectedCntrlFrameVector.CntrlPacketConfiguration.Nesting.ToString());

            SelectedNestingPosition = (eNestingPositions)Enum.Parse(typeof(eNestingPositions), p_objselectedCntrlFrameVector.CntrlPacketConfiguration.NestingPosition.ToString());

            SelectedTimeGap = p_objselectedCntrlFrameVector.CntrlPacketConfiguration.TimeGap;

            InterfaceTypeValue = p_objselectedCntrlFrameVector.CntrlPacket.Direction;

            // Must come before CLCLength and SelectedArgument: its setter sets the read-only and
            // enabled flags, and their setters branch on this value.
            LogicalChannelID = p_objselectedCntrlFrameVector.CntrlPacket.LogicalChannelIdValue;

            // Wraps the packet's channel text in parentheses for the label beside the channel box.
            LogicalChannelValue = "(" + p_objselectedCntrlFrameVector.CntrlPacket.LogicalChannelID + ")";

            PacketConfigType = p_objselectedCntrlFrameVector.CntrlPacket.PacketConfigType;

            PacketName = p_objselectedCntrlFrameVector.CntrlPacket.Title;

            int nCLCLength = 0;
            int nPayloadSize = 0;
            nPayloadSize = p_objselectedCntrlFrameVector.CntrlPacket.PayloadSize;

            // Non-positive sizes load as 0, which still gives a PayloadLength of (0 + 1) * 2 = 2
            // characters.
            if (nPayloadSize > 0)
            {
                nCLCLength = nPayloadSize;
            }

            // The setter recomputes PayloadLength and resizes the payload; at this point
            // PacketIdentifier and ArgumentValue still hold the values from before this load.
            CLCLength = nCLCLength;

            // For example, serial 4 and name "Reset" give the title "4 :Reset".
            WindowName = p_objselectedCntrlFrameVector.CntrlPacket.CntrlFrameSerialNumber + " :" + PacketName;

            string strPacketSizeType = p_objselectedCntrlFrameVector.CntrlPacket.PayloadType;

            // Can only switch the length box off; a non-"Fixed" type leaves the flag as it was.
            UpdatePacketSizeControl(strPacketSizeType);
            
            string strNesting = p_objselectedCntrlFrameVector.CntrlPacket.Nesting;

            // Can only tick the nesting box; any other text leaves IsNesting as it was.
            UpdateNestingControl(strNesting);
            
            // Set before the argument, so the channel "0" rebuild triggered by ArgumentValue uses
            // this frame's identifier.
            PacketIdentifier = p_objselectedCntrlFrameVector.CntrlPacket.Identifier;
            
            // A stored argument wins; otherwise the first dictionary entry's value is selected,
            // and an empty dictionary leaves SelectedArgument unchanged.
            if (!string.IsNullOrEmpty(p_objselectedCntrlFrameVector.CntrlPacket.Argument))
            {
                SelectedArgument = p_objselectedCntrlFrameVector.CntrlPacket.Argument;
            }
            else
            {
                GetFirstArgumentFrmArgumentDictionary();
            }

            // For channel "0" the payload was already built from identifier + argument. Other
            // channels recover it from the stored packet by stripping the wrapper that
            // UpdatePacketContent adds: two length characters in front (plus two CLC length
            // characters for 5 and 7) and "0000" at the end. For example, channel 3 stores
            // "06ABCD0000", and Substring(2, 4) gives "ABCD". The stored packet must be at least
            // 8, 4 or 6 characters long, or Substring throws.
            if (LogicalChannelID != "0")
            { 
                string strPacket = p_objselectedCntrlFrameVector.CntrlPacket.Packet;

                if (!string.IsNullOrEmpty(strPacket))
                {
                    if (LogicalChannelID == "5" || LogicalChannelID == "7")
                        PacketPayload = strPacket.Substring(4, strPacket.Length - 8);
                    else if (LogicalChannelID == string.Empty)
                        PacketPayload = strPacket.Substring(0, strPacket.Length - 4);
                    else
                        PacketPayload = strPacket.Substring(2, strPacket.Length - 6);
                }
            }
        }

        #region Get, Set of private variable
        public eTimeType TimeType
        {
            get
            {
                return m_eTimeType;
            }
            set
            {
                m_eTimeType = value;
                OnPropertyChanged("TimeType");
            }
        }

        public eFlowControlCmds IsNestingEnabled
        {
            get
            {
                return m_eIsNestingEnabled;
            }
            set
            {
                m_eIsNestingEnabled = value;

                OnPropertyChanged("IsNestingEnabled");
                // Runs after the notification, so the position control's enabled state follows
                // every change, including the one made while loading.
                EnableDisableNestingPosition();
            }
        }


        public bool IsNestingPositionEnabled
        {
            get
            {
                return m_bIsNestingPositionEnabled;
            }
            set
            {
                m_bIsNestingPositionEnabled = value;

                OnPropertyChanged("IsNestingPositionEnabled");
            }
        }

        /// <summary>
        /// Enable and disable "NestingPosition"
        /// </summary>
        private void EnableDisableNestingPosition()
        {
            // Only Disable turns the position control off; every other value, including any other
            // number parsed on load, enables it.
            if (IsNestingEnabled == eFlowControlCmds.Disable)
            {
                IsNestingPositionEnabled = false;
            }
            else
            {
                IsNestingPositionEnabled = true;
            }
        }

        public eNestingPositions SelectedNestingPosition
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
        /// Bound two-way to the Time Gap text box; text that does not convert to uint never reaches
        /// this setter.
        /// </summary>
        public uint SelectedTimeGap
        {
            get
            {
                return m_strSelectedTimeGap;
            }
            set
            {
                m_strSelectedTimeGap = value;

                OnPropertyChanged("SelectedTimeGap");
            }
        }

        #region Packet Format Properties
        /// <summary>
        /// Bound to the window title.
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
        /// UpdateControls runs before the notification, so the read-only and enabled flags already
        /// match the new channel when listeners hear of it.
        /// </summary>
        public string LogicalChannelID
        {
            get
            {
                return m_StrLogicalChannelID;
            }
            set
            {
                m_StrLogicalChannelID = value;

                UpdateControls(LogicalChannelID);

                OnPropertyChanged("LogicalChannelID");
            }
        }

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
            }
        }

        /// <summary>
        /// Raises no change notification, so the view sees a new name only when its bindings are
        /// re-read, for example when UpdateDisplay assigns the DataContext.
        /// </summary>
        public string PacketName
        {
            get
            {
                return m_strPacketName;
            }
            set
            {
                m_strPacketName = value;
            }
        }
        public int CLCLength
        {
            get
            {
                return m_strCLCLength;
            }
            set
            {
                m_strCLCLength = value;

                // Two hex characters per unit, plus one extra unit: 3 gives 8 characters and 0
                // gives 2.
                int nPayloadLength = (CLCLength + 1) * 2;
                PayloadLength = nPayloadLength.ToString();
                //Update Packet Payload and check for logical channel
                UpdatePacketPayload(PacketIdentifier, ArgumentValue, PayloadLength);
                OnPropertyChanged("CLCLength");
            }
        }

        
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

        public string PacketPayload
        {
            get
            {
                return m_strPacketPayload;
            }
            set
            {
                m_strPacketPayload = value;

                // Every payload change, whether typed or derived, rebuilds PacketContent from the
                // new text.
                UpdatePacketContent(PacketPayload);

                OnPropertyChanged("PacketPayload");
            }
        }

        /// <summary>
        /// Used only when the channel is "0", as the prefix of the payload; it raises no
        /// notification.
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
            }
        }

        /// <summary>
        /// Bound as the Argument combo's items, with Key displayed and Value selected.
        /// </summary>
        public Dictionary<string, string> DictPacketArguments
        {
            get
            {
                return m_dictPacketArguments;
            }
            set
            {
                m_dictPacketArguments = value;

                OnPropertyChanged("DictPacketArguments");
            }
        }

        public string SelectedArgument
        {
            get
            {
                return m_strSelectedArgument;
            }
            set
            {

                m_strSelectedArgument = value;

                // Copying into ArgumentValue rebuilds the payload for channel "0";
                // EnableArgumentTextBox then decides whether the argument box accepts typing.
                ArgumentValue = SelectedArgument;

                EnableArgumentTextBox();

                OnPropertyChanged("SelectedArgument");
            }
        }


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
        /// Bound to the argument text box's IsEnabled.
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

        public string PacketContent
        {
            get
            {
                return m_strPacketContent;
            }

            set
            {
                m_strPacketContent = value;

                OnPropertyChanged("PacketContent");
            }
        }

        public string ArgumentValue
        {
            get
            {
                return m_strArgumentValue;
            }

            set
            {
                m_strArgumentValue = value;
                // Bound to the two-character argument box, so each keystroke re-runs
                // UpdatePacketPayload; for channels other than "0" this only re-pads or trims the
                // existing payload.
                UpdatePacketPayload(PacketIdentifier, ArgumentValue, PayloadLength);
                OnPropertyChanged("ArgumentValue");
            }
        }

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
        /// Stored as text. UpdatePacketPayload skips resizing when it does not parse, and
        /// UpdatePacketContent then treats it as 0.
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
        /// Raises no notification.
        /// </summary>
        public int MaxCLCLen
        {
            get
            {
                return m_nMaxCLCLen;
            }
            set
            {
                m_nMaxCLCLen = value;
            }
        }

        private string m_strIsWaitTemplateSelected = "Visible";
        public string IsWaitTemplateSelected
        {
            get
            {
                return m_strIsWaitTemplateSelected;
            }
            set
            {
                m_strIsWaitTemplateSelected = value;

                OnPropertyChanged("IsWaitTemplateSelected");
            }
        }

        private string m_strIsUserTemplateSelected = "30";

       


        public string IsUserTemplateSelected
        {
            get
            {
                return m_strIsUserTemplateSelected;
            }
            set
            {
                m_strIsUserTemplateSelected = value;
                OnPropertyChanged("IsUserTemplateSelected");
            }
        }

        /// <summary>
        /// Caption of the length label in the window.
        /// </summary>
        private string m_strLengthName = "CLC LEN";


        public string LengthName
        {
            get { return this.m_strLengthName; }
            set { this.m_strLengthName = value; OnPropertyChanged("LengthName"); }
        }
        #endregion


        #endregion

        #endregion

        #region Private methods
        /// <summary>
        /// Update the payload based on packet identifier and argument value
        /// </summary>
        private void UpdatePacketPayload(string p_strPacketIdentifier, string p_strPacketArgument, string p_strPayloadLength)
        {
            // For channel "0" the payload is the identifier followed by the argument, so "A1" +
            // "0F" gives "A10F", and the length is ignored. Otherwise the current payload is
            // right-padded with '0' or cut to the parsed length: length 8 turns "ABC" into
            // "ABC00000" and "ABCDEF0123" into "ABCDEF01". Text that does not parse leaves the
            // payload alone. Both assignments go through PacketPayload's setter, so PacketContent
            // is rebuilt as well.
            int nPayloadLength = 0;
            // Update the packet as identifier + Argument and check for Logical channel ID
            if (LogicalChannelID == "0")
            {
                PacketPayload = p_strPacketIdentifier + p_strPacketArgument;
            }
            // Update the Variable Payload
            else
            {
                //Update Packet Payload and check for logical channel
                if (int.TryParse(p_strPayloadLength, out nPayloadLength) == true)
                {
                    if (nPayloadLength > PacketPayload.Length)
                    {
                        PacketPayload = PacketPayload.PadRight(nPayloadLength, '0');
                    }
                    else
                    {
                        PacketPayload = PacketPayload.Substring(0, nPayloadLength);
                    }
                }
            }
        }

        /// <summary>
        /// Update the control based on packet type (fixed, Variable);
        /// </summary>
        private void UpdatePacketSizeControl(string p_strPacketSizeType)
        {
            // Only the exact text "Fixed" clears IsPacketSizeVariable; any other type keeps the
            // current value, which starts true.
            if (p_strPacketSizeType == "Fixed")
            {
                IsPacketSizeVariable = false;
            }
        }

        /// <summary>
        /// Update Nesting check box
        /// </summary>
        private void UpdateNestingControl(string p_strNesting)
        {
            // Only the exact text "True" sets IsNesting.
            if (p_strNesting == "True")
            {
                IsNesting = true;
            }
        }

        /// <summary>
        /// Get firsts Argument from dictionary
        /// </summary>
        private void GetFirstArgumentFrmArgumentDictionary()
        {
            // Selects the value of the first key in the dictionary's enumeration order and stops
            // after one pass; an empty dictionary selects nothing.
            foreach (string strKey in DictPacketArguments.Keys)
            {
                SelectedArgument = DictPacketArguments[strKey];
                break;
            }
        }

        /// <summary>
        /// Enable Argument text box
        /// </summary>
        private void EnableArgumentTextBox()
        {
            // Reset first, so the flag ends true only when a key equal to "Enter Value (00-FF)"
            // exists, whichever argument is selected.
            IsArgumnetEditable = false;

            foreach (string strKey in DictPacketArguments.Keys)
            {
                if (strKey == "Enter Value (00-FF)")
                {
                    IsArgumnetEditable = true;
                }
            }
        }


        private void UpdatePacketContent(string p_strPayload)
        {
            string strPacketLen = string.Empty;
            int nPayloadLength;

            // The prefix is the channel number doubled, written as two upper-case hex digits:
            // channel 7 gives 14, which is "0E". An empty channel gives no prefix, and non-numeric
            // text parses as 0 and gives "00".
            if (LogicalChannelID != "")
            {
                int nChannelID = 0;
                int.TryParse(LogicalChannelID, out nChannelID);
                int nPacketLen = nChannelID * 2;

                //Get length of packet
                strPacketLen = nPacketLen.ToString("X2");
            }

            nPayloadLength = 0;
            // Padding with '0' up to PayloadLength changes only the local copy; PacketPayload
            // itself is not touched here.
            int.TryParse(PayloadLength, out nPayloadLength);

            //Do carry on actions if pay load lenght is greater.
            if (p_strPayload.Length < nPayloadLength)
            {
                for (int i = p_strPayload.Length; i < nPayloadLength; i++)
                {
                    p_strPayload += "0";
                }
            }


            // Channels 5 and 7 also carry CLCLength as two hex digits after the prefix, and every
            // packet ends in "0000". For example, channel 5 with length 3 and payload "11223344"
            // gives "0A" + "03" + "11223344" + "0000".
            if (LogicalChannelID == "5" || LogicalChannelID == "7")
                PacketContent = strPacketLen + CLCLength.ToString("X2") + p_strPayload + "0000";
            else
                PacketContent = strPacketLen + p_strPayload + "0000";

        }


        /// <summary>
        /// Update controls based on ChennalID
        /// </summary>
        private void UpdateControls(string p_strChannelID)
        {
            // Channel "0" payloads come from identifier + argument, so the payload box is
            // read-only and the argument combo is enabled; every other channel makes the payload
            // editable and disables the combo.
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

            if (p_strChannelID == "")
            {
                MaxCLCLen = 255;
            }
            else
            {
                MaxCLCLen = 59;
            }
        }

        #region Apply Command
        ICommand m_cmdApplyNewSettingToMainCntrlFrame;

        public ICommand ApplyNewSettingToMainCntrlFrame
        {
            get
            {
                // Created on first read and cached, so the binding always gets the same command
                // object.
                if (m_cmdApplyNewSettingToMainCntrlFrame == null)
                {
                    m_cmdApplyNewSettingToMainCntrlFrame = new RelayCommand((param) =>
                    {
                        ApplyCntrlFrameConfigurations();
                    }
                    , (param) => { return CanApplyCntrlFrameConfigurations(); });
                }
                return m_cmdApplyNewSettingToMainCntrlFrame;
            }
        }

        /// <summary>
        /// Apply New changes to Main Control frame model.
        /// </summary>
        private void ApplyCntrlFrameConfigurations()
        {
            // Update (Apply) new configuration to the main model
            m_objselectedCntrlFrameVector.CntrlPacketConfiguration.TimeType = (int)(TimeType);
            // Enum values are stored as their integers, the same numbers the loader parses back.
            m_objselectedCntrlFrameVector.CntrlPacketConfiguration.Nesting = (int)IsNestingEnabled;
            m_objselectedCntrlFrameVector.CntrlPacketConfiguration.NestingPosition = (int)SelectedNestingPosition;
            m_objselectedCntrlFrameVector.CntrlPacketConfiguration.TimeGap = SelectedTimeGap;

            m_objselectedCntrlFrameVector.CntrlPacket.Argument = SelectedArgument;
            // The assembled packet, wrapper included, is stored; the loader strips that wrapper to
            // recover the payload.
            m_objselectedCntrlFrameVector.CntrlPacket.Packet = PacketContent;
            m_objselectedCntrlFrameVector.CntrlPacket.PayloadSize = CLCLength;

            
            // Update the Grid with new Values
            m_objModel.UpdateMainControlVectorCollection(m_objselectedCntrlFrameVector);

            // Collapsed before Close. The window's Closing handler cancels the close and collapses
            // it again, so the shared window survives for the next edit.
            m_objCntrlFrameEditorUI.Visibility = System.Windows.Visibility.Collapsed;


            //Close the window

            m_objCntrlFrameEditorUI.Close();
        }

        private bool CanApplyCntrlFrameConfigurations()
        {
            // Always true, so the Apply button is never disabled.
            return true;
        }


        #endregion

        #region Cancel Command
        ICommand m_cmdCancelCntrlFrameNewSetting;

        public ICommand CmdCancelCntrlFrameNewSetting
        {
            get
            {
                if (m_cmdCancelCntrlFrameNewSetting == null)
                {
                    m_cmdCancelCntrlFrameNewSetting = new RelayCommand((param) =>
                    {
                        CancelNewConfigurations();
                    });
                }
                return m_cmdCancelCntrlFrameNewSetting;
            }
        }

        /// <summary>
        /// Close the window
        /// </summary>
        private void CancelNewConfigurations()
        {
            // This model writes to the vector only in Apply, so cancelling leaves the vector as it
            // was; the window's Closing handler turns this close into a hide.
            m_objCntrlFrameEditorUI.Close();
        }
        #endregion
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raises nothing while no view has subscribed, for example before UpdateDisplay
            // assigns the DataContext.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
