using System.ComponentModel;

namespace Agilent.M9252A.ExerciserAnalyserSetup.FrameConfiguration.GPIOConfiguration
{
    /// <summary>
    /// One GPIO data vector: its serial number, the bit strings of both banks and its timer
    /// </summary>
    public class PhoenixGPIODataVector : INotifyPropertyChanged
    {
        #region Variables
        private int m_nSerialNo;
        private string m_strBankAData;
        private string m_strBankBData;
        private string m_strTimer;
        #endregion

        #region Constructors
        public PhoenixGPIODataVector()
        {
        }

        /// <summary>
        /// Creates the vector with its serial number (1-based)
        /// </summary>
        public PhoenixGPIODataVector(int p_nSerialNo)
        {
            m_nSerialNo = p_nSerialNo;
        }
        #endregion

        #region Properties
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>1-based position of the vector in the list</summary>
        public int SerialNo
        {
            get { return m_nSerialNo; }
            set { m_nSerialNo = value; OnPropertyChanged("SerialNo"); }
        }

        /// <summary>Bank A pins as a bit string, most significant pin first</summary>
        public string BankAData
        {
            get { return m_strBankAData; }
            set { m_strBankAData = value; OnPropertyChanged("BankAData"); }
        }

        /// <summary>Bank B pins as a bit string, most significant pin first</summary>
        public string BankBData
        {
            get { return m_strBankBData; }
            set { m_strBankBData = value; OnPropertyChanged("BankBData"); }
        }

        /// <summary>How long the vector is output</summary>
        public string Timer
        {
            get { return m_strTimer; }
            set { m_strTimer = value; OnPropertyChanged("Timer"); }
        }
        #endregion

        #region Methods
        private void OnPropertyChanged(string p_strPropertyName)
        {
            PropertyChangedEventHandler objHandler = PropertyChanged;
            if (objHandler != null)
            {
                objHandler(this, new PropertyChangedEventArgs(p_strPropertyName));
            }
        }
        #endregion
    }
}
