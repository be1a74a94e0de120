/*
 * Event data holding a list of error summary strings; the constructor copies each entry of the
 * given collection into a new collection owned by this instance, so later changes to the caller's
 * collection are not seen here.
 */
#region "Using Directives"

using System;
using System.Collections.ObjectModel;

#endregion

namespace Agilent.M9252A.CommunicationMgr.EventsArgrs
{
    public class PhoenixVsaEventArgs : EventArgs
    {
        #region Variables

        private ObservableCollection<string> m_lstErrorSummary = new ObservableCollection<string>();

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/sets the Error Summary
        /// </summary>
        public ObservableCollection<string> ErrorSummary
        {
            get { return m_lstErrorSummary; }
            // Assigning replaces the owned collection, so the args then share the assigned
            // instance with its caller.
            set { m_lstErrorSummary = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// This is the constructor of the PhoenixVsaEventArgs class
        /// </summary>
        public PhoenixVsaEventArgs(ObservableCollection<string> p_lstErrorSummary)
        {
            // An empty input leaves the summary empty; a null input makes the foreach throw.
            foreach (string str in p_lstErrorSummary)
            {
                ErrorSummary.Add(str);
            }
        }

        #endregion
    }
}
