/*
 * Holds the settings of one queued instruction for a view to bind to: its number and name, loop
 * count, stop value, iteration start time and gap, packet gap and the IQ file it plays. Each
 * setter writes its backing field, and most then call OnPropertyChanged, which raises
 * PropertyChanged so that a bound view picks up the new value. The numbered constructor names the
 * instruction after its number. The parameterless constructor keeps the field defaults: LoopCount
 * is 1 and the rest are zero, empty or null.
 */
using System;
using System.ComponentModel;

namespace PhoenixExerciserAnalyserSetup.IQDataConfig.IQConfig
{
    public class PhoenixDataInstructionQueueSetupModel : INotifyPropertyChanged
    {
        #region private member variable

        private int m_intInstructionCount;
        private string m_strInstructionName = String.Empty;
        private UInt32 m_nLoopCount = 1;
        private UInt32 m_nStopInstruction;
        private UInt32 m_nIterationStartTime;
        private UInt32 m_nIterationTimeGap;
        private UInt32 m_nPacketGap;
        private PhoenixIQDataFile m_objSelectedFileInInstruction = null;
        #endregion

        #region constructor
        /// <summary>
        /// Stores the count and then turns it into the default name, so instruction 2 is named "2".
        /// InstructionCount must be set first because the name is read back from it.
        /// </summary>
        public PhoenixDataInstructionQueueSetupModel(int p_nInstructionCnt)
        {
            InstructionCount = p_nInstructionCnt;
            // set all the default setting of GUI
            InstructionName = InstructionCount.ToString();
        }

        /// <summary>
        /// Leaves InstructionCount at 0 and InstructionName empty until the caller sets them.
        /// </summary>
        public PhoenixDataInstructionQueueSetupModel()
        { }
        #endregion

        #region public property

        public string InstructionName
        {
            get
            {
                return m_strInstructionName;
            }

            set
            {
                m_strInstructionName = value;
                OnPropertyChanged("InstructionName");
            }
        }

        public int InstructionCount
        {
            get
            {
                return m_intInstructionCount;
            }

            set
            {
                m_intInstructionCount = value;
            }
        }

        public UInt32 StopInstruction
        {
            get
            {
                return m_nStopInstruction;
            }

            set
            {
                m_nStopInstruction = value;
            }
        }



        public UInt32 LoopCount
        {
            get
            {
                return m_nLoopCount;
            }

            set
            {
                m_nLoopCount = value;
                OnPropertyChanged("LoopCount");
            }
        }

        public UInt32 IterationStartTime
        {
            get
            {
                return m_nIterationStartTime;
            }

            set
            {
                m_nIterationStartTime = value;
                OnPropertyChanged("IterationStartTime");
            }
        }

        public UInt32 IterationTimeGap
        {
            get
            {
                return m_nIterationTimeGap;
            }

            set
            {
                m_nIterationTimeGap = value;
                OnPropertyChanged("IterationTimeGap");
            }
        }

        public UInt32 PacketGap
        {
            get
            {
                return m_nPacketGap;
            }

            set
            {
                m_nPacketGap = value;
                OnPropertyChanged("PacketGap");
            }
        }

        /// <summary>
        /// Holds a reference to a PhoenixIQDataFile rather than a copy, so changes made to that
        /// object through another holder show here too.
        /// </summary>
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
        /// Raises PropertyChanged only when a handler is attached. The string each setter passes
        /// must equal its property name, or bindings will not refresh.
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
