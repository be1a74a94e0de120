/*
 * Keeps the main-memory control setup as an ordered queue of instructions, each owning a list of
 * control packets, and writes that queue to the active link through the communication manager
 * singleton. The view drives edits through two relay commands whose string parameter picks the
 * action. Selecting an instruction copies its packets into the view-facing collection, so every
 * later packet edit has to update both lists. AddControlFrames clears the link, then numbers
 * packets consecutively across all instructions, so each instruction gets an inclusive start and
 * end frame range. Serialize and ReInitializeModel use the same XML shape, and a reload writes
 * straight back to the hardware.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;
using PhoenixExerciserAnalyserSetup.Base;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    /// <summary>
    /// Main-memory (CLC) frames: a queue of control instructions, each with its control packets
    /// </summary>
    public class PhoenixMainMemoryFrameConfigSetupModel : PhoenixExerciserModelBase
    {
        #region Members

        /// <summary>
        /// Title of a wait frame: a frame with no packet that only takes its time gap
        /// </summary>
        public const String STR_WAIT_FRAME_TITLE = "Wait";

        /// <summary>
        /// Supplies ActiveModuleLink.LinkHandle for every hardware call; the handle is read at each
        /// call, not stored here.
        /// </summary>
        private PhoenixExerciserModule m_objExerciserModel;

        /// <summary>
        /// Queue order is the order instructions are written to the link. It is cleared and
        /// refilled, never reassigned, so the instance the view reaches through
        /// LstControlInstructions stays the same. ManipulateInstruction keeps InstructionNumber
        /// equal to position plus one.
        /// </summary>
        private ObservableCollection<PhoenixControlFrameInstructionQueueSetupModel> m_lstControlInstructions =
            new ObservableCollection<PhoenixControlFrameInstructionQueueSetupModel>();

        /// <summary>
        /// Null when nothing is selected; packet actions, the stop flag and adding a dragged packet
        /// all depend on it.
        /// </summary>
        private PhoenixControlFrameInstructionQueueSetupModel m_objSelectedInstruction;

        /// <summary>
        /// Reset to null each time SelectedInstruction is set, so it never refers to a packet in
        /// another instruction's list.
        /// </summary>
        private PhoenixControlFrameVector m_objSelectedCntrlFrameVector;

        /// <summary>
        /// Control packets of the selected instruction, as the view shows them; one instance, since the view takes it once
        /// </summary>
        public ObservableCollection<PhoenixControlFrameVector> lstInstructionSpecificControlFrameVectorsUI =
            new ObservableCollection<PhoenixControlFrameVector>();

        /// <summary>
        /// Both commands are created lazily by their getters on first access.
        /// </summary>
        private ICommand m_cmdControlInstruction;
        private ICommand m_cmdControlPacket;

        #endregion

        #region Constructor

        /// <summary>
        /// The queue starts empty, so Apply reports the empty-instruction error until an
        /// instruction is added or loaded.
        /// </summary>
        public PhoenixMainMemoryFrameConfigSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            m_objExerciserModel = p_objExerciserModel;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The control instruction queue
        /// </summary>
        public ObservableCollection<PhoenixControlFrameInstructionQueueSetupModel> LstControlInstructions
        {
            // There is no setter; the collection is only changed in place.
            get { return m_lstControlInstructions; }
        }

        /// <summary>
        /// The selected instruction; its packets fill lstInstructionSpecificControlFrameVectorsUI
        /// </summary>
        public PhoenixControlFrameInstructionQueueSetupModel SelectedInstruction
        {
            get { return m_objSelectedInstruction; }
            // The view list is rebuilt with Clear and Add, not replaced, because the view holds
            // this one instance. Setting the same instruction again is how ManipulatePacket
            // refreshes the view after removing packets.
            set
            {
                m_objSelectedInstruction = value;
                lstInstructionSpecificControlFrameVectorsUI.Clear();
                if (value != null)
                {
                    // List.ForEach adds the same packet objects to the view list. Later changes to
                    // the instruction's list are not mirrored automatically, so callers that add
                    // or remove packets must also update or rebuild this list.
                    value.LstCntrlInstructionControlVectors.ForEach(lstInstructionSpecificControlFrameVectorsUI.Add);
                }
                // The old packet selection belonged to the previous list, so it is dropped.
                SelectedCntrlFrameVector = null;
                OnPropertyChanged("SelectedInstruction");
                // IsStopInstruction is derived from the selection, so its binding is refreshed
                // too.
                OnPropertyChanged("IsStopInstruction");
            }
        }

        /// <summary>
        /// Stop bit of the selected instruction
        /// </summary>
        public bool IsStopInstruction
        {
            // Any nonzero StopInstruction reads as true, so 1 gives true and 0 gives false. With
            // no selection it reads false.
            get { return m_objSelectedInstruction != null && m_objSelectedInstruction.StopInstruction != 0; }
            set
            {
                // Without a selection the value is dropped, but the notification still fires, so
                // the view reads false back from the getter.
                if (m_objSelectedInstruction != null)
                {
                    m_objSelectedInstruction.StopInstruction = PhoenixCommonSupport.BoolToIntConversion(value);
                }
                OnPropertyChanged("IsStopInstruction");
            }
        }

        /// <summary>
        /// The selected control packet of the selected instruction
        /// </summary>
        public PhoenixControlFrameVector SelectedCntrlFrameVector
        {
            get { return m_objSelectedCntrlFrameVector; }
            set
            {
                m_objSelectedCntrlFrameVector = value;
                OnPropertyChanged("SelectedCntrlFrameVector");
            }
        }

        /// <summary>
        /// Add, Delete or DeleteAll control instructions
        /// </summary>
        public ICommand CmdControlInstruction
        {
            get
            {
                if (m_cmdControlInstruction == null)
                {
                    // A parameter that is not a string becomes null, which matches no case in
                    // ManipulateInstruction, so nothing happens.
                    m_cmdControlInstruction = new RelayCommand(param => ManipulateInstruction(param as string));
                }
                return m_cmdControlInstruction;
            }
        }

        /// <summary>
        /// AddWait, Edit, Delete or DeleteAll control packets of the selected instruction
        /// </summary>
        public ICommand CmdControlPacket
        {
            get
            {
                if (m_cmdControlPacket == null)
                {
                    // Same pattern as CmdControlInstruction; the dispatch and its selection check
                    // live in ManipulatePacket.
                    m_cmdControlPacket = new RelayCommand(param => ManipulatePacket(param as string));
                }
                return m_cmdControlPacket;
            }
        }

        #endregion

        #region Methods - Overriden

        public override Object GetRepresentationGui()
        {
            PhoenixMainMemoryFrameConfigSetupUI objMainMemoryGui = new PhoenixMainMemoryFrameConfigSetupUI();
            // The view is filled from this model instance, so it shares the collections above.
            objMainMemoryGui.UpdateDisplay(this);
            return objMainMemoryGui;
        }

        /// <summary>
        /// Clears the frames and CLC instructions of the link, then writes every packet and every instruction
        /// </summary>
        public override void AddControlFrames()
        {
            // The handle is read once and used for every clear, frame and instruction call below.
            int nLinkHandle = m_objExerciserModel.ActiveModuleLink.LinkHandle;
            // Nothing is cleared on an empty queue, so the link keeps whatever it held before.
            if (m_lstControlInstructions.Count == 0)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_ERR_CLC_EMPTY_INST);
                return;
            }
            try
            {
                // Frames are cleared before instructions, and both are cleared before any write,
                // so frame numbering below can start from 0.
                PhoenixCommunicationMgr.GetInstance().ClearAllFrames(nLinkHandle);
                PhoenixCommunicationMgr.GetInstance().ClearAllCLCInstructions(nLinkHandle);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

            // Running frame address across all instructions, counted from 0 after the clear.
            int nFrameNumber = 0;
            for (int nInstruction = 0; nInstruction < m_lstControlInstructions.Count; nInstruction++)
            {
                PhoenixControlFrameInstructionQueueSetupModel objInstruction = m_lstControlInstructions[nInstruction];
                // An instruction without packets passes only when its stop bit is set. Its range
                // is then start = nFrameNumber and end = nFrameNumber - 1; for example, with 3
                // frames written so far it gets start 3 and end 2.
                if (objInstruction.LstCntrlInstructionControlVectors.Count == 0 && objInstruction.StopInstruction == 0)
                {
                    PhoenixCommonSupport.ShowError(string.Format(PhoenixCommonSupport.STR_MSG_ERR_CLC_EMPTY_PACKET, objInstruction.InstructionNumber));
                    return;
                }
                // Worked example: instruction 1 with 2 packets takes frames 0 to 1, and
                // instruction 2 with 3 packets gets start 2 and end 4.
                int nStartFrame = nFrameNumber;
                for (int nPacket = 0; nPacket < objInstruction.LstCntrlInstructionControlVectors.Count; nPacket++)
                {
                    try
                    {
                        Dictionary<string, string> dictPacketFormat, dictPacketConfig;
                        GetPacketDictionaries(objInstruction.LstCntrlInstructionControlVectors[nPacket], out dictPacketFormat, out dictPacketConfig);
                        PhoenixCommunicationMgr.GetInstance().AddFrames(nLinkHandle, dictPacketFormat, dictPacketConfig);
                        // The counter advances only after AddFrames returns without throwing, so
                        // it counts only frames the manager accepted.
                        nFrameNumber++;
                    }
                    catch (Exception ex)
                    {
                        // Instruction and packet are reported 1-based. Frames and instructions
                        // written before this one stay on the link.
                        PhoenixCommonSupport.ShowError(string.Format(PhoenixCommonSupport.STR_MSG_ERR_CLC_ADD_FRAME, nInstruction + 1, nPacket + 1, ex.Message));
                        return;
                    }
                }
                try
                {
                    // The end address is inclusive: the last frame written for this instruction.
                    PhoenixCommunicationMgr.GetInstance().AddFrameInstructions(nLinkHandle, new Dictionary<string, int>
                    {
                        { PhoenixCommonSupport.STR_STARTADDRESS, nStartFrame },
                        { PhoenixCommonSupport.STR_ENDADDRESS, nFrameNumber - 1 },
                        { PhoenixCommonSupport.STR_LOOPCOUNT, objInstruction.LoopCount },
                        { PhoenixCommonSupport.STR_STOPINSTRUCTION, objInstruction.StopInstruction }
                    });
                }
                catch (Exception ex)
                {
                    PhoenixCommonSupport.ShowError(ex.Message);
                    return;
                }
            }
        }

        public override void StartTraffic()
        {
            // Sends the start control to the active link's handle; no frames are written here.
            PhoenixCommunicationMgr.GetInstance().TxControl(m_objExerciserModel.ActiveModuleLink.LinkHandle, PhoenixCommonSupport.eTxControl.TX_CONTROL_START);
        }

        public override void StopTraffic()
        {
            PhoenixCommunicationMgr.GetInstance().TxControl(m_objExerciserModel.ActiveModuleLink.LinkHandle, PhoenixCommonSupport.eTxControl.TX_CONTROL_STOP);
        }

        public override XElement Serialize(bool p_bSerializeChildren)
        {
            // The Class attribute records the runtime type name of this model.
            XElement objRoot = new XElement("FrameConfigurationModel", new XAttribute("Class", this.GetType().Name));
            foreach (PhoenixControlFrameInstructionQueueSetupModel objInstruction in m_lstControlInstructions)
            {
                // These attribute names are the ones ReInitializeModel reads back, so they must be
                // renamed in both places together.
                XElement objInstructionNode = new XElement("ControlInstruction",
                                                           new XAttribute("InstructionNumber", objInstruction.InstructionNumber),
                                                           new XAttribute("InstructionName", objInstruction.InstructionName),
                                                           new XAttribute("LoopCount", objInstruction.LoopCount),
                                                           new XAttribute("StopInstruction", objInstruction.StopInstruction));
                foreach (PhoenixControlFrameVector objVector in objInstruction.LstCntrlInstructionControlVectors)
                {
                    ConfiguredFrames objPacket = objVector.CntrlPacket;
                    PhoenixControlFrameConfiguration objConfig = objVector.CntrlPacketConfiguration;
                    // Null strings become empty because an XAttribute cannot take a null value.
                    // ControlInfo is taken from the configuration, and on load it fills both the
                    // packet and the configuration. The Argument attribute holds the packet's
                    // argument string, while the Argument child elements hold ArgumentsCollection;
                    // a null collection writes no children.
                    objInstructionNode.Add(new XElement("ControlFrame",
                        new XAttribute("Title", objPacket.Title ?? string.Empty),
                        new XAttribute("FrameID", objPacket.FrameID ?? string.Empty),
                        new XAttribute("PacketConfigType", objPacket.PacketConfigType ?? string.Empty),
                        new XAttribute("Direction", objPacket.Direction ?? string.Empty),
                        new XAttribute("PayloadSize", objPacket.PayloadSize),
                        new XAttribute("PayloadType", objPacket.PayloadType ?? string.Empty),
                        new XAttribute("Identifier", objPacket.Identifier ?? string.Empty),
                        new XAttribute("LogicalChannelID", objPacket.LogicalChannelID ?? string.Empty),
                        new XAttribute("LogicalChannelIdValue", objPacket.LogicalChannelIdValue ?? string.Empty),
                        new XAttribute("Nesting", objPacket.Nesting ?? string.Empty),
                        new XAttribute("Packet", objPacket.Packet ?? string.Empty),
                        new XAttribute("Argument", objPacket.Argument ?? string.Empty),
                        new XAttribute("ControlInfo", objConfig.ControlInfo),
                        new XAttribute("TimeType", objConfig.TimeType),
                        new XAttribute("ConfigNesting", objConfig.Nesting),
                        new XAttribute("NestingPosition", objConfig.NestingPosition),
                        new XAttribute("TimeGap", objConfig.TimeGap),
                        (objPacket.ArgumentsCollection ?? new Dictionary<string, string>()).Select(kv =>
                            new XElement("Argument", new XAttribute("Name", kv.Key), new XAttribute("Value", kv.Value)))));
                }
                objRoot.Add(objInstructionNode);
            }
            return objRoot;
        }

        /// <summary>
        /// Reloads the instructions and their packets, and writes them to the hardware as Apply does
        /// </summary>
        public override void ReInitializeModel(XElement p_xe)
        {
            // Expects the parent of a FrameConfigurationModel element, not the element that
            // Serialize returns itself.
            XElement objRoot = p_xe.Element("FrameConfigurationModel");
            if (objRoot == null)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_CONTROL_FRAME_LOAD_FAIL);
                return;
            }
            // The current queue is dropped only after the root is found, so a missing root leaves
            // the setup unchanged.
            m_lstControlInstructions.Clear();
            foreach (XElement objInstructionNode in objRoot.Elements("ControlInstruction"))
            {
                // An explicit int cast throws when the attribute is missing, while a string cast
                // gives null.
                PhoenixControlFrameInstructionQueueSetupModel objInstruction = new PhoenixControlFrameInstructionQueueSetupModel(
                    (int)objInstructionNode.Attribute("InstructionNumber"), (string)objInstructionNode.Attribute("InstructionName"));
                objInstruction.LoopCount = (int)objInstructionNode.Attribute("LoopCount");
                objInstruction.StopInstruction = (int)objInstructionNode.Attribute("StopInstruction");
                foreach (XElement objFrameNode in objInstructionNode.Elements("ControlFrame"))
                {
                    // The constructor takes FrameID before Title; attributes are matched by name,
                    // not by their order in Serialize.
                    ConfiguredFrames objPacket = new ConfiguredFrames(
                        (string)objFrameNode.Attribute("FrameID"), (string)objFrameNode.Attribute("Title"),
                        (string)objFrameNode.Attribute("PacketConfigType"), (string)objFrameNode.Attribute("Direction"),
                        (string)objFrameNode.Attribute("PayloadSize"), (string)objFrameNode.Attribute("PayloadType"),
                        (string)objFrameNode.Attribute("Identifier"), (string)objFrameNode.Attribute("LogicalChannelID"),
                        (string)objFrameNode.Attribute("LogicalChannelIdValue"), (string)objFrameNode.Attribute("Nesting"),
                        (string)objFrameNode.Attribute("Packet"));
                    // ToDictionary throws if two Argument children share a Name.
                    objPacket.ArgumentsCollection = objFrameNode.Elements("Argument").ToDictionary(a => (string)a.Attribute("Name"), a => (string)a.Attribute("Value"));
                    objPacket.Argument = (string)objFrameNode.Attribute("Argument");
                    objPacket.ControlInfo = (int)objFrameNode.Attribute("ControlInfo");
                    // Serial numbers are not read from the file; they are regenerated 1-based in
                    // file order.
                    objPacket.CntrlFrameSerialNumber = (objInstruction.LstCntrlInstructionControlVectors.Count + 1).ToString();
                    // Here the configuration is named after the packet's Title, whereas
                    // AddControlPacketToVectorList names it after FrameID.
                    PhoenixControlFrameConfiguration objConfig = new PhoenixControlFrameConfiguration(objPacket.Title);
                    objConfig.ControlInfo = (int)objFrameNode.Attribute("ControlInfo");
                    objConfig.TimeType = (int)objFrameNode.Attribute("TimeType");
                    objConfig.Nesting = (int)objFrameNode.Attribute("ConfigNesting");
                    objConfig.NestingPosition = (int)objFrameNode.Attribute("NestingPosition");
                    objConfig.TimeGap = (uint)objFrameNode.Attribute("TimeGap");
                    objInstruction.LstCntrlInstructionControlVectors.Add(new PhoenixControlFrameVector(objPacket, objConfig));
                }
                m_lstControlInstructions.Add(objInstruction);
            }
            // Setting the selection refreshes the view's packet list and clears the packet
            // selection.
            SelectedInstruction = m_lstControlInstructions.FirstOrDefault();
            if (m_lstControlInstructions.Count > 0)
            {
                // Only a non-empty load is written to the link, which avoids the empty-queue error
                // for an empty file.
                AddControlFrames();
            }
        }

        #endregion

        #region Methods - Control Frame Manipulation

        /// <summary>
        /// Adds a dragged template as the last packet of the selected instruction
        /// </summary>
        public void AddControlPacketToVectorList(ConfiguredFrames p_objSourceFrame)
        {
            // Without a selection an error is shown and the frame is not added to any list.
            if (m_objSelectedInstruction == null)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_INSTRUCTION_NOT_SELECTED);
                return;
            }
            // The number is Count plus one before the add, so the third packet gets "3". It is set
            // on the passed frame object itself.
            p_objSourceFrame.CntrlFrameSerialNumber = (m_objSelectedInstruction.LstCntrlInstructionControlVectors.Count + 1).ToString();
            PhoenixControlFrameVector objVector = new PhoenixControlFrameVector(p_objSourceFrame, new PhoenixControlFrameConfiguration(p_objSourceFrame.FrameID));
            m_objSelectedInstruction.LstCntrlInstructionControlVectors.Add(objVector);
            // Added to both lists, because the view list is a copy taken when the instruction was
            // selected.
            lstInstructionSpecificControlFrameVectorsUI.Add(objVector);
            SelectedCntrlFrameVector = objVector;
        }

        /// <summary>
        /// Opens the control frame editor on the selected packet
        /// </summary>
        public void LaunchFrameEdtiorUIOnClick()
        {
            // Within this class only the Edit action calls this, and only after checking that a
            // packet is selected.
            new PhoenixControlFrameEditorSetupModel().GetRepresentationGui(this, SelectedCntrlFrameVector);
        }

        /// <summary>
        /// Puts a packet the editor changed back in place of the one with its serial number
        /// </summary>
        public void UpdateMainControlVectorCollection(PhoenixControlFrameVector p_objUpdatedVector)
        {
            // Only the selected instruction is searched.
            if (m_objSelectedInstruction == null)
            {
                return;
            }
            List<PhoenixControlFrameVector> lstVectors = m_objSelectedInstruction.LstCntrlInstructionControlVectors;
            for (int i = 0; i < lstVectors.Count; i++)
            {
                // Serial numbers are unique within one instruction, because adds use Count plus
                // one and deletes renumber from 1. Only the first match is replaced; with no match
                // nothing changes.
                if (lstVectors[i].CntrlPacket.CntrlFrameSerialNumber == p_objUpdatedVector.CntrlPacket.CntrlFrameSerialNumber)
                {
                    lstVectors[i] = p_objUpdatedVector;
                    // Uses the same index in the view list, relying on it mirroring the
                    // instruction's list position for position.
                    lstInstructionSpecificControlFrameVectorsUI[i] = p_objUpdatedVector;
                    break;
                }
            }
        }

        private void ManipulateInstruction(string p_strAction)
        {
            switch (p_strAction)
            {
                // The new instruction is numbered Count plus one, then selected, which clears the
                // view's packet list.
                case "Add":
                    PhoenixControlFrameInstructionQueueSetupModel objInstruction = new PhoenixControlFrameInstructionQueueSetupModel(
                        m_lstControlInstructions.Count + 1, "Instruction " + (m_lstControlInstructions.Count + 1));
                    m_lstControlInstructions.Add(objInstruction);
                    SelectedInstruction = objInstruction;
                    break;
                case "Delete":
                    if (m_objSelectedInstruction != null)
                    {
                        m_lstControlInstructions.Remove(m_objSelectedInstruction);
                        // Renumbering keeps numbers and names equal to position plus one. Deleting
                        // instruction 2 of 3 turns the old third into number 2, "Instruction 2".
                        for (int i = 0; i < m_lstControlInstructions.Count; i++)
                        {
                            m_lstControlInstructions[i].InstructionNumber = i + 1;
                            m_lstControlInstructions[i].InstructionName = "Instruction " + (i + 1);
                        }
                        // Selects the new last instruction, or null once the queue is empty.
                        SelectedInstruction = m_lstControlInstructions.LastOrDefault();
                    }
                    break;
                case "DeleteAll":
                    m_lstControlInstructions.Clear();
                    SelectedInstruction = null;
                    break;
            }
        }

        private void ManipulatePacket(string p_strAction)
        {
            // Every packet action, including Edit, needs a selected instruction.
            if (m_objSelectedInstruction == null)
            {
                PhoenixCommonSupport.ShowError(PhoenixCommonSupport.STR_MSG_INSTRUCTION_NOT_SELECTED);
                return;
            }
            List<PhoenixControlFrameVector> lstVectors = m_objSelectedInstruction.LstCntrlInstructionControlVectors;
            switch (p_strAction)
            {
                case "Edit":
                    if (m_objSelectedCntrlFrameVector != null)
                    {
                        LaunchFrameEdtiorUIOnClick();
                    }
                    break;
                case "AddWait":
                    // A wait frame sets only Title and an empty Packet. GetPacketDictionaries also
                    // sends an empty packet for any frame titled Wait.
                    ConfiguredFrames objWaitFrame = new ConfiguredFrames();
                    objWaitFrame.Title = STR_WAIT_FRAME_TITLE;
                    objWaitFrame.Packet = string.Empty;
                    AddControlPacketToVectorList(objWaitFrame);
                    break;
                case "Delete":
                    if (m_objSelectedCntrlFrameVector != null)
                    {
                        // After removal the remaining packets are renumbered 1 to Count, so
                        // UpdateMainControlVectorCollection can still match them by serial number.
                        lstVectors.Remove(m_objSelectedCntrlFrameVector);
                        for (int i = 0; i < lstVectors.Count; i++)
                        {
                            lstVectors[i].CntrlPacket.CntrlFrameSerialNumber = (i + 1).ToString();
                        }
                        // Re-setting the same instruction rebuilds the view list from the
                        // instruction's list and clears the packet selection.
                        SelectedInstruction = m_objSelectedInstruction;
                    }
                    break;
                case "DeleteAll":
                    lstVectors.Clear();
                    // Clearing the instruction's list alone would leave the view list stale, so it
                    // is rebuilt the same way.
                    SelectedInstruction = m_objSelectedInstruction;
                    break;
            }
        }

        /// <summary>
        /// The packet format and packet configuration of a control packet, keyed as the communication manager takes them;
        /// a wait frame goes without a packet (the editor stores one for it), so that it is added as a wait frame
        /// </summary>
        private static void GetPacketDictionaries(PhoenixControlFrameVector p_objVector, out Dictionary<string, string> p_dictPacketFormat,
                                                  out Dictionary<string, string> p_dictPacketConfig)
        {
            // The format's ControlInfo comes from the packet and the configuration's ControlInfo
            // from the configuration object, so the two can differ after editing.
            ConfiguredFrames objPacket = p_objVector.CntrlPacket;
            PhoenixControlFrameConfiguration objConfig = p_objVector.CntrlPacketConfiguration;
            p_dictPacketFormat = new Dictionary<string, string>
            {
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_CONTROLINFO, objPacket.ControlInfo.ToString() },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_IDENTIFIER, objPacket.Identifier },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_ARGUMENT, objPacket.Argument },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_DIRECTION, objPacket.Direction },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_LOGICALCHANNELID, objPacket.LogicalChannelID },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_LOGICALCHANNELIDVALUE, objPacket.LogicalChannelIdValue },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_PAYLOADSIZE, objPacket.PayloadSize.ToString() },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_TITLE, objPacket.Title },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_CONFIGTYPE, objPacket.PacketConfigType },
                { PhoenixCommonSupport.STR_SI_PACKETFORMAT_PACKET, objPacket.Title == STR_WAIT_FRAME_TITLE ? string.Empty : objPacket.Packet }
            };
            // Numeric settings are sent as their default ToString text, for example TimeGap 500 as
            // "500".
            p_dictPacketConfig = new Dictionary<string, string>
            {
                { PhoenixCommonSupport.STR_SI_CONFIGURATION_CONTROLINFO, objConfig.ControlInfo.ToString() },
                { PhoenixCommonSupport.STR_SI_CONFIGURATION_NESTING, objConfig.Nesting.ToString() },
                { PhoenixCommonSupport.STR_SI_CONFIGURATION_NESTINGPOSITION, objConfig.NestingPosition.ToString() },
                { PhoenixCommonSupport.STR_SI_CONFIGURATION_TIMEGAP, objConfig.TimeGap.ToString() },
                { PhoenixCommonSupport.STR_SI_CONFIGURATION_TITLE, objConfig.Title },
                { PhoenixCommonSupport.STR_SI_CONFIGURATION_TIMETYPE, objConfig.TimeType.ToString() }
            };
        }

        #endregion
    }
}
