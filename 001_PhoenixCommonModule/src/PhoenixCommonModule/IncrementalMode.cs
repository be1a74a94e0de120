namespace PhoenixCommonModule {
    /// <summary>
    /// Incremental mode
    /// </summary>
    public enum IncrementalMode {
        /// <summary>
        /// Instant filtering mode
        /// </summary>
        Instant,

        /// <summary>
        /// Delayed filtering mode
        /// </summary>
        Delayed
    }
}
