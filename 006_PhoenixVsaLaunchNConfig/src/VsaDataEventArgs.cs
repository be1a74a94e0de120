using System;
using System.Collections.ObjectModel;

namespace PhoenixVsaLaunchNConfig
{
    /// <summary>
    /// Error summary of a VSA measurement, sent to the subscribers of <see cref="PhoenixVsaLibrary.operationEvent"/>
    /// </summary>
    public class VsaDataEventArgs : EventArgs
    {
        #region Variables

        private ObservableCollection<string> m_lstErrorSummary;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the arguments with the error summary lines
        /// </summary>
        public VsaDataEventArgs(ObservableCollection<string> p_lstErrorSummary)
        {
            m_lstErrorSummary = p_lstErrorSummary;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the Error Summary
        /// </summary>
        public ObservableCollection<string> ErrorSummary
        {
            get { return m_lstErrorSummary; }
        }

        #endregion
    }
}
