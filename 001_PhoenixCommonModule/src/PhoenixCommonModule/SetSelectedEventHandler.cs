namespace PhoenixCommonModule {
    using System.Windows.Controls;

    /// <summary>
    /// Event handler for set selected event
    /// </summary>
    /// <typeparam name="T">Type of action base</typeparam>
    /// <param name="container">Event container</param>
    /// <param name="info">Information about selected item</param>
    public delegate void SetSelectedEventHandler<T>(ItemsControl container, SetSelectedInfo<T> info);
}
