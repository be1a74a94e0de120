/*
 * Keeps the GPIO setup for two banks (four pins on bank A, two on bank B, each bank with a supply
 * voltage choice) and a list of up to 256 timed data vectors, and exposes them as bindable
 * properties and relay commands for the view that GetRepresentationGui builds. The add, edit and
 * delete commands change the observable list first and then push the change to the hardware
 * through the PhoenixCommunicationMgr singleton, using the module's active link handle. Add and
 * Edit each take two presses: the first opens the view for input, and the second commits it.
 * Serialize and ReInitializeModel write and read the same XML layout, and reloading also
 * reprograms the banks and the data memory.
 */
using System;
using System.Xml.Linq;
using System.Reflection;
using System.Windows;
using Agilent.M9252A.ExerciserAnalyserSetup.FrameConfiguration.GPIOConfiguration;
using Agilent.M9252A.CommunicationMgr;
using PhoenixCommonModule;
using PhoenixExerciserAnalyserSetup.Base;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using PhoenixCommonModule.RelayCommand;

namespace PhoenixExerciserAnalyserSetup.GPIOConfiguration.DataPinConfiguration
{
    /// <summary>
    /// Overrides the PhoenixExerciserModelBase hooks for the GUI, traffic start and stop,
    /// serialization and reload from hardware, all for the single exerciser module given to the
    /// constructor.
    /// </summary>
    public class PhoenixGpioPinConfigurationSetupModel : PhoenixExerciserModelBase
    {

        #region private members
        /// <summary>
        /// Every hardware call here except ReloadChildModelsFrmHWSettings is addressed through this
        /// module's ActiveModuleLink.LinkHandle.
        /// </summary>
        private PhoenixExerciserModule m_objExerciserModel = null;
        /// <summary>
        /// Stays null until GetRepresentationGui runs. SetAValues, SetBValues, EditGPIOData and
        /// AddNewGPIOData read and write its pin and timer controls, so the view must exist before
        /// those commands execute.
        /// </summary>
        private PhoenixGpioPinConfigurationSetupUI m_objGpioPinConfig = null;
        /// <summary>
        /// Both banks start at Vcc_1. ReloadChildModelsFrmHWSettings also falls back to Vcc_1 when
        /// the hardware reports a value outside the enum.
        /// </summary>
        private eVccValues m_eBankAVccValue = eVccValues.Vcc_1;
        private eVccValues m_eBankBVccValue = eVccValues.Vcc_1;

        /// <summary>
        /// Rows are kept so that each SerialNo equals the row's 1-based position. AddNewGPIOData
        /// appends Count+1, ClearGPIODataMem renumbers after a removal, and EditGPIOData uses
        /// SerialNo-1 as the list index and the hardware index.
        /// </summary>
        private ObservableCollection<PhoenixGPIODataVector> m_lstGPIOData = new ObservableCollection<PhoenixGPIODataVector>();
        /// <summary>
        /// Assigned directly by AddNewGPIOData and EditGPIOData without a change notification.
        /// Delete and edit act only on this row and do nothing while it is null.
        /// </summary>
        private PhoenixGPIODataVector m_objSelectedVector = null;

        /// <summary>
        /// The two "selected" flags fan out to their bank's per-pin flags. The per-pin flags are
        /// what ProgramGPIOData turns into pin maps.
        /// </summary>
        private bool m_IsBankAPinSelected = false;
        private bool m_IsBankBPinSelected = false;
        private bool m_IsBankBPin0Checked = false;
        private bool m_IsBankBPin1Checked = false;
        private bool m_IsBankAPin0Checked = false;
        private bool m_IsBankAPin1Checked = false;
        private bool m_IsBankAPin2Checked = false;
        private bool m_IsBankAPin3Checked = false;
        /// <summary>
        /// Each flag records whether the last press of that bank's toggle command wrote 1. Starting
        /// from false, the first press writes 1 and the next writes 0.
        /// </summary>
        private bool m_IsAll1sClickedA = false;
        private bool m_IsAll1sClickedB = false;
        /// <summary>
        /// IsAddNewClicked and IsEditClicked are true between the first and second press of Add and
        /// Edit. IsBankValueEdit copies whichever of the two was set last.
        /// </summary>
        private bool m_IsAddNewClicked = false;
        private bool m_IsBankValueEdit = false;
        private bool m_IsEditClicked = false;

        /// <summary>
        /// Each command is created on first access and cached, so every binding gets the same
        /// instance.
        /// </summary>
        private ICommand m_cmdSetGPIOData;
        private ICommand m_cmdAddGPIOData;
        private ICommand m_cmdClearGPIOData;
        private ICommand m_cmdClearAllGPIOData;
        private ICommand m_cmdASetValues;
        private ICommand m_cmdBSetValues;
        #endregion

