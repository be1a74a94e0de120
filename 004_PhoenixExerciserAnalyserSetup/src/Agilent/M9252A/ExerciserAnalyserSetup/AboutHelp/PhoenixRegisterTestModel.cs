/*
 * Holds the state behind the register test window: two read address/value pairs and two write
 * address/value pairs, all hexadecimal strings bound two-way to its text boxes.
 * GetRepresentationGui stores the active exerciser module, makes this object the shared window's
 * DataContext and shows it. The Read and Write buttons share one RelayCommand, which switches on
 * the command parameter text and calls the communication manager with the module link handle for
 * each filled pair. Setters raise PropertyChanged, so values read from the module appear in the
 * read-only text boxes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Agilent.M9252A.CommunicationMgr;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using PhoenixCommonModule.RelayCommand;
using PhoenixCommonModule;
using PhoenixExerciserAnalyserSetup;
using PhoenixExerciserAnalyserSetup.Base;

namespace Agilent.M9252A.ExerciserAnalyserSetup.AboutHelp
{
    public class PhoenixRegisterTestModel : INotifyPropertyChanged
    {

        #region Members

        /// <summary>
        /// Set by GetRepresentationGui; register access goes through its
        /// ActiveModuleLink.LinkHandle, so a command run before that call throws a null reference,
        /// which the catch blocks report.
        /// </summary>
        private PhoenixExerciserModule m_objActiveExerciser;
        #region update register
        private ICommand m_cmdGetRegisterValue;
        private string m_strReadRegisterValue = string.Empty;
        private string m_strReadRegisterAddr = string.Empty;
        private string m_strWriteRegisterValue = string.Empty;
        private string m_strWriteRegisterAddr = string.Empty;

        private string m_strReadRegisterValue1 = string.Empty;
        private string m_strReadRegisterAddr1 = string.Empty;
        private string m_strWriteRegisterValue1 = string.Empty;
        private string m_strWriteRegisterAddr1 = string.Empty;
        #endregion

        #endregion

        #region Construction


        public PhoenixRegisterTestModel()
        {

        }

        public void GetRepresentationGui(PhoenixExerciserModule ActiveExerciser)
        {
            // The window is one shared instance, so calling this from another model instance
            // rebinds the window to that instance.
            PhoenixRegisterTestUI registerTestWindow = PhoenixRegisterTestUI.GetInstance();
            m_objActiveExerciser = ActiveExerciser;
            registerTestWindow.UpdateDisplay(this);
            registerTestWindow.Visibility = System.Windows.Visibility.Visible;

        }
        #region UpdateRegister
        public ICommand RegisterOperation
        {
            get
            {
                // Created on first access and cached, so both buttons share one command that
                // passes their CommandParameter to GetRegisterByAddr.
                if (m_cmdGetRegisterValue == null)
                {
                    m_cmdGetRegisterValue = new RelayCommand(new Action<object>(GetRegisterByAddr));
                }
                return m_cmdGetRegisterValue;
            }
        }

        public void GetRegisterByAddr(object obj)
        {
            UInt32 l_uData = 0;
            UInt32 l_uData1 = 0;

            // The XAML sends "Read" or "Write"; any other text matches no case and does nothing.
            string strCmdType = obj.ToString();
            switch (strCmdType)
            {
                case "Read":
                    try
                    {
                        int l_iAddrInt = 0;
                        if (ReadRegisterAddr != null && ReadRegisterAddr != string.Empty)
                        {
                            // Convert.ToInt32 with base 16 accepts either letter case and an
                            // optional 0x prefix, so "1A" and "0x1a" both give 26. Eight-digit
                            // values with the top bit set come back negative, e.g. "80000000"
                            // gives -2147483648, and fail the check below, so that read is skipped
                            // with no message. Text that is not hex throws FormatException.
                            l_iAddrInt = Convert.ToInt32(ReadRegisterAddr, 16);
                            if (l_iAddrInt >= 0)
                            {    /*For Reading particular register value from exe via communication layer*/
                                PhoenixCommunicationMgr.GetInstance().GetRegisterByAddr(m_objActiveExerciser.ActiveModuleLink.LinkHandle, l_iAddrInt, out l_uData);
                                // Formats as lowercase hex with no leading zeros, so a register
                                // value of 255 shows as "ff".
                                ReadRegisterValue = l_uData.ToString("x");
                            }
                        }
                        // The second pair runs after the first in the same try, so a failure on
                        // the first address skips this read and leaves ReadRegisterValue1
                        // unchanged.
                        if (ReadRegisterAddr1 != null && ReadRegisterAddr1 != string.Empty)
                        {
                            l_iAddrInt = Convert.ToInt32(ReadRegisterAddr1, 16);
                            if (l_iAddrInt >= 0)
                            {    /*For Reading particular register value from exe via communication layer*/
                                PhoenixCommunicationMgr.GetInstance().GetRegisterByAddr(m_objActiveExerciser.ActiveModuleLink.LinkHandle, l_iAddrInt, out l_uData1);
                                ReadRegisterValue1 = l_uData1.ToString("x");
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Shows the exception message, such as a FormatException for non-hex
                        // input, after a fixed label; values already read stay displayed.
                        PhoenixCommonModule.PhoenixCommonSupport.ShowError("Can't Get Register Value : " + ex.Message);
                    }
                    break;

                case "Write":
                    try
                    {
                        int l_iAddrInt = 0;
                        l_uData = 0;

                        // A pair is written only when both its address and value are filled; a
                        // pair with one empty field is skipped without a message.
                        if ((WriteRegisterAddr != string.Empty) && (WriteRegisterValue != string.Empty))
                        {
                            l_iAddrInt = Convert.ToInt32(WriteRegisterAddr, 16);
                            // Convert.ToUInt32 with base 16 covers the full 32-bit range, so
                            // "FFFFFFFF" gives 4294967295, while nine or more significant digits
                            // throw OverflowException into the catch below.
                            l_uData = Convert.ToUInt32(WriteRegisterValue, 16);
                            if ((l_iAddrInt >= 0) && (l_uData >= 0))
                            {/*For Writing particular register value from exe via communication layer*/
                                PhoenixCommunicationMgr.GetInstance().SetRegisterByAddr(m_objActiveExerciser.ActiveModuleLink.LinkHandle, l_iAddrInt, l_uData);
                            }
                        }
                        // Written after the first pair, so if the first pair throws, this one is
                        // not written.
                        if ((WriteRegisterAddr1 != string.Empty) && (WriteRegisterValue1 != string.Empty))
                        {
                            l_iAddrInt = Convert.ToInt32(WriteRegisterAddr1, 16);
                            l_uData = Convert.ToUInt32(WriteRegisterValue1, 16);
                            if ((l_iAddrInt >= 0) && (l_uData >= 0))
                            {/*For Writing particular register value from exe via communication layer*/
                                PhoenixCommunicationMgr.GetInstance().SetRegisterByAddr(m_objActiveExerciser.ActiveModuleLink.LinkHandle, l_iAddrInt, l_uData);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        PhoenixCommonModule.PhoenixCommonSupport.ShowError("Can't Write Register Value : " + ex.Message);
                    }
                    break;
            }
        }
        /* For getting values entered by the user in the UI textbox and 
         * assigning to the class variable so that we can use them for communiticating with module
         */
        public string ReadRegisterValue
        {
            get { return m_strReadRegisterValue; }
            set
            {
                m_strReadRegisterValue = value;
                OnPropertyChanged("ReadRegisterValue");
            }
        }
        public string ReadRegisterAddr
        {
            get { return m_strReadRegisterAddr; }
            set
            {
                m_strReadRegisterAddr = value;
                OnPropertyChanged("ReadRegisterAddr");
            }
        }
        public string WriteRegisterValue
        {
            get { return m_strWriteRegisterValue; }
            set
            {
                m_strWriteRegisterValue = value;
                OnPropertyChanged("WriteRegisterValue");
            }
        }
        public string WriteRegisterAddr
        {
            get { return m_strWriteRegisterAddr; }
            set
            {
                m_strWriteRegisterAddr = value;
                OnPropertyChanged("WriteRegisterAddr");
            }
        }

        public string ReadRegisterValue1
        {
            get { return m_strReadRegisterValue1; }
            set
            {
                m_strReadRegisterValue1 = value;
                OnPropertyChanged("ReadRegisterValue1");
            }
        }
        public string ReadRegisterAddr1
        {
            get { return m_strReadRegisterAddr1; }
            set
            {
                m_strReadRegisterAddr1 = value;
                OnPropertyChanged("ReadRegisterAddr1");
            }
        }
        public string WriteRegisterValue1
        {
            get { return m_strWriteRegisterValue1; }
            set
            {
                m_strWriteRegisterValue1 = value;
                OnPropertyChanged("WriteRegisterValue1");
            }
        }
        public string WriteRegisterAddr1
        {
            get { return m_strWriteRegisterAddr1; }
            set
            {
                m_strWriteRegisterAddr1 = value;
                OnPropertyChanged("WriteRegisterAddr1");
            }
        }
        #endregion
        #region EventHandler Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name passed must match the property name exactly; the bound text box refreshes only
        /// for that name.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #endregion
    }
}
