#region "Using Directives"

using System;

#endregion

namespace Phoenix.Utilities.ErrorLogging
{
    /// <summary>
    /// Exception raised by the Phoenix libraries, carrying the name of the object that raised it
    /// </summary>
    public class PhoenixUserDefinedExceptions : Exception
    {
        #region Variables

        private readonly string m_strSource;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the exception
        /// </summary>
        /// <param name="p_strMessage">What failed</param>
        /// <param name="p_objInnerException">The exception that caused it</param>
        /// <param name="p_strSource">The object that raised it</param>
        public PhoenixUserDefinedExceptions(string p_strMessage, Exception p_objInnerException, string p_strSource)
            : base(p_strMessage, p_objInnerException)
        {
            m_strSource = p_strSource;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The object that raised the exception
        /// </summary>
        public override string Source
        {
            get { return m_strSource; }
        }

        #endregion
    }
}