        #region constructor
        /// <summary>
        /// Only stores the module. The vector list starts empty, and no view exists until
        /// GetRepresentationGui is called.
        /// </summary>
        public PhoenixGpioPinConfigurationSetupModel(PhoenixExerciserModule p_objExerciserModel)
        {
            this.m_objExerciserModel = p_objExerciserModel;
        }

        /// <summary>
        /// Builds a new view on every call and replaces the stored one, so the command handlers
        /// always act on the view returned most recently.
        /// </summary>
        public override object GetRepresentationGui()
        {
            this.m_objGpioPinConfig = new PhoenixGpioPinConfigurationSetupUI();
            this.m_objGpioPinConfig.UpdateDisplay(this);
            return this.m_objGpioPinConfig;
        }

        #endregion

        #region public members

        /// <summary>
        /// Stored and sent as the integer value (0 or 2), not the name. Enum.Parse reads back
        /// either form, and numeric text that matches no member parses without error to an
        /// undefined value.
        /// </summary>
        public enum eVccValues
        {
            [EnumDescriptionAttribute("1.2V")]
            Vcc_1 = 0x00,
            [EnumDescriptionAttribute("1.8V")]
            Vcc_2 = 0x02,
        }

        public eVccValues BankAVccValue
        {
            get
            {
                return this.m_eBankAVccValue;
            }
            set
            {
                this.m_eBankAVccValue = value;
                OnPropertyChanged("BankAVccValue");
            }
        }

        public eVccValues BankBVccValue
        {
            get
            {
                return this.m_eBankBVccValue;
            }
            set
            {
                this.m_eBankBVccValue = value;
                OnPropertyChanged("BankBVccValue");
            }
        }

        /// <summary>
        /// Raises no PropertyChanged, unlike most properties here.
        /// </summary>
        public PhoenixGPIODataVector SelectedGPIOData
        {
            get { return m_objSelectedVector; }
            set { m_objSelectedVector = value; }
        }

        /// <summary>
        /// Writing this pushes the same value into all four bank A pin flags through their setters,
        /// so each pin raises its own notification. False unchecks all four, and the selected flag
        /// itself raises none.
        /// </summary>
        public bool IsBankAPinSelected
        {
            get { return m_IsBankAPinSelected; }
            set
            {
                m_IsBankAPinSelected = value;
                IsBankAPin0Checked = IsBankAPin1Checked = IsBankAPin2Checked = IsBankAPin3Checked = IsBankAPinSelected;
            }
        }

        /// <summary>
        /// Pushes the value into both bank B pin flags, in the same way as IsBankAPinSelected does
        /// for bank A.
        /// </summary>
        public bool IsBankBPinSelected
        {
            get { return m_IsBankBPinSelected; }
            set
            {
                m_IsBankBPinSelected = value;
                IsBankBPin0Checked = IsBankBPin1Checked = IsBankBPinSelected;
            }
        }

        /// <summary>
        /// Each pin flag feeds one bit of the bank's pin map in ProgramGPIOData and is saved as its
        /// own element by Serialize.
        /// </summary>
        public bool IsBankBPin0Checked
        {
            get { return m_IsBankBPin0Checked; }
            set
            {
                m_IsBankBPin0Checked = value;
                OnPropertyChanged("IsBankBPin0Checked");
            }
        }

        public bool IsBankBPin1Checked
        {
            get { return m_IsBankBPin1Checked; }
            set
            {
                m_IsBankBPin1Checked = value;
                OnPropertyChanged("IsBankBPin1Checked");
            }
        }

        public bool IsBankAPin0Checked
        {
            get { return m_IsBankAPin0Checked; }
            set
            {
                m_IsBankAPin0Checked = value;
                OnPropertyChanged("IsBankAPin0Checked");

            }
        }

        public bool IsBankAPin1Checked
        {
            get { return m_IsBankAPin1Checked; }
            set
            {
                m_IsBankAPin1Checked = value;
                OnPropertyChanged("IsBankAPin1Checked");
            }
        }

        public bool IsBankAPin2Checked
        {
            get { return m_IsBankAPin2Checked; }
            set
            {
                m_IsBankAPin2Checked = value;
                OnPropertyChanged("IsBankAPin2Checked");
            }
        }

        public bool IsBankAPin3Checked
        {
            get { return m_IsBankAPin3Checked; }
            set
            {
                m_IsBankAPin3Checked = value;
                OnPropertyChanged("IsBankAPin3Checked");
            }
        }

        /// <summary>
        /// Raises no notification. Only SetAValues reads and flips it.
        /// </summary>
        public bool IsAll1sClickedA
        {
            get { return m_IsAll1sClickedA; }
            set { m_IsAll1sClickedA = value; }
        }

        public bool IsAll1sClickedB
        {
            get { return m_IsAll1sClickedB; }
            set { m_IsAll1sClickedB = value; }
        }

