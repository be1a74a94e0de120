namespace PhoenixCommonModule
{
    using System;

    /// <summary>
    /// Display text of an enum value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EnumDescriptionAttribute : Attribute
    {
        #region Fields
        private readonly string m_strDescription;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the attribute with its display text.
        /// </summary>
        /// <param name="p_strDescription">Display text of the enum value</param>
        public EnumDescriptionAttribute(string p_strDescription)
        {
            m_strDescription = p_strDescription;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Display text of the enum value.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
        }
        #endregion
    }
}
