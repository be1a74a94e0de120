namespace PhoenixCommonModule {
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media.Animation;

    /// <summary>
    /// File selector mode
    /// </summary>
    public enum FileSelectorMode {
        /// <summary>
        /// Open mode
        /// </summary>
        Open,

        /// <summary>
        /// Save mode
        /// </summary>
        Save
    }
}
