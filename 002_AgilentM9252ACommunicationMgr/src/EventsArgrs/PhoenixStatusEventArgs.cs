#region "Using Directives"

using System;

#endregion

namespace Agilent.M9252A.CommunicationMgr.EventsArgrs
{
    /// <summary>
    /// Event data carrying the status of an element, such as a self test result
    /// </summary>
    public class PhoenixStatusEventArgs : EventArgs
    {
        #region Variables
        private string m_strStatus = string.Empty;
        private string m_strElementName = string.Empty;
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets/sets the Status
        /// </summary>
        public string Status 
        {
            get { return m_strStatus; }
            set { m_strStatus = value;}
        }

        /// <summary>
        /// Gets/sets the element name 
        /// </summary>
        public string ElementName
        {
            get { return m_strElementName; }
            set { m_strElementName = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// This is the constructor of the PhoenixStatusEventArgs class
        /// </summary>
        public PhoenixStatusEventArgs(string p_strElementName,string p_strStatus)
        {
            ElementName = p_strElementName;
            Status = p_strStatus;
        }
        #endregion
    }
}
