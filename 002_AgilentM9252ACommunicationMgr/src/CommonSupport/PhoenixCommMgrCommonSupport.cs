namespace Agilent.M9252A.CommunicationMgr.CommonSupport
{
    /// <summary>
    /// Values shared by the communication manager and its utilities manager
    /// </summary>
    public static class PhoenixCommMgrCommonSupport
    {
        #region Enums

        /// <summary>
        /// External libraries the utilities manager launches
        /// </summary>
        public enum ExternalLibrary
        {
            XmlParser_FileRead,
            XmlParser_FileWrite,
            ErrorLogging,
            VsaLaunch
        }

        #endregion
    }
}
