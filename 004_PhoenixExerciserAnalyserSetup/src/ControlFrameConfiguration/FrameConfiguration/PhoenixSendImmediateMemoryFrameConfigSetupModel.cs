/*
 * Keeps the ordered list of send-immediate vectors for one exerciser module, each pairing a
 * configured packet with its control-frame settings, and moves that list between the editor UI, an
 * XML file and the hardware link. Serialize writes each vector as a ConfiguredFrames element
 * followed by a ControlFrmaeConfig element. ReInitializeModel reads those pairs back in the same
 * order and then calls AddControlFrames, which clears the link's SI frames and sends each vector
 * either as a normal frame or as a jump entry. Relay commands add jump instructions, open the
 * frame editor, and delete or reorder vectors; their add, delete and move guards refuse any change
 * that would leave two jump instructions next to each other. List position and each packet's
 * CntrlFrameSerialNumber are kept in step, because selection lookup, editor updates and deletion
 * all match vectors by that serial string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Xml.Linq;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixCommonModule.RelayCommand;
using Agilent.M9252A.CommonModule;
using PhoenixExerciserAnalyserSetup.Base;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    public class PhoenixSendImmediateMemoryFrameConfigSetupModel : PhoenixExerciserModelBase
    {
        #region Constants
        /// <summary>
        /// Message shown by the delete command when removing a vector would leave one jump
        /// instruction directly before another; the next constant is its caption.
        /// </summary>
        public const String STR_JUMP_INSTRUCTION_DELETE_ALERT =
            "No Two Consecutive Jumps Are Permitted";

        public const String STR_JUMP_INSTRUCTION_DELETE_ALERT_CAPTION =
            "Jump Instruction Delete Alert";
        #endregion

        #region Data Members
        /// <summary>
        /// Vectors in send order; the vector at index i carries serial number i + 1 as a string,
        /// which the add, delete and move methods all maintain. Because the collection is
        /// observable, each Add, Clear or replace here is seen by bound UI.
        /// </summary>
        public ObservableCollection<PhoenixSendImmediateVector> lstSendImmediateVectors;

        /// <summary>
        /// Owning module; its ActiveModuleLink.LinkHandle identifies the link for every hardware
        /// call in AddControlFrames, StartTraffic and StopTraffic.
        /// </summary>
        private PhoenixExerciserModule m_objExerciserModel;

        private ICommand m_cmdFrameEditorUI;

        /// <summary>
        /// Vector the editor and list commands act on; adding a vector points it at the new entry,
        /// and the move commands keep it on the moved vector.
        /// </summary>
        private PhoenixSendImmediateVector m_objSelectedSIVector;

        /// <summary>
        /// Holds whatever object the view reports as selected, kept apart from SelectedSIVector.
        /// </summary>
        private object m_objSelectedItem;

        private bool m_bIsSelected;

        private ICommand m_cmdAddSpecialSendImmediateConfig;

        private ICommand m_cmdSIControlFrmInstructionManipulation;

        #region Enumeration for Miscellaneous PhoenixLoopMemory Actions
        /// <summary>
        /// Kinds of special entry the add command can append; JumpInstruction's name, via ToString,
        /// is the FrameID string that marks jump vectors throughout the class.
        /// </summary>
        public enum eMiscSendImmediateConfiguration
        {
            [EnumDescription("Jump Instruction")]
            JumpInstruction = 1,
        }
        #endregion Enumeration for Miscellaneous PhoenixLoopMemory Actions

        /// <summary>
        /// Starts on JumpInstruction, the only member, so the add command works without a prior
        /// choice.
        /// </summary>
        private eMiscSendImmediateConfiguration m_eSelectedSpecialSendImmeConfig =
            eMiscSendImmediateConfiguration.JumpInstruction;

        #endregion

        #region Constructor

        /// <summary>
        /// Starts with an empty vector list; nothing is sent to the hardware until AddControlFrames
        /// runs.
        /// </summary>
        public PhoenixSendImmediateMemoryFrameConfigSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            m_objExerciserModel = p_objExerciserModel;
            lstSendImmediateVectors = new ObservableCollection<PhoenixSendImmediateVector>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Raises a property-change notification on every set, even when the value is unchanged.
        /// </summary>
        public eMiscSendImmediateConfiguration SelectedSpecialSendImmeConfig
        {
            get { return m_eSelectedSpecialSendImmeConfig; }
            set
            {
                m_eSelectedSpecialSendImmeConfig = value;
                OnPropertyChanged("SelectedSpecialSendImmeConfig");
            }
        }
        #endregion

        #region Methods - Overriden
        /// <summary>
        /// Builds a new UI instance on every call and hands it this model through UpdateDisplay, so
        /// several views may share one vector list.
        /// </summary>
        public override Object GetRepresentationGui()
        {
            PhoenixSendImmediateMemoryFrameConfigSetupUI frmRepGui = new PhoenixSendImmediateMemoryFrameConfigSetupUI();

            frmRepGui.UpdateDisplay(this);

            return frmRepGui;
        }

        /// <summary>
        /// The frame list is always written; child elements follow only when p_bSerializeChildren
        /// is true, since LINQ to XML ignores the null content passed otherwise.
        /// </summary>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            XElement objRoot = new XElement("SendImmediateModel",
                                            new XAttribute("Class", this.GetType().Name),
                                            GetFramesList(),
                                            p_bSerializeChildren ? SerializeChildren() : null);

            return objRoot;
        }

        /// <summary>
        /// Each vector yields two sibling elements, its ConfiguredFrames node and then its
        /// ControlFrmaeConfig node, and ReInitializeModel relies on that order to attach each
        /// configuration to the frame just read. For two vectors the children run frame1, config1,
        /// frame2, config2.
        /// </summary>
        private XElement GetFramesList()
        {
            XElement objRoot = new XElement("ListOfSendImmediateFrames",
                                            new XAttribute("Class", this.GetType().Name),
                                            new XAttribute("FrameCount", lstSendImmediateVectors.Count.ToString()));


            foreach (PhoenixSendImmediateVector objSIVector in lstSendImmediateVectors)
            {
                //Serializing Configured Frame
                ConfiguredFrames objSIPacket = objSIVector.SIPacket;

                // Attribute names here must match the ones read in ReInitializeModel; the
                // arguments go in as a child Arguments element rather than as attributes.
                XElement objFrameNode =
                                new XElement("ConfiguredFrames",
                                               new XAttribute("Title", objSIPacket.Title),
                                               new XAttribute("Argument", objSIPacket.Argument),
                                               new XAttribute("CntrlFrameSerialNumber", objSIPacket.CntrlFrameSerialNumber),
                                               new XAttribute("ControlInfo", objSIPacket.ControlInfo),
                                               new XAttribute("Direction", objSIPacket.Direction),
                                               new XAttribute("FrameID", objSIPacket.FrameID),
                                               new XAttribute("Identifier", objSIPacket.Identifier),
                                               new XAttribute("LogicalChannelID", objSIPacket.LogicalChannelID),
                                               new XAttribute("LogicalChannelIdValue", objSIPacket.LogicalChannelIdValue),
                                               new XAttribute("PacketConfigType", objSIPacket.PacketConfigType),
                                               new XAttribute("Nesting", objSIPacket.Nesting),
                                               new XAttribute("Packet", objSIPacket.Packet),
                                               new XAttribute("PayloadSize", objSIPacket.PayloadSize),
                                               new XAttribute("PayloadType", objSIPacket.PayloadType),
                                               GetArgumentList(objSIPacket));

                //Serializiing Control Frame Config
                PhoenixControlFrameSIConfiguration objSIConfig = objSIVector.SIConfiguration;
                // The element name ControlFrmaeConfig is spelled as ReInitializeModel expects, so
                // both must change together.
                XElement objConfigNode =
                                new XElement("ControlFrmaeConfig",
                                               new XAttribute("CntrlJumpInstruction", objSIConfig.CntrlJumpInstruction),
                                               new XAttribute("ControlInfo", objSIConfig.ControlInfo),
                                               new XAttribute("ControlIntructionFlowCntrl", objSIConfig.IsControlIntructionFlowCntrl),
                                               new XAttribute("DC0InstructionChecked", objSIConfig.IsDC0InstructionChecked),
                                               new XAttribute("DC1InstructionChecked", objSIConfig.IsDC1InstructionChecked),
                                               new XAttribute("DlcInstructionFlowCntrl", objSIConfig.DlcInstructionFlowCntrl),
                                               new XAttribute("DlcQueue", objSIConfig.DlcQueue),
                                               new XAttribute("GrpEnding", objSIConfig.GrpEnding),
                                               new XAttribute("GrpStartHandle", objSIConfig.GrpStartHandle),
                                               new XAttribute("IsSpecialConfiguration", objSIConfig.IsSpecialConfiguration),
                                               new XAttribute("JumpInstruction", objSIConfig.JumpInstruction),
                                               new XAttribute("DC1JumpInstrunctionNo", objSIConfig.DC1JumpInstrunctionNo),
                                               new XAttribute("Nesting", objSIConfig.Nesting),
                                               new XAttribute("NestingPosition", objSIConfig.NestingPosition),
                                               new XAttribute("TimeGap", objSIConfig.TimeGap),
                                               new XAttribute("Title", objSIConfig.Title));

                // Frame before config, the order the reader depends on.
                objRoot.Add(objFrameNode);
                objRoot.Add(objConfigNode);

            }

            return objRoot;
        }

        /// <summary>
        /// Writes one Argument element per name/value pair under an ArgumentCount attribute; an
        /// empty collection gives an Arguments element with count 0 and no children.
        /// </summary>
        private XElement GetArgumentList(ConfiguredFrames p_Frame)
        {
            XElement objArgumentRoot =
              new XElement("Arguments", new XAttribute("ArgumentCount", p_Frame.ArgumentsCollection.Count.ToString()));

            foreach (KeyValuePair<string, string> kvp in p_Frame.ArgumentsCollection)
            {
                XElement objArgumentSubRoot = new XElement("Argument",
                                        new XAttribute("Name", kvp.Key),
                                        new XAttribute("Value", kvp.Value));

                objArgumentRoot.Add(objArgumentSubRoot);
            }
            return objArgumentRoot;
        }

        /// <summary>
        /// Expects the parent of the SendImmediateModel element, not that element itself. Each
        /// ConfiguredFrames node becomes a new vector through AddSIPacketToVectorList, and the
        /// ControlFrmaeConfig node after it replaces that vector's default configuration; the
        /// rebuilt list is then pushed to the hardware.
        /// </summary>
        public override void ReInitializeModel(XElement p_xe)
        {
            XElement objSendImmediateFrameConfigList = p_xe.Element("SendImmediateModel");
            // A missing SendImmediateModel element leaves the current list and the hardware
            // untouched and only shows a message.
            if (null != objSendImmediateFrameConfigList)
            {
                try
                {
                    // A missing ListOfSendImmediateFrames element makes this throw, which the
                    // catch below reports in a message box.
                    IEnumerable<XElement> objSendImmediateFrameConfigListElements =
                        objSendImmediateFrameConfigList.Element("ListOfSendImmediateFrames").Elements();

                    // When the frame list has no children the existing vectors are kept as they
                    // are, yet AddControlFrames below still runs and resends them.
                    if ((null != objSendImmediateFrameConfigListElements) && (objSendImmediateFrameConfigListElements.Count() > 0))
                    {
                        // Clearing first means a reload replaces the list rather than appending to
                        // it.
                        lstSendImmediateVectors.Clear();
                        ConfiguredFrames objSIPacket = null;
                        PhoenixControlFrameSIConfiguration objSIConfig = null;

                        foreach (XElement objNode in objSendImmediateFrameConfigListElements)
                        {
                            if (objNode.Name.LocalName == "ConfiguredFrames")
                            {
                                objSIPacket = new ConfiguredFrames();

                                if (objNode.HasAttributes)
                                {
                                    // This stored serial number is overwritten by
                                    // AddSIPacketToVectorList, which numbers frames by their
                                    // position in the file.
                                    objSIPacket.CntrlFrameSerialNumber = objNode.Attribute("CntrlFrameSerialNumber").Value;
                                    // int.Parse, Convert.ToBoolean and a missing attribute all
                                    // throw on bad input, ending the whole reload in the catch
                                    // below with the vectors read so far left in the list.
                                    objSIPacket.ControlInfo = int.Parse(objNode.Attribute("ControlInfo").Value);
                                    objSIPacket.Direction = objNode.Attribute("Direction").Value;
                                    objSIPacket.FrameID = objNode.Attribute("FrameID").Value;
                                    objSIPacket.Identifier = objNode.Attribute("Identifier").Value;
                                    objSIPacket.LogicalChannelID = objNode.Attribute("LogicalChannelID").Value;
                                    objSIPacket.LogicalChannelIdValue = objNode.Attribute("LogicalChannelIdValue").Value;
                                    objSIPacket.PacketConfigType = objNode.Attribute("PacketConfigType").Value;
                                    objSIPacket.Nesting = objNode.Attribute("Nesting").Value;
                                    // PayloadSize alone is read leniently: an unparsable value
                                    // leaves 0 instead of throwing.
                                    int iPayLoadSize = 0;
                                    int.TryParse(objNode.Attribute("PayloadSize").Value, out iPayLoadSize);
                                    objSIPacket.PayloadSize = iPayLoadSize;
                                    objSIPacket.PayloadType = objNode.Attribute("PayloadType").Value;
                                    objSIPacket.Title = objNode.Attribute("Title").Value;

                                    // Jump instruction frames keep whatever argument collection a
                                    // new ConfiguredFrames starts with; every other frame gets its
                                    // arguments rebuilt from the Arguments child, or an empty
                                    // dictionary when there are none.
                                    if (!objSIPacket.Title.Equals("JumpInstruction"))
                                    {
                                        XElement objArgumentList = objNode.Element("Arguments");
                                        Dictionary<string, string> dictArgument = new Dictionary<string, string>();
                                        if ((objArgumentList != null) && (objArgumentList.HasElements))
                                        {
                                            foreach (XElement objArgument in objArgumentList.Elements())
                                            {
                                                if (objArgument.HasAttributes)
                                                {
                                                    string strName = objArgument.Attribute("Name").Value;
                                                    string strValue = objArgument.Attribute("Value").Value;
                                                    // A repeated Name makes Dictionary.Add throw, which
                                                    // aborts the reload through the outer catch.
                                                    dictArgument.Add(strName, strValue);
                                                }
                                            }
                                        }

                                        objSIPacket.ArgumentsCollection = dictArgument;
                                    }

                                    objSIPacket.Argument = objNode.Attribute("Argument").Value;
                                    objSIPacket.Packet = objNode.Attribute("Packet").Value;
                                }

                                // Called even when the node has no attributes, so such a node
                                // still adds a default frame.
                                AddSIPacketToVectorList(objSIPacket);
                            }

                            else if (objNode.Name.LocalName == "ControlFrmaeConfig")
                            {
                                if (objNode.HasAttributes)
                                {
                                    // IsSpecialConfiguration below overrides the false passed
                                    // here, so restored jump vectors are sent as jumps again.
                                    objSIConfig = new PhoenixControlFrameSIConfiguration
                                        (objNode.Attribute("Title").Value, false);

                                    objSIConfig.CntrlJumpInstruction = int.Parse(objNode.Attribute("CntrlJumpInstruction").Value);
                                    objSIConfig.ControlInfo = int.Parse(objNode.Attribute("ControlInfo").Value);
                                    objSIConfig.IsControlIntructionFlowCntrl = Convert.ToBoolean(objNode.Attribute("ControlIntructionFlowCntrl").Value);
                                    objSIConfig.IsDC0InstructionChecked = Convert.ToBoolean(objNode.Attribute("DC0InstructionChecked").Value);
                                    objSIConfig.IsDC1InstructionChecked = Convert.ToBoolean(objNode.Attribute("DC1InstructionChecked").Value);
                                    objSIConfig.DlcInstructionFlowCntrl = int.Parse(objNode.Attribute("DlcInstructionFlowCntrl").Value);
                                    objSIConfig.DlcQueue = int.Parse(objNode.Attribute("DlcQueue").Value);
                                    objSIConfig.GrpEnding = int.Parse(objNode.Attribute("GrpEnding").Value);
                                    objSIConfig.GrpStartHandle = int.Parse(objNode.Attribute("GrpStartHandle").Value);
                                    objSIConfig.IsSpecialConfiguration = Convert.ToBoolean(objNode.Attribute("IsSpecialConfiguration").Value);
                                    objSIConfig.JumpInstruction = int.Parse(objNode.Attribute("JumpInstruction").Value);
                                    objSIConfig.DC1JumpInstrunctionNo = int.Parse(objNode.Attribute("DC1JumpInstrunctionNo").Value);
                                    objSIConfig.Nesting = int.Parse(objNode.Attribute("Nesting").Value);
                                    objSIConfig.NestingPosition = int.Parse(objNode.Attribute("NestingPosition").Value);
                                    objSIConfig.TimeGap = uint.Parse(objNode.Attribute("TimeGap").Value);
                                    // The configuration attaches to whichever vector was added
                                    // last; a configuration node placed before any
                                    // ConfiguredFrames node makes Last() throw and stops the
                                    // reload in the catch.
                                    lstSendImmediateVectors.Last().SIConfiguration = objSIConfig;
                                    // AddSIPacketToVectorList set SelectedSIVector to that same
                                    // just-added vector, so when frames and configs alternate as
                                    // written this repeats the assignment above.
                                    this.SelectedSIVector.SIConfiguration = objSIConfig;
                                }
                            }

                        } //End of foreach
                    }

                    // Sits inside the try, so a parse failure skips sending the list to the
                    // hardware.
                    AddControlFrames();
                }
                catch (Exception objEx)
                {
                    // Errors end the reload with a message box and are not passed to the caller.
                    MessageBox.Show(objEx.Message);
                }
            }
            else
            {
                MessageBox.Show(@"Cant't Reload PhoenixSendImmediateFrames. Did not Find SendImmediateModel Element in XML file.");
            }
        }




        private void CreateControlFrame(Dictionary<string, string> dictCntrlFrmProps)
        {

        }
        /// <summary>
        /// Replaces the hardware's SI frame list with this model's vectors: one clear call, then
        /// one add call per vector in list order. If clearing fails the error is shown and nothing
        /// is sent; if an add fails the loop stops there, leaving the earlier vectors already on
        /// the link.
        /// </summary>
        public override void AddControlFrames()
        {
            try
            {
                PhoenixCommunicationMgr.GetInstance().ClearAllSIFrames
                                (m_objExerciserModel.ActiveModuleLink.LinkHandle);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
                return;
            }

            for (int i = 0; i < lstSendImmediateVectors.Count(); i++)
            {
                // Ordinary vectors send their packet and group settings; special ones, such as
                // appended jump instructions, take the else branch and send jump numbers instead.
                if (lstSendImmediateVectors[i].SIConfiguration.IsSpecialConfiguration == false)
                {
                    Dictionary<String, String> dictSIConfig = new Dictionary<String, String>();
                    dictSIConfig.Add("GrpStart", lstSendImmediateVectors[i].SIConfiguration.GrpStartHandle.ToString());
                    dictSIConfig.Add("DlcQueueNo", lstSendImmediateVectors[i].SIConfiguration.DlcQueue.ToString());
                    // The value sent under the Nesting key is NestingPosition, not the Nesting
                    // property.
                    dictSIConfig.Add("Nesting", lstSendImmediateVectors[i].SIConfiguration.NestingPosition.ToString());
                    dictSIConfig.Add("TimeGap", lstSendImmediateVectors[i].SIConfiguration.TimeGap.ToString());
                    dictSIConfig.Add("Packet", lstSendImmediateVectors[i].SIPacket.Packet);

                    try
                    {

                        PhoenixCommunicationMgr.GetInstance().AddSIFrames(m_objExerciserModel.ActiveModuleLink.LinkHandle, dictSIConfig);
                    }
                    catch (Exception ex)
                    {
                        // The reported number is the zero-based list index, one less than the
                        // vector's serial number; for the third vector it shows 2.
                        PhoenixCommonSupport.ShowError(string.Format("Error While Adding SI Frame Number : {0}\n{1}", i, ex.Message));
                        break;
                    }
                }
                else
                {
                    Dictionary<String, String> dictCntrlFrmConfig = new Dictionary<String, String>();
                    // Each of the three jump numbers is sent only when its enabling flag is set
                    // and as "0" otherwise; with DC0 checked and JumpInstruction 5 but DC1 and
                    // control flow unchecked, the dictionary holds JumpInstruction=5,
                    // DC1JumpInstruction=0, CntrlJumpInstruction=0, plus TimeGap.
                    if (lstSendImmediateVectors[i].SIConfiguration.IsDC0InstructionChecked)
                    {
                        dictCntrlFrmConfig.Add("JumpInstruction", lstSendImmediateVectors[i].SIConfiguration.JumpInstruction.ToString());
                    }
                    else
                        dictCntrlFrmConfig.Add("JumpInstruction", "0");

                    if (lstSendImmediateVectors[i].SIConfiguration.IsDC1InstructionChecked)
                    {
                        dictCntrlFrmConfig.Add("DC1JumpInstruction", lstSendImmediateVectors[i].SIConfiguration.DC1JumpInstrunctionNo.ToString());
                    }
                    else
                        dictCntrlFrmConfig.Add("DC1JumpInstruction", "0");

                    if (lstSendImmediateVectors[i].SIConfiguration.IsControlIntructionFlowCntrl)
                    {
                        dictCntrlFrmConfig.Add("CntrlJumpInstruction", lstSendImmediateVectors[i].SIConfiguration.CntrlJumpInstruction.ToString());
                    }
                    else
                        dictCntrlFrmConfig.Add("CntrlJumpInstruction", "0");

                    dictCntrlFrmConfig.Add("TimeGap", lstSendImmediateVectors[i].SIConfiguration.TimeGap.ToString());

                    try
                    {
                        //Add Jump config
                        PhoenixCommunicationMgr.GetInstance().AddSIJump(m_objExerciserModel.ActiveModuleLink.LinkHandle, dictCntrlFrmConfig);
                    }
                    catch (Exception ex)
                    {
                        PhoenixCommonSupport.ShowError(ex.Message);
                        break;
                    }


                }
            }
        }
        /// <summary>
        /// Starts SI transmission on the active link; unlike AddControlFrames, failures go to the
        /// caller instead of being shown here.
        /// </summary>
        public override void StartTraffic()
        {
            try
            {
                PhoenixCommunicationMgr.GetInstance().TxControl(m_objExerciserModel.ActiveModuleLink.LinkHandle, PhoenixCommonSupport.eTxControl.TX_SI_CONTROL_START);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Stops SI transmission on the active link, passing any failure to the caller.
        /// </summary>
        public override void StopTraffic()
        {
            try
            {
                PhoenixCommunicationMgr.GetInstance().TxControl(m_objExerciserModel.ActiveModuleLink.LinkHandle, PhoenixCommonSupport.eTxControl.TX_SI_CONTROL_STOP);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion Methods - Overriden

        #region Methods - Related to Editor UI
        /// <summary>
        /// Created once on first access and reused; the command is enabled only while a vector is
        /// selected.
        /// </summary>
        public ICommand FrameEditorUI
        {
            get
            {
                if (m_cmdFrameEditorUI == null)
                {
                    m_cmdFrameEditorUI =
                            new RelayCommand(param => LaunchFrameEditorUI(), param => CanLaunchFrameEditorUI());
                }
                return m_cmdFrameEditorUI;
            }
        }

        /// <summary>
        /// Setting this raises no property-change notification, so bound views are not told of a
        /// new selection through this property.
        /// </summary>
        public PhoenixSendImmediateVector SelectedSIVector
        {
            get { return m_objSelectedSIVector; }
            set { m_objSelectedSIVector = value; }
        }

        /// <summary>
        /// Hands the editor this model and the list vector whose serial number matches the
        /// selection, which is null when no serial matches.
        /// </summary>
        private void LaunchFrameEditorUI()
        {
            PhoenixFrameEditorUIModel objFrameEditor = new PhoenixFrameEditorUIModel();


            PhoenixSendImmediateVector objSendImmeExistingVector = GetSelectedSendImmediateVector();


            objFrameEditor.GetRepresentationGui(this, objSendImmeExistingVector);


        }

        /// <summary>
        /// Looks up by serial number rather than by reference, so a selected object that is a
        /// different instance with the same serial still resolves to the list entry.
        /// SelectedSIVector must be non-null, or the comparison throws.
        /// </summary>
        private PhoenixSendImmediateVector GetSelectedSendImmediateVector()
        {
            PhoenixSendImmediateVector objToReturn = null;
            for (int i = 0; i < lstSendImmediateVectors.Count(); i++)
            {
                if (this.SelectedSIVector.SIPacket.CntrlFrameSerialNumber == lstSendImmediateVectors[i].SIPacket.CntrlFrameSerialNumber)
                {
                    objToReturn = lstSendImmediateVectors[i];
                    break;
                }

            }

            return objToReturn;
        }



        /// <summary>
        /// Serves as the CanExecute test for FrameEditorUI.
        /// </summary>
        private bool CanLaunchFrameEditorUI()
        {
            if (this.SelectedSIVector != null)
            {
                return true;
            }

            return false;
        }
        /// <summary>
        /// Opens the editor directly, without the CanLaunchFrameEditorUI check the command applies,
        /// so a selection must already exist.
        /// </summary>
        public void LaunchSIFrameEdtiorUIOnClick()
        {
            LaunchFrameEditorUI();
        }
        #endregion

        #region Methods - For GUI
        /// <summary>
        /// Setting the current object again does nothing; a different object calls
        /// OnSelectionChanged, and no property-change notification is raised.
        /// </summary>
        public Object SelectedItem
        {
            get { return m_objSelectedItem; }
            set
            {
                if (m_objSelectedItem != value)
                {
                    m_objSelectedItem = value;
                    this.OnSelectionChanged();
                }
            }
        }

        private void OnSelectionChanged()
        {

        }

        /// <summary>
        /// Raises IsSelected only when the value actually changes.
        /// </summary>
        public bool IsSelected
        {
            get { return m_bIsSelected; }
            set
            {
                if (m_bIsSelected != value)
                {
                    m_bIsSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        #endregion

        #region Methods - For Control Frame Manipulation
        /// <summary>
        /// Appends the frame with serial number count + 1, so with three vectors present it gets
        /// "4", and pairs it with a fresh non-special configuration built from its FrameID. The
        /// passed frame's serial number is overwritten, and the new vector becomes the selection.
        /// </summary>
        public void AddSIPacketToVectorList(ConfiguredFrames p_objSourceFrame)
        {
            string strSerialNUmberToAssign = (lstSendImmediateVectors.Count() + 1).ToString();

            p_objSourceFrame.CntrlFrameSerialNumber = strSerialNUmberToAssign;

            PhoenixSendImmediateVector objNewSendImmediateVector =
                new PhoenixSendImmediateVector(p_objSourceFrame, new PhoenixControlFrameSIConfiguration(p_objSourceFrame.FrameID,false));

            lstSendImmediateVectors.Add(objNewSendImmediateVector);

            this.SelectedSIVector = objNewSendImmediateVector;
        }

        /// <summary>
        /// Replaces, in place, the first vector whose packet serial number matches, so it keeps its
        /// position; with no match the list is unchanged.
        /// </summary>
        public void UpdateSendImmediateVectorCollection(PhoenixSendImmediateVector p_objUpdatedSendImmeVector)
        {
            for (int i = 0; i < lstSendImmediateVectors.Count(); i++)
            {
                if (p_objUpdatedSendImmeVector.SIPacket.CntrlFrameSerialNumber == lstSendImmediateVectors[i].SIPacket.CntrlFrameSerialNumber)
                {
                    lstSendImmediateVectors[i] = p_objUpdatedSendImmeVector;
                    break;
                }
            }
        }
        #endregion // Methods - For Control Frame Manipulation

        #region Methods - SpecialSendImmediateConfig
        //This will Add *SPECIAL MEMORY FRAMES* to the vector list
        //for Maintenance Instructions
        public ICommand AddSpecialSendImmediateConfig
        {
            get
            {
                if (m_cmdAddSpecialSendImmediateConfig == null)
                {
                    m_cmdAddSpecialSendImmediateConfig =
                            new RelayCommand(param => AddSendImmediateConfig(), param => CanAddSendImmediateConfig());
                }
                return m_cmdAddSpecialSendImmediateConfig;
            }
        }

        /// <summary>
        /// JumpInstruction is the only enum member, so every run of this command appends a jump
        /// instruction.
        /// </summary>
        private void AddSendImmediateConfig()
        {
            eMiscSendImmediateConfiguration eSelectedSendImmeConfig =
                this.SelectedSpecialSendImmeConfig;

            if (eSelectedSendImmeConfig == eMiscSendImmediateConfiguration.JumpInstruction)
            {
                AddSplConfigInstruction();
            }
        }

        /// <summary>
        /// Allows a new jump only when the list is empty or its last vector is not a jump;
        /// AddSplConfigInstruction always appends at the end, so this is what stops two jumps being
        /// added in a row.
        /// </summary>
        private bool CanAddSendImmediateConfig()
        {
            if (lstSendImmediateVectors.Count() == 0)
            {
                return true;
            }
            else
            {
                if (lstSendImmediateVectors.Last().SIPacket.FrameID != eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        private void AddSplConfigInstruction()
        {
            // Builds a jump frame named after the enum member, with the remaining constructor
            // arguments empty.
            ConfiguredFrames sendImmediateSplConfig = new ConfiguredFrames(eMiscSendImmediateConfiguration.JumpInstruction.ToString(),
                                                                           eMiscSendImmediateConfiguration.JumpInstruction.ToString(),
                                                                            string.Empty, string.Empty, string.Empty, string.Empty,
                                                                            string.Empty, string.Empty, string.Empty,string.Empty, string.Empty);

            // Numbered count + 1 like ordinary frames, keeping serial numbers equal to list
            // position plus one.
            string strSerialNUmberToAssign = (lstSendImmediateVectors.Count() + 1).ToString();

            sendImmediateSplConfig.CntrlFrameSerialNumber = strSerialNUmberToAssign;

            // Passing true marks the configuration as special, which routes this vector to
            // AddSIJump in AddControlFrames.
            PhoenixSendImmediateVector objNewSendImmediateVector =
                new PhoenixSendImmediateVector(sendImmediateSplConfig, new PhoenixControlFrameSIConfiguration(sendImmediateSplConfig.FrameID,true));

            lstSendImmediateVectors.Add(objNewSendImmediateVector);

            this.SelectedSIVector = objNewSendImmediateVector;
        }
        #endregion

        #region Methods - Control Instruction Manipulation
        /// <summary>
        /// One command for all list edits, with the command parameter naming the action; it has no
        /// CanExecute test, so it is always enabled.
        /// </summary>
        public ICommand SIControlFrmInstructionManipulation
        {
            get
            {
                if (m_cmdSIControlFrmInstructionManipulation == null)
                {
                    m_cmdSIControlFrmInstructionManipulation =
                            new RelayCommand(param => ManipulateSICntrlInstruction(param));
                }
                return m_cmdSIControlFrmInstructionManipulation;
            }
        }
        private void ManipulateSICntrlInstruction(Object obj)
        {
            // A null parameter throws here; strings other than the four cases do nothing.
            String strProperty = obj.ToString();

            switch (strProperty)
            {
                case "Delete":
                    DeleteControlSIFrameFrmTreeNodeList();
                    break;
                case "DeleteAll":
                    DeleteAllControlSIFrames();
                    break;
                case "MoveUp":
                    MoveUp();
                    break;
                case "MoveDown":
                    MoveDown();
                    break;

            }
        }

        /// <summary>
        /// Works on a copy of the list and writes it back only when a vector was actually removed,
        /// so a refused delete leaves the observable collection untouched.
        /// </summary>
        private void DeleteControlSIFrameFrmTreeNodeList()
        {
            List<PhoenixSendImmediateVector> listOfSIVector = new List<PhoenixSendImmediateVector>();
            bool DeleteStatus = false;


            for (int i = 0; i < lstSendImmediateVectors.Count(); i++)
            {
                listOfSIVector.Add(lstSendImmediateVectors[i]);
            }

            if (this.SelectedSIVector != null)
            {
                for (int i = 0; i < listOfSIVector.Count; i++)
                {
                    if (this.SelectedSIVector.SIPacket.CntrlFrameSerialNumber == listOfSIVector[i].SIPacket.CntrlFrameSerialNumber)
                    {
                        // Removing the first or last vector cannot bring two others together, so
                        // those are deleted without the jump check.
                        if (i == 0)
                        {
                            listOfSIVector.Remove(listOfSIVector[i]);
                            DeleteStatus = true;
                            break;
                        }


                        if (i == listOfSIVector.Count - 1)
                        {
                            listOfSIVector.Remove(listOfSIVector[i]);
                            DeleteStatus = true;
                            break;
                        }

                        // A middle vector with jumps on both sides is kept and an alert shown,
                        // since deleting it would make the two jumps consecutive; for frame, jump,
                        // frame, jump, deleting the third entry is refused.
                        if (listOfSIVector[i - 1].SIPacket.FrameID == eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                        {
                            if (listOfSIVector[i + 1].SIPacket.FrameID ==
                                    eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                            {
                                MessageBox.Show(PhoenixSendImmediateMemoryFrameConfigSetupModel.STR_JUMP_INSTRUCTION_DELETE_ALERT,
                                    PhoenixSendImmediateMemoryFrameConfigSetupModel.STR_JUMP_INSTRUCTION_DELETE_ALERT_CAPTION,
                                    MessageBoxButton.OK, MessageBoxImage.Hand);
                                break;
                            }
                        }

                        listOfSIVector.Remove(listOfSIVector[i]);
                        DeleteStatus = true;
                        break;
                    }
                }
                // Renumbers the survivors 1..n in order; for serials 1, 2, 3, 4 with 2 deleted,
                // the remaining vectors become 1, 2, 3.
                if (DeleteStatus == true)
                {
                    int iCounter = 0;
                    for (int i = 0; i < listOfSIVector.Count; i++)
                    {
                        iCounter++;
                        listOfSIVector[i].SIPacket.CntrlFrameSerialNumber = iCounter.ToString();
                    }


                    // Clear followed by one Add per vector gives bound views a reset and then each
                    // item in the new order.
                    lstSendImmediateVectors.Clear();
                    for (int i = 0; i < listOfSIVector.Count; i++)
                    {
                        lstSendImmediateVectors.Add(listOfSIVector[i]);
                    }
                }

            }
        }
        /// <summary>
        /// Empties the list without touching SelectedSIVector or the hardware; the link keeps its
        /// frames until AddControlFrames runs.
        /// </summary>
        private void DeleteAllControlSIFrames()
        {
            lstSendImmediateVectors.Clear();
        }
        /// <summary>
        /// Swaps the selected vector with the one above it unless that would place two jumps next
        /// to each other, in which case nothing happens and no message is shown.
        /// </summary>
        private void MoveUp()
        {
          
            bool isMove = true;
            if (lstSendImmediateVectors != null && lstSendImmediateVectors.Count > 1)
            {
                // IndexOf matches by reference, unlike deletion, which matches by serial number; a
                // selection not in the list gives -1 and is ignored.
                int iSelectedIndex = lstSendImmediateVectors.IndexOf(SelectedSIVector);

                if (iSelectedIndex > 0)
                {
                    if (lstSendImmediateVectors[iSelectedIndex].SIPacket.FrameID ==
                                                eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                    {
                        // A jump moving up lands beside the entry two above it, so a jump there
                        // blocks the move.
                        if (iSelectedIndex - 2 >= 0)
                        {
                            if (lstSendImmediateVectors[iSelectedIndex - 2].SIPacket.FrameID ==
                                            eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                            {
                                isMove = false;
                            }
                        }

                    }
                    else
                        if (iSelectedIndex - 1 >= 0 && iSelectedIndex + 1 < lstSendImmediateVectors.Count)
                        {
                            // A non-jump with jumps both above and below would, once moved up,
                            // leave those two jumps adjacent; the check needs a vector below, so
                            // the last entry is never blocked here.
                            if (lstSendImmediateVectors[iSelectedIndex - 1].SIPacket.FrameID ==
                                eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                            {
                                if (lstSendImmediateVectors[iSelectedIndex + 1].SIPacket.FrameID ==
                                        eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                                {
                                    isMove = false;
                                }
                            }
                        }
                    // Serial numbers are set before the swap to match the positions each vector
                    // will take: with the selection at index 2, it gets "2" (new index 1 plus one)
                    // and the vector above gets "3".
                    if (isMove)
                    {   // temp object created to
                        //store value
                        PhoenixSendImmediateVector temp = lstSendImmediateVectors[iSelectedIndex];
                        //serial number updated
                        lstSendImmediateVectors[iSelectedIndex].SIPacket.CntrlFrameSerialNumber = iSelectedIndex.ToString();
                        // serial number updated
                        lstSendImmediateVectors[iSelectedIndex - 1].SIPacket.CntrlFrameSerialNumber = (iSelectedIndex + 1).ToString();
                        //swapping of index and split instructions
                        lstSendImmediateVectors[iSelectedIndex] = lstSendImmediateVectors[iSelectedIndex - 1];
                        lstSendImmediateVectors[iSelectedIndex - 1] = temp;
                        //selected index  updation
                        SelectedSIVector = lstSendImmediateVectors[iSelectedIndex - 1];
                    }
                }
            }
        }
        /// <summary>
        /// Mirror of MoveUp: swaps the selected vector with the one below it, silently refusing
        /// when the result would put two jumps together; the last entry and a selection not in the
        /// list are not moved.
        /// </summary>
        private void MoveDown()
        {
            bool isMove = true;
            if (lstSendImmediateVectors != null && lstSendImmediateVectors.Count > 1)
            {
                int iSelectedIndex = lstSendImmediateVectors.IndexOf(SelectedSIVector);


                if (iSelectedIndex >= 0 && iSelectedIndex != lstSendImmediateVectors.Count - 1)
                {
                    if (lstSendImmediateVectors[iSelectedIndex].SIPacket.FrameID ==
                                                eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                    {
                        // A jump moving down lands beside the entry two below it, so a jump there
                        // blocks the move.
                        if (iSelectedIndex + 2 < lstSendImmediateVectors.Count)
                        {
                            if (lstSendImmediateVectors[iSelectedIndex + 2].SIPacket.FrameID ==
                                            eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                            {
                                isMove = false;
                            }
                        }

                    }
                    else
                        if (iSelectedIndex - 1 >= 0 && iSelectedIndex + 1 < lstSendImmediateVectors.Count)
                        {
                            // Same rule as in MoveUp for a non-jump between two jumps; the first
                            // entry skips this check, having nothing above it.
                            if (lstSendImmediateVectors[iSelectedIndex - 1].SIPacket.FrameID ==
                                eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                            {
                                if (lstSendImmediateVectors[iSelectedIndex + 1].SIPacket.FrameID ==
                                        eMiscSendImmediateConfiguration.JumpInstruction.ToString())
                                {
                                    isMove = false;
                                }
                            }
                        }
                    // With the selection at index 1, it gets serial "3" and the vector below gets
                    // "2", matching their positions after the swap.
                    if (isMove)
                    {   // object for storage purpose 
                        PhoenixSendImmediateVector temp = lstSendImmediateVectors[iSelectedIndex];
                        //serial number assigned
                        lstSendImmediateVectors[iSelectedIndex].SIPacket.CntrlFrameSerialNumber = (iSelectedIndex + 2).ToString();
                        //serial number assigned
                        lstSendImmediateVectors[iSelectedIndex + 1].SIPacket.CntrlFrameSerialNumber = (iSelectedIndex + 1).ToString();
                        //swapping of split instruction values
                        lstSendImmediateVectors[iSelectedIndex] = lstSendImmediateVectors[iSelectedIndex + 1];
                        lstSendImmediateVectors[iSelectedIndex + 1] = temp;
                        //selected index updation
                        SelectedSIVector = lstSendImmediateVectors[iSelectedIndex + 1];
                    }
                }
            }
        }
        /// <summary>
        /// True only when a vector is selected and the list is not empty.
        /// </summary>
        private bool CanDeleteControlSIFrameFrmTreeNodeList()
        {
            if (SelectedSIVector != null && lstSendImmediateVectors.Count != 0)
            {
                return true;
            }

            return false;

        }
        #endregion
    }
}