        /// <summary>
        /// Also sets IsBankValueEdit to the same value, so entering or leaving add mode switches
        /// bank value editing on or off. IsBankValueEdit's notification fires before this
        /// property's.
        /// </summary>
        public bool IsAddNewClicked
        {
            get { return m_IsAddNewClicked; }
            set
            {
                m_IsAddNewClicked = value;
                IsBankValueEdit = IsAddNewClicked;
                OnPropertyChanged("IsAddNewClicked");
            }
        }

        public bool IsBankValueEdit
        {
            get { return m_IsBankValueEdit; }
            set
            {
                m_IsBankValueEdit = value;
                OnPropertyChanged("IsBankValueEdit");
            }
        }

        /// <summary>
        /// Raises no notification of its own. Only the IsBankValueEdit copy is announced.
        /// </summary>
        public bool IsEditClicked
        {
            get { return m_IsEditClicked; }
            set
            {
                m_IsEditClicked = value;
                IsBankValueEdit = value;
            }
        }


        /// <summary>
        /// Get-only, so bindings keep this one collection and follow Clear, Add, RemoveAt and
        /// Insert through its collection-changed events.
        /// </summary>
        public ObservableCollection<PhoenixGPIODataVector> lstGPIODataVectors
        {
            get { return m_lstGPIOData; }
        }

        /// <summary>
        /// Edit is available when the list has rows and no add is pending. The same command both
        /// starts and commits an edit.
        /// </summary>
        public ICommand SetGPIOData
        {
            get
            {
                if (m_cmdSetGPIOData == null)
                {
                    m_cmdSetGPIOData = new RelayCommand(param =>
                        this.EditGPIOData(),
                        param =>
                        this.CanEditGPIOData());
                }
                return m_cmdSetGPIOData;
            }
        }

        /// <summary>
        /// Add is available whenever no edit is pending, which lets the second press commit an add
        /// that is in progress.
        /// </summary>
        public ICommand AddGPIOData
        {
            get
            {
                if (m_cmdAddGPIOData == null)
                {
                    m_cmdAddGPIOData = new RelayCommand(param =>
                        this.AddNewGPIOData(),
                        param =>
                        this.CanAddNewGPIOData());
                }
                return m_cmdAddGPIOData;
            }
        }

        /// <summary>
        /// Single delete and clear-all share one guard: the list must be non-empty and neither add
        /// nor edit may be pending.
        /// </summary>
        public ICommand ClearGPIOData
        {
            get
            {
                if (m_cmdClearGPIOData == null)
                {
                    m_cmdClearGPIOData = new RelayCommand(param =>
                        this.ClearGPIODataMem(),
                        param =>
                        this.CanClearGPIODataMem());
                }
                return m_cmdClearGPIOData;
            }
        }

        public ICommand ClearAllGPIOData
        {
            get
            {
                if (m_cmdClearAllGPIOData == null)
                {
                    m_cmdClearAllGPIOData = new RelayCommand(param =>
                        this.ClearAllGPIODataMem(),
                        param =>
                        this.CanClearAllGPIODataMem());
                }
                return m_cmdClearAllGPIOData;
            }
        }

        /// <summary>
        /// Both bank toggles are always enabled, because CanSetValues returns true.
        /// </summary>
        public ICommand CmdASetValues
        {
            get
            {
                if (m_cmdASetValues == null)
                {
                    m_cmdASetValues = new RelayCommand(param =>
                        this.SetAValues(),
                        param =>
                        this.CanSetValues());
                }
                return m_cmdASetValues;
            }
        }

        public ICommand CmdBSetValues
        {
            get
            {
                if (m_cmdBSetValues == null)
                {
                    m_cmdBSetValues = new RelayCommand(param =>
                        this.SetBValues(),
                        param =>
                        this.CanSetValues());
                }
                return m_cmdBSetValues;
            }
        }

        /// <summary>
        /// Copies the rows, removes the first one whose SerialNo matches the selected row,
        /// renumbers the rest 1..n, refills the observable list and rewrites the hardware. For
        /// example, rows 1,2,3,4 with row 2 selected become the old 1,3,4 renumbered as 1,2,3. If
        /// nothing is selected or no row matches, neither the list nor the hardware changes.
        /// </summary>
        private void ClearGPIODataMem()
        {
            // The removal and renumbering happen on this copy, so the observable list is rebuilt
            // once from the final order.
            List<PhoenixGPIODataVector> objLstLocal = new List<PhoenixGPIODataVector>();
            bool found = false;
            for (int i = 0; i < lstGPIODataVectors.Count(); i++)
                objLstLocal.Add(lstGPIODataVectors[i]);

            if (SelectedGPIOData != null)
            {
                for (int i = 0; i < objLstLocal.Count(); i++)
                {
                    // Rows are matched by SerialNo rather than by reference, which relies on
                    // serials being unique.
                    if (SelectedGPIOData.SerialNo == objLstLocal[i].SerialNo)
                    {
                        if (i == 0)
                        {
                            objLstLocal.Remove(objLstLocal[i]);
                            found = true;
                            break;
                        }
                        else
                        {
                            int endSerial = objLstLocal.Count() - 1;
                            if (i == endSerial)
                            {
                                objLstLocal.Remove(objLstLocal[i]);
                                found = true;
                                break;
                            }
                            else
                            {
                                objLstLocal.Remove(objLstLocal[i]);
                                found = true;
                                break;
                            }
                        }
                    }
                }

                // Renumbering from 1 restores the rule that SerialNo-1 is the row's index, which
                // EditGPIOData depends on.
                if (found)
                {
                    int serial = 0;
                    for( int i = 0; i < objLstLocal.Count(); i++)
                    {
                        serial++;
                        objLstLocal[i].SerialNo = serial;
                    }

                    // Clearing and re-adding raises one reset event and then one add event per
                    // remaining row.
                    lstGPIODataVectors.Clear();

                    for (int i = 0; i < objLstLocal.Count(); i++)
                        lstGPIODataVectors.Add(objLstLocal[i]);

                    // The hardware keeps vectors by index: it is rewritten with the rows that remain.
                    WriteGPIODataVectors();
                }
            }
        }

