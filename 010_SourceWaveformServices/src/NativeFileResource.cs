/// <summary>
/// Gives a native resource its own type: it adds no state and hands disposal straight to the base
/// class.
/// </summary>
internal class NativeFileResource : NativeResource
{
    public NativeFileResource(int id) : base(id)
    {
    }

    protected override void DisposeNative(bool disposing)
    {
        base.DisposeNative(disposing);
    }
}
