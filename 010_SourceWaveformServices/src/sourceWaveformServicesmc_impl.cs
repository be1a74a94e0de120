/*
 * Runs one process-wide license manager behind a single static Mutex, which the static methods,
 * the accessors and the event handlers all take through MutexLock in using blocks, so the mutex is
 * released even when a body throws. Initialize first records the server-monitoring and
 * provider-ownership flags, then creates the singleton through GetInstance. The constructor either
 * initializes the licensing provider with four callbacks or subscribes those callbacks to its
 * events. TryCheckOut checks out features and records their names, and CheckInAll returns them on
 * connection loss or disposal. Uninitialize disposes the singleton and clears it for a later
 * Initialize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security;
using System.Threading;
using Agilent.Cdf.Api.Licensing.Full;

/// <summary>
///    Holds the given mutex from construction until Dispose.
/// </summary>
internal class MutexLock : IDisposable
{
    private Mutex mutex;

    public MutexLock(Mutex mutex)
    {
        this.mutex = mutex;
        // A Mutex is owned by the thread that acquires it and may be acquired again by that
        // thread, which Initialize relies on when it calls GetInstance while holding syncMutex;
        // each WaitOne needs one matching ReleaseMutex on the same thread.
        this.mutex.WaitOne();
    }

    /// <summary>
    ///    Logically releases this mutex.
    /// </summary>
    private void Release()
    {
        mutex.ReleaseMutex();
    }

    /// <summary>
    ///    Performs the actual Dispose work.
    /// </summary>
    /// <param name="explicitDispose">
    ///    True if Dispose was called explicitly.
    /// </param>
    protected virtual void DisposeLock(bool explicitDispose)
    {
        // Only the explicit path releases, since ReleaseMutex throws when called by a thread that
        // does not own the mutex.
        if (explicitDispose)
        {
            Release();
        }
    }

    /// <summary>
    ///    Logically releases this mutex.
    /// </summary>
    public void Dispose()
    {
        DisposeLock(true);
        GC.SuppressFinalize(this);
    }
}

/// <summary>
/// Manages the license check-outs of this process.
/// </summary>
internal partial class LicenseManager : IDisposable
{
    /// <summary>
    /// Guards the static flags and the singleton as well as each instance's license state.
    /// </summary>
    public static Mutex syncMutex = new Mutex();

    private static LicenseManager instance;
    private static bool initializeOption = false;
    private static bool initialized = false;
    private static bool serverMonitoring = false;
    private static bool ownsProvider = false;

    private IEnumerable<AgilentLicense> installedFeatures;
    private ArrayList checkedOutLicenses;
    private bool available;
    private bool serverLicensed;
    private bool disposed;

    private LicenseManager(bool monitorServer, bool ownProvider)
    {
        try
        {
            serverLicensed = false;
            // An owning manager initializes the provider with the four callbacks; otherwise the
            // same four handlers are only subscribed through the provider's subscribe methods.
            if (ownProvider)
            {
                AgilentLicenseProvider.Init(
                    new AgilentLicenseProvider.LicenseRemovedCallback(OnLicenseRemoved),
                    new AgilentLicenseProvider.LicenseInstalledCallback(OnLicenseInstalled),
                    new AgilentLicenseProvider.LicenseExpiredCallback(OnLicenseExpired),
                    new AgilentLicenseProvider.TimeRollbackDetectedCallback(OnTimeRollbackDetected));
            }
            else
            {
                AgilentLicenseProvider.SubscribeLicenseExpiredEvent(new AgilentLicenseProvider.LicenseExpiredCallback(OnLicenseExpired));
                AgilentLicenseProvider.SubscribeLicenseInstalledEvent(new AgilentLicenseProvider.LicenseInstalledCallback(OnLicenseInstalled));
                AgilentLicenseProvider.SubscribeLicenseRemovedEvent(new AgilentLicenseProvider.LicenseRemovedCallback(OnLicenseRemoved));
                AgilentLicenseProvider.SubscribeTimeRollbackEvent(new AgilentLicenseProvider.TimeRollbackDetectedCallback(OnTimeRollbackDetected));
            }

            installedFeatures = AgilentLicenseProvider.InstalledFeatureDefinitions();
            checkedOutLicenses = new ArrayList();

            // Server events are hooked only when monitoring was requested; otherwise
            // serverLicensed stays false.
            if (monitorServer)
            {
                AgilentLicenseProvider.ServerConnectionLost += OnServerConnectionLost;
                AgilentLicenseProvider.ServerConnectionRestored += OnServerConnectionRestored;
                serverLicensed = QueryServerLicense();
            }

            disposed = false;
            // available becomes true only after every earlier step has succeeded.
            available = true;
        }
        catch (LicenseException ex)
        {
            // Each typed failure clears both collections, marks the manager unavailable, writes
            // the message to the console and rethrows, so GetInstance never stores a partly built
            // manager.
            checkedOutLicenses = null;
            installedFeatures = null;
            available = false;
            Console.Write("LicenseException occur, message is ");
            Console.WriteLine(ex.Message);
            throw;
        }
        catch (ArgumentException ex)
        {
            checkedOutLicenses = null;
            installedFeatures = null;
            available = false;
            Console.Write("ArgumentException occur, message is ");
            Console.WriteLine(ex.Message);
            throw;
        }
        catch (LicenseServerConnectionFailureException ex)
        {
            checkedOutLicenses = null;
            installedFeatures = null;
            available = false;
            Console.Write("LicenseServerConnectionFailureException occur, message is ");
            Console.WriteLine(ex.Message);
            throw;
        }
        catch (SecurityException ex)
        {
            checkedOutLicenses = null;
            installedFeatures = null;
            available = false;
            Console.Write("SecurityException occur, message is ");
            Console.WriteLine(ex.Message);
            throw;
        }
        catch (Exception ex)
        {
            // This general catch leaves the collections as they were when the failure happened.
            available = false;
            Console.Write("Exception occur, message is ");
            Console.WriteLine(ex.Message);
            throw;
        }
    }

    /// <summary>
    /// Gets the license manager shared by this process, creating it on first use.
    /// </summary>
    public static LicenseManager GetInstance()
    {
        using (new MutexLock(syncMutex))
        {
            // instance is assigned only after the constructor returns, so a throwing constructor
            // leaves it null and the next call tries again; the static flags used are those
            // current at first creation, and a later Initialize cannot change an existing
            // instance.
            if (instance == null)
            {
                instance = new LicenseManager(serverMonitoring, ownsProvider);
            }
            return instance;
        }
    }

    public void OnLicenseExpired(AgilentLicense license)
    {
        // Each provider callback takes the mutex before Refresh, so it waits for any check-out or
        // teardown in progress.
        using (new MutexLock(syncMutex))
        {
            Refresh();
        }
    }

    public void OnLicenseInstalled(AgilentLicense license)
    {
        using (new MutexLock(syncMutex))
        {
            Refresh();
        }
    }

    public void OnLicenseRemoved(AgilentLicense license)
    {
        using (new MutexLock(syncMutex))
        {
            Refresh();
        }
    }

    public void OnTimeRollbackDetected()
    {
        using (new MutexLock(syncMutex))
        {
            Refresh();
        }
    }

    public ArrayList GetCheckedOutLicenses()
    {
        // The mutex covers only reading the reference; the returned list is the same object that
        // TryCheckOut adds to and CheckInAll clears.
        using (new MutexLock(syncMutex))
        {
            return checkedOutLicenses;
        }
    }

    /// <summary>
    /// Checks out the given feature unless it is already checked out.
    /// </summary>
    /// <param name="featureName">The feature to check out.</param>
    /// <param name="count">The number of required licenses.</param>
    public bool TryCheckOut(string featureName, int count)
    {
        using (new MutexLock(syncMutex))
        {
            ArrayList licenses = checkedOutLicenses;
            // A name already in the list counts as checked out, so a repeated call returns true
            // without contacting the provider and ignores count.
            if (licenses != null && licenses.Contains(featureName))
            {
                return true;
            }

            bool checkedOut = false;
            try
            {
                ArrayList features = GetAvailableFeatures();
                // CheckOut is attempted only for a feature listed as available; otherwise false is
                // returned without calling the provider.
                if (features.Contains(featureName))
                {
                    AgilentLicenseProvider.CheckOut(featureName, "0.0", count, CheckoutsSharedBy.None);
                    checkedOut = true;
                    // The name is recorded only after CheckOut returned without throwing.
                    checkedOutLicenses.Add(featureName);
                }
                else
                {
                    checkedOut = false;
                }
            }
            catch (LicenseException)
            {
            }
            catch (Exception)
            {
            }
            // Any exception from the lookup or from CheckOut is swallowed and reported as false.
            return checkedOut;
        }
    }

    public bool IsAvailable()
    {
        using (new MutexLock(syncMutex))
        {
            return available;
        }
    }

    public static bool Initialize(bool monitorServer, bool ownProvider, bool option)
    {
        using (new MutexLock(syncMutex))
        {
            // A second Initialize without Uninitialize returns false and leaves the flags
            // unchanged.
            if (initialized)
            {
                return false;
            }

            serverMonitoring = monitorServer;
            ownsProvider = ownProvider;
            // If the constructor throws, the exception leaves Initialize before initialized is
            // set, so a later Initialize can retry.
            LicenseManager manager = GetInstance();
            initializeOption = option;
            initialized = true;

            if (manager == null)
            {
                return false;
            }
            // Initialization counts as done even when the manager is unavailable; the false result
            // is then the only signal, and Initialize cannot run again until Uninitialize does.
            if (!manager.IsAvailable())
            {
                return false;
            }
            return true;
        }
    }

    public static bool Uninitialize(bool ownProvider)
    {
        using (new MutexLock(syncMutex))
        {
            if (!initialized)
            {
                return false;
            }

            // ownsProvider is overwritten before disposal, so this argument, not the one given to
            // Initialize, decides whether ReleaseProvider calls Finish or unsubscribes.
            ownsProvider = ownProvider;
            IDisposable current = instance;
            if (current != null)
            {
                current.Dispose();
            }
            // Clearing instance lets the next Initialize build a new manager with fresh flags.
            instance = null;
            initialized = false;
            return true;
        }
    }

    public bool IsServerLicensed()
    {
        using (new MutexLock(syncMutex))
        {
            return serverLicensed;
        }
    }

    private void ReleaseOnce()
    {
        // The disposed flag keeps a second explicit Dispose from checking in or releasing the
        // provider twice.
        if (!disposed)
        {
            ReleaseProvider();
            disposed = true;
        }
    }

    private void ReleaseProvider()
    {
        // Every failure during release is swallowed, so disposal does not throw from here.
        try
        {
            CheckInAll();
            // The same static flag that decided hooking in the constructor decides unhooking here.
            if (serverMonitoring)
            {
                AgilentLicenseProvider.ServerConnectionLost -= OnServerConnectionLost;
                AgilentLicenseProvider.ServerConnectionRestored -= OnServerConnectionRestored;
            }
            if (ownsProvider)
            {
                AgilentLicenseProvider.Finish();
            }
            else
            {
                AgilentLicenseProvider.UnsubscribeLicenseExpiredEvent(new AgilentLicenseProvider.LicenseExpiredCallback(OnLicenseExpired));
                AgilentLicenseProvider.UnsubscribeLicenseInstalledEvent(new AgilentLicenseProvider.LicenseInstalledCallback(OnLicenseInstalled));
                AgilentLicenseProvider.UnsubscribeLicenseRemovedEvent(new AgilentLicenseProvider.LicenseRemovedCallback(OnLicenseRemoved));
                AgilentLicenseProvider.UnsubscribeTimeRollbackEvent(new AgilentLicenseProvider.TimeRollbackDetectedCallback(OnTimeRollbackDetected));
            }
        }
        catch (Exception)
        {
        }
    }

    private void OnServerConnectionLost(object sender, LicenseServerConnectionEventArgs e)
    {
        using (new MutexLock(syncMutex))
        {
            // Losing the server checks in every license and marks the manager unavailable and not
            // server-licensed until the connection is restored.
            CheckInAll();
            available = false;
            serverLicensed = false;
        }
    }

    private void OnServerConnectionRestored(object sender, LicenseServerConnectionEventArgs e)
    {
        using (new MutexLock(syncMutex))
        {
            // Restoration refreshes and marks the manager available again; serverLicensed is not
            // set here.
            Refresh();
            available = true;
        }
    }

    /// <summary>
    /// Checks in every license that is checked out.
    /// </summary>
    private void CheckInAll()
    {
        // A LicenseException on one check-in is ignored so the remaining names are still tried;
        // the list is then cleared whether or not each check-in succeeded.
        for (int i = 0; i < checkedOutLicenses.Count; i++)
        {
            try
            {
                AgilentLicenseProvider.CheckIn(checkedOutLicenses[i].ToString());
            }
            catch (LicenseException)
            {
            }
        }
        checkedOutLicenses.Clear();
    }

    protected virtual void Dispose2(bool disposing)
    {
        // The explicit path goes through the once-only guard; the other path calls ReleaseProvider
        // directly without setting disposed.
        if (disposing)
        {
            ReleaseOnce();
        }
        else
        {
            ReleaseProvider();
        }
    }

    public void Dispose()
    {
        Dispose2(true);
        GC.SuppressFinalize(this);
    }
}
