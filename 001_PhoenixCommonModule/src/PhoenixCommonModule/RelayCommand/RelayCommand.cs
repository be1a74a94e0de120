namespace PhoenixCommonModule.RelayCommand
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// Command that relays Execute and CanExecute to delegates.
    /// </summary>
    public class RelayCommand : ICommand
    {
        #region Fields
        private readonly Action<object> m_actExecute;
        private readonly Predicate<object> m_prdCanExecute;
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a command that can always execute.
        /// </summary>
        /// <param name="p_actExecute">Execution logic</param>
        public RelayCommand(Action<object> p_actExecute)
            : this(p_actExecute, null)
        {
        }

        /// <summary>
        /// Creates a command.
        /// </summary>
        /// <param name="p_actExecute">Execution logic</param>
        /// <param name="p_prdCanExecute">Execution status logic; null means always</param>
        public RelayCommand(Action<object> p_actExecute, Predicate<object> p_prdCanExecute)
        {
            if (p_actExecute == null)
            {
                throw new ArgumentNullException("p_actExecute");
            }
            m_actExecute = p_actExecute;
            m_prdCanExecute = p_prdCanExecute;
        }
        #endregion

        #region ICommand Members
        /// <summary>
        /// Raised when WPF asks the commands to requery their state.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// Tells whether the command can execute.
        /// </summary>
        public bool CanExecute(object p_objParameter)
        {
            return m_prdCanExecute == null || m_prdCanExecute(p_objParameter);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public void Execute(object p_objParameter)
        {
            m_actExecute(p_objParameter);
        }
        #endregion
    }
}