        /// <summary>
        /// Rewrites the hardware's GPIO data memory with the vectors of the list, in order
        /// </summary>
        private void WriteGPIODataVectors()
        {
            // A failure on the clear or on any AddGPIOData call shows the message and stops the
            // loop, so the rows after that point are not written to the hardware.
            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.ClearGPIOData(m_objExerciserModel.ActiveModuleLink.LinkHandle);
                foreach (PhoenixGPIODataVector objVector in lstGPIODataVectors)
                {
                    phoenixCommunicationMgr.AddGPIOData(m_objExerciserModel.ActiveModuleLink.LinkHandle, objVector.Timer, objVector.BankAData, objVector.BankBData);
                }
            }
            catch (Exception e)
            {
                PhoenixCommonSupport.ShowError(e.Message);
            }
        }

        /// <summary>
        /// The list is emptied before the hardware call, so it stays empty even when the hardware
        /// clear fails and the error is shown.
        /// </summary>
        private void ClearAllGPIODataMem()
        {
            lstGPIODataVectors.Clear();
            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.ClearGPIOData(m_objExerciserModel.ActiveModuleLink.LinkHandle);
            }
            catch (Exception e)
            {
                PhoenixCommonSupport.ShowError(e.Message);
            }
        }

        /// <summary>
        /// Alternates between writing 1 and 0 to the bank A pin control's Value, and then refreshes
        /// all of that control's displayed pins.
        /// </summary>
        private void SetAValues()
        {
            if (!IsAll1sClickedA)
            {
                m_objGpioPinConfig.pintSetA.Value = 0x01;
                IsAll1sClickedA = true;
            }
            else
            {
                m_objGpioPinConfig.pintSetA.Value = 0x00;
                IsAll1sClickedA = false;
            }
            m_objGpioPinConfig.pintSetA.UpdateDisplayPins();
        }

        /// <summary>
        /// Works like SetAValues but uses the bank B pin control and IsAll1sClickedB.
        /// </summary>
        private void SetBValues()
        {
            if (!IsAll1sClickedB)
            {
                m_objGpioPinConfig.pintSetB.Value = 0x01;
                IsAll1sClickedB = true;
            }
            else
            {
                m_objGpioPinConfig.pintSetB.Value = 0x00;
                IsAll1sClickedB = false;
            }
            m_objGpioPinConfig.pintSetB.UpdateDisplayPins();
        }


        /// <summary>
        /// Edit is blocked while an add is pending and when there are no rows to pick from.
        /// </summary>
        private bool CanEditGPIOData()
        {
            if ((lstGPIODataVectors.Count() != 0) &&
                (!IsAddNewClicked))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only a pending edit blocks Add.
        /// </summary>
        private bool CanAddNewGPIOData()
        {
            if (!IsEditClicked)
            {
                return true;
            }
            return false;
        }

        private bool CanClearGPIODataMem()
        {
            if ((lstGPIODataVectors.Count() != 0) &&
                (!IsAddNewClicked) &&
                (!IsEditClicked))
            {
                return true;
            }
            return false;
        }

        private bool CanClearAllGPIODataMem()
        {
            if ((lstGPIODataVectors.Count() != 0) &&
                (!IsAddNewClicked) &&
                (!IsEditClicked))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Always enabled, so the bank toggles work in every mode.
        /// </summary>
        private bool CanSetValues()
        {
            return true;
        }

        /// <summary>
        /// On the first press it loads the selected row's timer and pin characters into the view
        /// and enters edit mode. On the second press it builds a new vector from the view, swaps it
        /// in at position SerialNo-1 and writes that one index to the hardware. With no row
        /// selected, neither press does anything, and the current edit state stays as it was.
        /// </summary>
        private void EditGPIOData()
        {
            if (SelectedGPIOData != null)
            {
                if (!IsEditClicked)
                {
                    IsEditClicked = true;
                    char[] BankData = new char[10];
                    char[] BankDataB = new char[10];
                    char defaultChar = '0';

                    // Convert.ToInt32 throws on timer text that is not a number, and nothing here
                    // catches it.
                    m_objGpioPinConfig.Timer.Value = Convert.ToInt32(SelectedGPIOData.Timer);

                    // Only the first four characters of bank A and the first two of bank B are
                    // read. A '0' sets the pin to 0 and any other character sets it to 1. A
                    // shorter string makes GetValue throw IndexOutOfRangeException.
                    BankData = SelectedGPIOData.BankAData.ToCharArray();
                    BankDataB = SelectedGPIOData.BankBData.ToCharArray();

                    for (int counter = 0; counter < 4; counter++)
                    {
                        // Each pin is set by writing Value and then refreshing only pin counter
                        // with UpdateDisplayPin.
                        if (BankData.GetValue(counter).Equals(defaultChar))
                        {
                            m_objGpioPinConfig.pintSetA.Value = 0x00;
                            m_objGpioPinConfig.pintSetA.UpdateDisplayPin(counter);
                        }
                        else
                        {
                            m_objGpioPinConfig.pintSetA.Value = 0x01;
                            m_objGpioPinConfig.pintSetA.UpdateDisplayPin(counter);
                        }
                    }

                    // Bank B has two pins, so only indexes 0 and 1 are loaded.
                    for (int counter = 0; counter < 2; counter++)
                    {
                        if (BankDataB.GetValue(counter).Equals(defaultChar))
                        {
                            m_objGpioPinConfig.pintSetB.Value = 0x00;
                            m_objGpioPinConfig.pintSetB.UpdateDisplayPin(counter);
                        }
                        else
                        {
                            m_objGpioPinConfig.pintSetB.Value = 0x01;
                            m_objGpioPinConfig.pintSetB.UpdateDisplayPin(counter);
                        }
                    }
                }
                else
                {
                    // For example, SerialNo 3 maps to list index 2 and hardware index 2.
                    int indx = SelectedGPIOData.SerialNo - 1;
                    PhoenixGPIODataVector objVector = new PhoenixGPIODataVector(SelectedGPIOData.SerialNo)
                    {
                        BankAData = m_objGpioPinConfig.pintSetA.GetDisplayPinData(),
                        Timer = m_objGpioPinConfig.Timer.Value.ToString(),
                        BankBData = m_objGpioPinConfig.pintSetB.GetDisplayPinData()
                    };
                    // The selection is dropped before the row it points to is removed.
                    SelectedGPIOData = null;
                    // RemoveAt followed by Insert at the same index keeps the row order and the
                    // serial number.
                    lstGPIODataVectors.RemoveAt(indx);
                    lstGPIODataVectors.Insert(indx, objVector);
                    // Edit mode ends here, before the hardware call. If SetGPIOData then fails,
                    // the list already holds the new values and only the error is shown.
                    IsEditClicked = false;
                    try
                    {
                        PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                        // Writes just this one vector, at its 0-based index, instead of rewriting
                        // the whole memory.
                        phoenixCommunicationMgr.SetGPIOData(m_objExerciserModel.ActiveModuleLink.LinkHandle, indx, objVector.Timer, objVector.BankAData, objVector.BankBData);
                    }
                    catch (Exception e)
                    {
                        PhoenixCommonSupport.ShowError(e.Message);
                    }
                }
            }
        }

        /// <summary>
        /// On the first press it zeroes both banks' displayed pins and enters add mode. On the
        /// second press it appends a vector built from the view, sends it to the hardware, selects
        /// it and leaves add mode.
        /// </summary>
        private void AddNewGPIOData()
        {
            if (IsAddNewClicked)
            {
                // The list holds at most 256 rows. At 256, the second press shows the error and
                // leaves add mode without adding anything.
                if (lstGPIODataVectors.Count() < 256)
                {
                    // The next serial is Count+1. For example, with 5 rows the new vector gets
                    // SerialNo 6 at index 5.
                    PhoenixGPIODataVector objVector = new PhoenixGPIODataVector(lstGPIODataVectors.Count() + 1);
                    objVector.Timer = m_objGpioPinConfig.Timer.Value.ToString();
                    objVector.BankAData = m_objGpioPinConfig.pintSetA.GetDisplayPinData();
                    objVector.BankBData = m_objGpioPinConfig.pintSetB.GetDisplayPinData();
                    lstGPIODataVectors.Add(objVector);

                    try
                    {
                        PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                        // AddGPIOData takes no index, so the hardware order follows call order.
                        // The row is already in the list, so a failed call leaves it in the list
                        // only.
                        phoenixCommunicationMgr.AddGPIOData(m_objExerciserModel.ActiveModuleLink.LinkHandle, objVector.Timer, objVector.BankAData, objVector.BankBData);
                    }
                    catch (Exception e)
                    {
                        PhoenixCommonSupport.ShowError(e.Message);
                    }
                    // The new row is the last one, so the selection moves to it.
                    SelectedGPIOData = lstGPIODataVectors[lstGPIODataVectors.Count() - 1];
                }
                else
                {
                    PhoenixCommonSupport.ShowError("Memory (256 Values) is full and no further values can be added.");
                }
                // Add mode ends in both branches, whether or not the row was added.
                IsAddNewClicked = false;
            }
            else
            {
                m_objGpioPinConfig.pintSetA.Value = 0x00;
                m_objGpioPinConfig.pintSetA.UpdateDisplayPins();
                m_objGpioPinConfig.pintSetB.Value = 0x00;
                m_objGpioPinConfig.pintSetB.UpdateDisplayPins();
                IsAddNewClicked = true;
            }
        }

        #endregion

        #region public overrides
        /// <summary>
        /// Writes one GPIOData child per row, in list order, with its four fields as attributes.
        /// ReInitializeModel reads the children and ignores the GPIODataCount attribute.
        /// </summary>
        private XElement GetGPIODataList()
        {
            XElement xdataList = new XElement("ListOfGPIOData",
                                       new XAttribute("Class", this.GetType().Name),
                                       new XAttribute("GPIODataCount", lstGPIODataVectors.Count.ToString()));

            foreach (PhoenixGPIODataVector objData in lstGPIODataVectors)
            {
                XElement tempData = new XElement("GPIOData",
                                          new XAttribute("SerialNo", objData.SerialNo),
                                          new XAttribute("BankAData", objData.BankAData),
                                          new XAttribute("BankBData", objData.BankBData),
                                          new XAttribute("Timer", objData.Timer));

                xdataList.Add(tempData);
            }

            return xdataList;
        }

        /// <summary>
        /// Unlike the other hardware calls here, a failure is rethrown to the caller instead of
        /// being shown.
        /// </summary>
        public override void StartTraffic()
        {
            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.GPIOControl(m_objExerciserModel.ActiveModuleLink.LinkHandle, "KT_DIGRF_GPIO_START");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Sends the GPIO stop control, and failures propagate the same way as in StartTraffic.
        /// </summary>
        public override void StopTraffic()
        {
            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.GPIOControl(m_objExerciserModel.ActiveModuleLink.LinkHandle, "KT_DIGRF_GPIO_STOP");
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// The Vcc values are written as integers, the bank selected flags as attributes and the
        /// pin flags as child elements holding "True" or "False". When p_bSerializeChildren is
        /// false, the null content is skipped by XElement.
        /// </summary>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            return new XElement("GpioPinConfigModel",
                                       new XAttribute("Class", this.GetType().Name),
                                       new XAttribute("IsGPOIStart", this.IsGPOIStart.ToString()),
                                       new XElement("BankAPins",
                                           new XAttribute("BankAVccValue", (int)this.BankAVccValue),
                                           new XAttribute("BankAPinSelected", this.IsBankAPinSelected.ToString()),
                                            new XElement("BankAPin0Checked", this.IsBankAPin0Checked.ToString()),
                                            new XElement("BankAPin1Checked", this.IsBankAPin1Checked.ToString()),
                                            new XElement("BankAPin2Checked", this.IsBankAPin2Checked.ToString()),
                                            new XElement("BankAPin3Checked", this.IsBankAPin3Checked.ToString())),
                                        new XElement("BankBPins",
                                            new XAttribute("BankBVccValue", (int)this.BankBVccValue),
                                            new XAttribute("BankBPinSelected", this.IsBankBPinSelected.ToString()),
                                            new XElement("BankBPin0Checked", this.IsBankBPin0Checked.ToString()),
                                            new XElement("BankBPin1Checked", this.IsBankBPin1Checked.ToString())),
                                            GetGPIODataList(),
                                       (p_bSerializeChildren ? SerializeChildren() : null));
        }

        /// <summary>
        /// Expects p_xe to hold a GpioPinConfigModel element in the layout that Serialize writes.
        /// Each bank's selected flag is restored before its pin flags, because setting it
        /// overwrites every pin, so the saved per-pin values are applied last and win.
        /// </summary>
        public override void ReInitializeModel(XElement p_xe)
        {
            XElement xmlExerciserSettings = p_xe.Element("GpioPinConfigModel");
            if (xmlExerciserSettings != null)
            {
                try
                {
                    // A missing element or attribute, or text that cannot be converted, throws
                    // inside this try and shows a message box. Properties set before the failure
                    // keep their new values.
                    this.IsGPOIStart = Convert.ToBoolean(xmlExerciserSettings.Attribute("IsGPOIStart").Value);
                    XElement moduleElement = xmlExerciserSettings.Element("BankAPins");
                    XElement moduleElement1 = xmlExerciserSettings.Element("BankBPins");
                    // Enum.Parse accepts the saved numbers "0" and "2" and also the member names.
                    this.BankAVccValue = (eVccValues)Enum.Parse(typeof(eVccValues), moduleElement.Attribute("BankAVccValue").Value);
                    this.IsBankAPinSelected = Convert.ToBoolean(moduleElement.Attribute("BankAPinSelected").Value);
                    this.IsBankAPin0Checked = Convert.ToBoolean(moduleElement.Element("BankAPin0Checked").Value);
                    this.IsBankAPin1Checked = Convert.ToBoolean(moduleElement.Element("BankAPin1Checked").Value);
                    this.IsBankAPin2Checked = Convert.ToBoolean(moduleElement.Element("BankAPin2Checked").Value);
                    this.IsBankAPin3Checked = Convert.ToBoolean(moduleElement.Element("BankAPin3Checked").Value);

                    this.BankBVccValue = (eVccValues)Enum.Parse(typeof(eVccValues), moduleElement1.Attribute("BankBVccValue").Value);
                    this.IsBankBPinSelected = Convert.ToBoolean(moduleElement1.Attribute("BankBPinSelected").Value);
                    this.IsBankBPin0Checked = Convert.ToBoolean(moduleElement1.Element("BankBPin0Checked").Value);
                    this.IsBankBPin1Checked = Convert.ToBoolean(moduleElement1.Element("BankBPin1Checked").Value);


                    // The list is cleared even when there are no saved rows, so an empty saved
                    // list empties the current one.
                    IEnumerable<XElement> gpioDataElements = (xmlExerciserSettings.Element("ListOfGPIOData").Elements());
                    lstGPIODataVectors.Clear();
                    if ((gpioDataElements != null) && (gpioDataElements.Count() > 0))
                    {
                        PhoenixGPIODataVector objLoadVector;
                        foreach (var element in gpioDataElements)
                        {
                            // An element without attributes still adds a vector, left as the
                            // parameterless constructor makes it.
                            objLoadVector = new PhoenixGPIODataVector();
                            if (element.HasAttributes)
                            {
                                // Serials are taken from the file as they are, so later edits rely
                                // on the saved serials running 1..n in order.
                                objLoadVector.SerialNo = Int32.Parse((element.Attribute("SerialNo")).Value);
                                objLoadVector.BankAData = element.Attribute("BankAData").Value;
                                objLoadVector.BankBData = element.Attribute("BankBData").Value;
                                objLoadVector.Timer = element.Attribute("Timer").Value;
                            }
                            lstGPIODataVectors.Add(objLoadVector);
                        }
                    }
                    // Programs the bank configuration first (which also starts GPIO) and then
                    // rewrites the data memory from the loaded list.
                    this.ProgramGPIOData();
                    WriteGPIODataVectors();
                }
                catch (Exception e)
                {
                    MessageBox.Show(e.Message);
                }
            }
            else
            {
                MessageBox.Show("Cant't Reload PhoenixGeneralSettings. Did not Find LinkSetupModel Element in XML file.");
            }
        }

        /// <summary>
        /// Sends four SetGPIOConfiguration calls in this order: bank A voltage, bank A output
        /// enable, bank B voltage, bank B output enable. It then sends the GPIO start control. Each
        /// of the first three calls has its own try, so a failure shows the message and the next
        /// call still runs.
        /// </summary>
        public void ProgramGPIOData()
        {
            Dictionary<string, string> bankAConfigParams = new Dictionary<string, string>();
            Dictionary<string, string> bankARunning = new Dictionary<string, string>();
            Dictionary<string, string> bankBConfigParams = new Dictionary<string, string>();
            Dictionary<string, string> bankBRunning = new Dictionary<string, string>();
            int cfgValue = 0;
            // Stays 0 and is sent as the value of both banks' output-enable property.
            int EnableGPIOOutput = 0;

            // The chain below works out the sum of 1 for pin 0, 2 for pin 1, 4 for pin 2 and 8 for
            // pin 3. For example, with pins 0 and 2 checked the value goes 1, stays 1, becomes 5
            // and stays 5. All four checked gives 15, and none gives 0.
            if (this.IsBankAPin0Checked)
                cfgValue = 1;

            if (this.IsBankAPin1Checked)
            {
                if (cfgValue == 1)
                    cfgValue = 3;
                else
                    cfgValue = 2;
            }

            if (this.IsBankAPin2Checked)
            {
                if (cfgValue == 1)
                    cfgValue = 5;
                else if (cfgValue == 2)
                    cfgValue = 6;
                else if (cfgValue == 3)
                    cfgValue = 7;
                else
                    cfgValue = 4;
            }

            if (this.IsBankAPin3Checked)
            {
                if (cfgValue == 1)
                    cfgValue = 9;
                else if (cfgValue == 2)
                    cfgValue = 10;
                else if (cfgValue == 3)
                    cfgValue = 11;
                else if (cfgValue == 4)
                    cfgValue = 12;
                else if (cfgValue == 5)
                    cfgValue = 13;
                else if (cfgValue == 6)
                    cfgValue = 14;
                else if (cfgValue == 7)
                    cfgValue = 15;
                else
                    cfgValue = 8;
            }

            // This is the enum's integer value, 0 for Vcc_1 and 2 for Vcc_2, sent as decimal text.
            int Vol = (int)this.BankAVccValue;

            bankAConfigParams.Add("bankNum", "KT_DIGRF_GPIO_BANK_A");
            bankAConfigParams.Add("bankPinMap", cfgValue.ToString());
            bankAConfigParams.Add("prop", "KT_DIGRF_PROP_GPIO_VCC");
            bankAConfigParams.Add("value", Vol.ToString());

            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.SetGPIOConfiguration(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, bankAConfigParams);
            }
            catch (Exception e)
            {
                PhoenixCommonSupport.ShowError(e.Message);
            }


            bankARunning.Add("bankNum", "KT_DIGRF_GPIO_BANK_A");
            bankARunning.Add("bankPinMap", cfgValue.ToString());
            bankARunning.Add("prop", "KT_DIGRF_PROP_GPIO_ENABLE_OUTPUT");
            bankARunning.Add("value", EnableGPIOOutput.ToString());

            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.SetGPIOConfiguration(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, bankARunning);
            }
            catch (Exception e)
            {
                PhoenixCommonSupport.ShowError(e.Message);
            }

            // Resetting to 0 makes bank B's map depend only on its two pins, so it ranges from 0
            // to 3. For example, pin 1 alone gives 2.
            cfgValue = 0;
            if (this.IsBankBPin0Checked)
                cfgValue = 1;

            if (this.IsBankBPin1Checked)
            {
                if (cfgValue == 1)
                    cfgValue = 3;
                else
                    cfgValue = 2;
            }

            Vol = (int)this.BankBVccValue;

            bankBConfigParams.Add("bankNum", "KT_DIGRF_GPIO_BANK_B");
            bankBConfigParams.Add("bankPinMap", cfgValue.ToString());
            bankBConfigParams.Add("prop", "KT_DIGRF_PROP_GPIO_VCC");
            bankBConfigParams.Add("value", Vol.ToString());

            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.SetGPIOConfiguration(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, bankBConfigParams);
            }
            catch (Exception e)
            {
                PhoenixCommonSupport.ShowError(e.Message);
            }

            bankBRunning.Add("bankNum", "KT_DIGRF_GPIO_BANK_B");
            bankBRunning.Add("bankPinMap", cfgValue.ToString());
            bankBRunning.Add("prop", "KT_DIGRF_PROP_GPIO_ENABLE_OUTPUT");
            bankBRunning.Add("value", EnableGPIOOutput.ToString());

            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                phoenixCommunicationMgr.SetGPIOConfiguration(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, bankBRunning);
                // The start control shares a try with bank B's enable call, so it is skipped if
                // that call throws.
                phoenixCommunicationMgr.GPIOControl(this.m_objExerciserModel.ActiveModuleLink.LinkHandle, "KT_DIGRF_GPIO_START");
            }
            catch (Exception e)
            {
                PhoenixCommonSupport.ShowError(e.Message);
            }
        }

        /// <summary>
        /// Fetches the GPIO configuration XML through the given handle and updates only the two
        /// bank voltages. The pin flags and the vector list are left untouched. If the fetch
        /// throws, the message is shown and nothing changes.
        /// </summary>
        public override void ReloadChildModelsFrmHWSettings(int p_nLinkHandle)
        {
            XElement gpioXml = null;
            try
            {
                PhoenixCommunicationMgr phoenixCommunicationMgr = PhoenixCommunicationMgr.GetInstance();
                gpioXml = phoenixCommunicationMgr.GetGPIOConfiguration(p_nLinkHandle);
            }
            catch (Exception e)
            {
                PhoenixCommonSupport.ShowError(e.Message);
                return;
            }
            //Bank A
            eVccValues BankAValue = (eVccValues)Enum.Parse(typeof(eVccValues), gpioXml.Element("BankAVccValue").Value);
            // Numeric text that matches no member, such as "1", parses to an undefined value, and
            // this check then falls back to Vcc_1. Text that is neither a name nor a number makes
            // Enum.Parse throw, and that exception is not caught here.
            if (Enum.IsDefined(typeof(eVccValues), BankAValue))
            {
                this.BankAVccValue = BankAValue;
            }
            else
            {
                this.BankAVccValue = eVccValues.Vcc_1;
            }

            // Bank B follows the same parse-and-fallback rule as bank A.
            eVccValues BankBValue = (eVccValues)Enum.Parse(typeof(eVccValues), gpioXml.Element("BankBVccValue").Value);
            if (Enum.IsDefined(typeof(eVccValues), BankBValue))
            {
                this.BankBVccValue = BankBValue;
            }
            else
            {
                this.BankBVccValue = eVccValues.Vcc_1;
            }
        }

        #endregion
    }
}
