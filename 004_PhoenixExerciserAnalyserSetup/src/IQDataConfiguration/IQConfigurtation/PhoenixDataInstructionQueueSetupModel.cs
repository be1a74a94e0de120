/*
 * Holds one entry of an instruction queue: the IQ file it plays and its timing values. It raises
 * PropertyChanged so bound rows and editors refresh. The numbered constructor builds a display
 * name from the position it is given, and the parameterless one keeps the defaults. Only the name,
 * loop count, start time, gaps and file setters notify. InstructionCount and StopInstruction
 * change without notifying.
 */
using System.ComponentModel;
namespace PhoenixExerciserAnalyserSetup.IQDataConfiguration.IQConfigurtation
{
    /// <summary>
    /// Defaults are a loop count of 1, all other numbers 0, an empty name and no selected file.
    /// This is exactly what the parameterless constructor produces.
    /// </summary>
    public class PhoenixDataInstructionQueueSetupModel : INotifyPropertyChanged
    {
        #region Public Variables

        /// <summary>
        /// This is a Instruction name.
        /// </summary>
        private string m_strInstructionName = string.Empty;

        /// <summary>
        /// This is a Instruction count.
        /// </summary>
        private int m_intInstructionCount = 0;

        /// <summary>
        /// This is a Loop count.
        /// </summary>
        private uint m_nLoopCount = 1;

        /// <summary>
        /// This is a Stop Instruction.
        /// </summary>
        private uint m_nStopInstruction = 0;
              
        /// <summary>
        /// This is a Iteration start time.
        /// </summary>
        private uint m_nIterationStartTime = 0;

        /// <summary>
        /// This is a Iteration time gap.
        /// </summary>
        private uint m_nIterationTimeGap = 0;
       
        /// <summary>
        /// This is a Packet gap.
        /// </summary>
        private uint m_nPacketGap = 0;

        /// <summary>
        /// This is a file selected.
        /// </summary>
        private PhoenixIQDataFile m_objSelectedFileInInstruction;

        #endregion

        #region constructors

        /// <summary>
        /// This is a constructor for data instructionqueue setup model.
        /// </summary>
        /// <param name="p_nInstructionCnt"></param>
        public PhoenixDataInstructionQueueSetupModel(int p_nInstructionCnt)
        {
            // The count is stored first because the next line reads it back through the property.
            // Any int is used as given, so 0 or negative values produce names such as "Instruction
            // 0".
            this.InstructionCount = p_nInstructionCnt ;
            // For example, 3 gives "Instruction 3".
            this.InstructionName = "Instruction " +  InstructionCount.ToString();
        }

        /// <summary>
        /// This is a empty constructor.
        /// </summary>
        public PhoenixDataInstructionQueueSetupModel()
        {

        }
        #endregion

        #region Public Properties

        /// <summary>
        /// This is a instruction name.
        /// </summary>
        public string InstructionName
        {
            get
            {
                return m_strInstructionName;
            }
            set
            {
                // There is no null check, so a null set here is stored and returned instead of the
                // empty default.
                m_strInstructionName =value;
                OnPropertyChanged("InstructionName");
            }
        }

        /// <summary>
        /// This is a instruction count.
        /// </summary>
        public int InstructionCount
        {
            get
            {
                return m_intInstructionCount;
            }
            set
            {
                // Changing the count later does not rename the instruction, because
                // InstructionName keeps the text built in the constructor.
                m_intInstructionCount = value;
            }

        }

        /// <summary>
        /// This is a stop instruction count.
        /// </summary>
        public uint StopInstruction
        {
            get
            {
                return m_nStopInstruction;
            }
            set
            {
                // This setter raises no PropertyChanged, so a bound view shows a new value only
                // when it reads the property again.
                m_nStopInstruction = value;
            }

        }  
    
        /// <summary>
        /// This is a Loop count.
        /// </summary>
        public uint LoopCount
        {
            get
            {
                return m_nLoopCount;
            }
            set
            {
                // The setter notifies on every set, even when the value is unchanged, since it
                // never compares the old and new values. The same holds for the other notifying
                // setters.
                m_nLoopCount = value;
                OnPropertyChanged("LoopCount");
            }

        }

        /// <summary>
        /// This is a iteration start time
        /// </summary>
        public uint IterationStartTime
        {
            get
            {
                return m_nIterationStartTime;
            }
            set
            {
                // Being uint, this value cannot be negative. A negative entry from a bound text
                // box fails WPF's conversion and never reaches this setter.
                m_nIterationStartTime = value;
                OnPropertyChanged("IterationStartTime");
            }

        }

        /// <summary>
        /// This is a iteration time gap.
        /// </summary>
        public uint IterationTimeGap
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
      
        /// <summary>
        /// This is a packet gap.
        /// </summary>
        public uint PacketGap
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
        /// This is a selected file in Instruction.
        /// </summary>
        public PhoenixIQDataFile SelectedFileInInstruction
        {
            get
            {
                return m_objSelectedFileInInstruction;
            }
            set
            {
                // Only the reference is stored, so this instruction shares the PhoenixIQDataFile
                // object with whoever supplied it. Later edits to that object show up here too,
                // and null means no file is selected.
                m_objSelectedFileInInstruction = value;
                OnPropertyChanged("SelectedFileInInstruction");
            }
        }

        /// <summary>
        /// This is a event property changed
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is null while no handler is attached. The check lets values be set before
            // any binding subscribes.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }
}
