// Stand-in for the helpers that PhoenixVsaLaunchNConfig takes from namespace Interop beside the analysis application's API.
using System;
using System.ComponentModel;
using System.Threading;

namespace Interop
{
    /// <summary>Passes on the PropertyChanged events of the object it wraps, with that object as sender.</summary>
    public class NotifyPropertyChangedWrapper : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public NotifyPropertyChangedWrapper(object p_objSource)
        {
            INotifyPropertyChanged objNotifier = p_objSource as INotifyPropertyChanged;
            if (objNotifier != null)
            {
                objNotifier.PropertyChanged += (sender, e) => PropertyChanged?.Invoke(sender, e);
            }
        }
    }

    /// <summary>Runs a delegate on the thread pool without waiting for it.</summary>
    public static class AsyncHelper
    {
        public static void FireAndForget(Delegate p_delTarget, params object[] p_arrArgs)
        {
            ThreadPool.QueueUserWorkItem(delegate { p_delTarget.DynamicInvoke(p_arrArgs); });
        }
    }
}
