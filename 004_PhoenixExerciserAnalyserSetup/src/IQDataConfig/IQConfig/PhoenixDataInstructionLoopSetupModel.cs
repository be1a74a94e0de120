/*
 * Holds the settings of one playback loop for a view to bind to: a header number and name, a
 * repeat count, a start time, a wait between passes, start and end values and the IQ file chosen
 * for the loop. Each setter stores into its backing field, and then calls OnPropertyChanged so
 * that a bound view refreshes when code changes the value. The numbered constructor builds the
 * default name from the header number. The parameterless constructor leaves every field at its
 * initializer.
 */
using System;
using System.ComponentModel;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    public class PhoenixDataInstructionLoopSetupModel : INotifyPropertyChanged
    {
        #region private member variable

        private int m_nLoopCountHeader;
        private string m_strLoopName = String.Empty;        
        /// <summary>
        /// Defaults to 1, as do Start and End below; the other numeric fields start at 0 and the
        /// file reference starts at null.
        /// </summary>
        private UInt32 m_intLoopCount = 1;
        private UInt32 m_nStartTime;
        private UInt32 m_nLoopWait;
        private PhoenixIQDataFile m_objSelectedFileInInstruction = null;
        private UInt32 m_nStart = 1;
        private UInt32 m_nEnd = 1;
        #endregion

        #region constructor
        /// <summary>
        /// Sets LoopCountHeader first and then copies its text into LoopName, so header 3 gives the
        /// name "3". Both setters raise change events, but no handler can be attached yet inside
        /// the constructor.
        /// </summary>
        public PhoenixDataInstructionLoopSetupModel(int p_nLoopCountHeader)
        {
            LoopCountHeader = p_nLoopCountHeader;
            // set all the default setting of GUI
            LoopName = LoopCountHeader.ToString();
        }

        /// <summary>
        /// Leaves LoopCountHeader at 0 and LoopName empty, so callers using this form must set them
        /// afterwards.
        /// </summary>
        public PhoenixDataInstructionLoopSetupModel()
        { }
        #endregion

        #region public property

        public int LoopCountHeader
        {
            get
            {
                return m_nLoopCountHeader;
            }

            set
            {
                m_nLoopCountHeader = value;
                OnPropertyChanged("LoopCountHeader");
            }
        }

        public string LoopName
        {
            get
            {
                return m_strLoopName;
            }

            set
            {
                m_strLoopName = value;
                OnPropertyChanged("LoopName");
            }
        }

        public UInt32 LoopCount
        {
            get
            {
                return m_intLoopCount;
            }

            set
            {
                m_intLoopCount = value;
                OnPropertyChanged("LoopCount");
            }
        }

        public UInt32 StartTime
        {
            get
            {
                return m_nStartTime;
            }

            set
            {
                m_nStartTime = value;
                OnPropertyChanged("StartTime");
            }
        }

        public UInt32 LoopWait
        {
            get
            {
                return m_nLoopWait;
            }

            set
            {
                m_nLoopWait = value;
                OnPropertyChanged("LoopWait");
            }
        }

        public UInt32 Start
        {
            get
            {
                return m_nStart;
            }

            set
            {
                m_nStart = value;
                OnPropertyChanged("Start");
            }
        }

        public UInt32 End
        {
            get
            {
                return m_nEnd;
            }

            set
            {
                m_nEnd = value;
                OnPropertyChanged("End");
            }
        }

        public PhoenixIQDataFile SelectedFileInInstruction
        {
            get
            {
                return m_objSelectedFileInInstruction;
            }
            set
            {
                m_objSelectedFileInInstruction = value;
                OnPropertyChanged("SelectedFileInInstruction");
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises PropertyChanged with the given name, and does nothing when no handler is
        /// attached. Each setter must pass text that matches its property name exactly, or a bound
        /// view will not refresh that property.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
