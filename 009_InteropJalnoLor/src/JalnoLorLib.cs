/*
 * Connects managed code to a COM object's events through its connection point. The event provider
 * holds the container weakly; Init looks up the connection point by a fixed interface GUID and
 * creates an empty list of sink helpers, and each helper keeps the cookie that identifies its
 * subscription. Dispose unadvises every listed helper by that cookie and then releases the
 * connection point, but only if Init obtained one.
 */
#pragma warning disable 1591

namespace Interop.JalnoLor
{

    # region COM Event Helper

    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden
    /// hides the class from type-library browsers.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ITallalorDigRFV4ExerciserEvents_SinkHelper : Interop.JalnoLor._ITallalorDigRFV4ExerciserEvents
    {
        /// <summary>
        /// The subscription cookie passed to Unadvise in Dispose; it stays 0 until set.
        /// </summary>
        public int m_dwCookie;
        internal _ITallalorDigRFV4ExerciserEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    # endregion

    # region Event Provider Classes

    internal sealed partial class _ITallalorDigRFV4ExerciserEvents_EventProvider : Interop.JalnoLor._ITallalorDigRFV4ExerciserEvents_Event, System.IDisposable
    {

        /// <summary>
        /// A weak reference, so the provider alone does not keep the COM container alive; Init
        /// needs the target still to be reachable.
        /// </summary>
        private System.WeakReference m_wkConnectionPointContainer;

        private System.Collections.ArrayList m_aEventSinkHelpers;

        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid tmp_guid;
            // Sixteen bytes in the layout the Guid(byte[]) constructor expects.
            byte[] tmp_guid_bytes = new byte[16];
            tmp_guid_bytes[0] = 0xB5;
            tmp_guid_bytes[1] = 0x11;
            tmp_guid_bytes[2] = 0x56;
            tmp_guid_bytes[3] = 0xB3;
            tmp_guid_bytes[4] = 0x86;
            tmp_guid_bytes[5] = 0xFA;
            tmp_guid_bytes[6] = 0x37;
            tmp_guid_bytes[7] = 0x47;
            tmp_guid_bytes[8] = 0xBE;
            tmp_guid_bytes[9] = 0x49;
            tmp_guid_bytes[10] = 0x2C;
            tmp_guid_bytes[11] = 0x59;
            tmp_guid_bytes[12] = 0xEE;
            tmp_guid_bytes[13] = 0xB9;
            tmp_guid_bytes[14] = 0x8F;
            tmp_guid_bytes[15] = 0x54;
            tmp_guid = new System.Guid(tmp_guid_bytes);
            ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmp_guid, out pConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _ITallalorDigRFV4ExerciserEvents_EventProvider(object container)
        {
            // Passing false makes the reference stop tracking the object once it is finalized.
            this.m_wkConnectionPointContainer = new System.WeakReference(((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container)), false);
        }

        public void Dispose()
        {
            // The connection point stays null until Init runs, so Dispose then only suppresses
            // finalization.
            if (this.m_ConnectionPoint != null)
            {
                foreach (_ITallalorDigRFV4ExerciserEvents_SinkHelper objSink in this.m_aEventSinkHelpers)
                {
                    this.m_ConnectionPoint.Unadvise(objSink.m_dwCookie);
                }
                // Drops this wrapper's reference to the COM connection point.
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
            }
            System.GC.SuppressFinalize(this);
        }
    }

    # endregion

}
#pragma warning restore 1591
