namespace PhoenixCommonModule {
    /// <summary>
    /// Information about the selected item, passed by <see cref="SetSelectedEventHandler{T}"/>
    /// </summary>
    /// <typeparam name="T">Type of action base</typeparam>
    public class SetSelectedInfo<T> {
    }
}
