/*
 * Holds one instruction queue entry: its number and display name, a loop count starting at 1, a
 * total time gap, a stop value and the list of control frame vectors it groups.
 * GetRepresentationUI creates a fresh view on each call, renames the entry from its number and
 * binds the view to this model. Only LoopCount, InstructionName and TotalTimeGap raise change
 * notifications, and these are the three values the view displays.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration
{
    public class PhoenixControlFrameInstructionQueueSetupModel : INotifyPropertyChanged
    {

        #region Private Members
        #region StopInstruction
        int m_strStopInstruction;
        #endregion
        
        #region InstructionName
        string m_strInstructionName = string.Empty;
        #endregion

        #region InstructionNumber
        int m_nInstructionNumber;
        #endregion


        #region List Control Frame vectors
        /// <summary>
        /// Starts as an empty list, so callers can add to it without a null check unless someone
        /// assigns null.
        /// </summary>
        private List<PhoenixControlFrameVector> m_lstCntrlInstructionControlVectors = new List<PhoenixControlFrameVector>();
        #endregion

        #region TimeGap
        int m_nTotalTimeGap;
        #endregion

        #region Loop Count
        private int m_nLoopCount = 1;
        #endregion
        #endregion

        #region Constructor
        public PhoenixControlFrameInstructionQueueSetupModel()
        {
        }

        /// <summary>
        /// The name given here is later replaced by GetRepresentationUI with "Instruction " plus
        /// the number.
        /// </summary>
        public PhoenixControlFrameInstructionQueueSetupModel(int p_nInstructionNumber, string str_InstName)
        {
            InstructionNumber = p_nInstructionNumber;
            InstructionName = str_InstName;
        }
        #endregion

        #region Public Members
        /// <summary>
        /// Get StopInstruction
        /// </summary>
        public int StopInstruction
        {
            get
            {
                return m_strStopInstruction;
            }
            set
            {
                // Raises no notification; the view only shows a fixed "Stop" label.
                m_strStopInstruction = value;
            }
        }

        /// <summary>
        /// Gets or sets Loop count
        /// </summary>
        public int LoopCount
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

        /// <summary>
        /// Gets and Sets InstructionNumber
        /// </summary>
        public int InstructionNumber
        {
            get
            {
                return m_nInstructionNumber;
            }
            set
            {

                // Raises no notification, so a changed number reaches the view only through the
                // name that GetRepresentationUI builds.
                m_nInstructionNumber = value;
            }
        }

        /// <summary>
        /// Gets and sets InstructionName
        /// </summary>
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

        public List<PhoenixControlFrameVector> LstCntrlInstructionControlVectors
        {
            get
            {
                return m_lstCntrlInstructionControlVectors;
            }
            set
            {
                // Replaces the list reference outright, without notification.
                m_lstCntrlInstructionControlVectors = value;
            }
        }

        public int TotalTimeGap
        {
            get
            {
                return m_nTotalTimeGap;
            }
            set
            {
                m_nTotalTimeGap = value;
                OnPropertyChanged("TotalTimeGap");
            }
        }
        
        public PhoenixControlFrameInstructionQueueSetupUI GetRepresentationUI()
        {
            // A new view is made on each call, so several views can bind to this one model and all
            // see LoopCount edits.
            PhoenixControlFrameInstructionQueueSetupUI objControlFrameInstructionQueueSetupUI = new PhoenixControlFrameInstructionQueueSetupUI();

            // Overwrites any name from the constructor, so number 3 gives "Instruction 3"; it is
            // set before UpdateDisplay so the new view reads it when binding.
            InstructionName = "Instruction " + InstructionNumber.ToString();
            objControlFrameInstructionQueueSetupUI.UpdateDisplay(this);
            return objControlFrameInstructionQueueSetupUI;
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Raises nothing until a view has subscribed through its DataContext binding.
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
