/*
 * Helper routines in static free-function style: each takes the struct it works on as an explicit
 * pointer `c` and keeps no state of its own. There are several identical path scanners that return
 * the length of a path's directory prefix. There are initializers that fill port, GPIO, trigger
 * and frame structures with fixed defaults, and a mapping from rate and ratio codes to chip-rate
 * enum values. A license path copies a two-word code and transforms it in place, next to a
 * 32-round mixing routine over two 32-bit halves with a four-word key. Flag accessors, bit-packing
 * setters and a host-connection enum translation work on the I/O driver struct.
 */
using System.Runtime.InteropServices;
using System.Security;


unsafe partial class Module1
{
    /// <summary>
    /// Returns how many characters of lpszPathName come before the file-name part, counting the
    /// last '\\', '/' or ':' as part of the prefix. For "C:\\dir\\file.txt" the last '\\' is at
    /// index 6, so the result is 7. For "C:file" the result is 2. If there is no separator, or the
    /// pointer is null, the result is 0.
    /// </summary>
    internal static uint mga(char* lpszPathName)
    {
        uint uiReturn;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        // Starting the marker at the string's start is what makes the result 0 when no separator
        // is found.
        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            // Walks to the terminating zero UTF-16 unit; the string must be zero-terminated or the
            // scan runs past its end.
            for (; (*(ushort*)(pszCitr)) != 0; pszCitr = pszNext)
            {
                // CharNextW advances by one whole character rather than one UTF-16 unit, so the
                // marker always lands on a character boundary.
                pszNext = CharNextW(pszCitr);
                var pwszCurrChar16 = *(pszCitr);
                // The marker is set to the position after the separator, so the separator itself
                // is counted in the prefix length.
                if (pwszCurrChar16 == '\\' || pwszCurrChar16 == '/' || pwszCurrChar16 == ':')
                    pszLastSeparator = pszNext;
            }
            // Subtracting two char pointers gives a count of characters, not bytes.
            uiReturn = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiReturn = 0;
        }
        return (uiReturn);
    }

    internal static int mgf(GeneralSettingsManager* c, int portHandle, EDIGRFProp prop, uint val)
    {
        var returnValue = 0;
        var eProp = prop;
        int result;
        uint uiTmp = 0;

        result = returnValue;

        return result;
    }

    internal static int mgg(GeneralSettingsManager* c, int portHandle, EDIGRFProp prop, uint* val)
    {
        var returnValue = 0;
        var eProp = prop;
        uint uiTmp = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mgj(GeneralSettingsManager* c, int portHandle)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mgo(GeneralSettingsManager* c, int portHandle, uint val)
    {
        var returnValue = 0;


        mhc(c, portHandle);
        int result;
        result = returnValue;

        return result;
    }

    /// <summary>
    /// Stores val in deviceNo before calling mgj, so mgj sees the new device number. Values above
    /// int.MaxValue become negative after the cast. Returns 0 whatever mgj returns.
    /// </summary>
    internal static int mgp(GeneralSettingsManager* c, int portHandle, uint val)
    {
        var returnValue = 0;
        c->deviceNo = (int)val;


        mgj(c, portHandle);

        int result;
        result = returnValue;

        return result;
    }

    internal static int mgy(GeneralSettingsManager* c, int portHandle, uint val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhb(GeneralSettingsManager* c, int portHandle, uint val)
    {
        var returnValue = 0;


        int result;
        result = returnValue;

        return result;
    }

    internal static int mhc(GeneralSettingsManager* c, int portHandle)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhd(GeneralSettingsManager* c, int portHandle)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhe(GeneralSettingsManager* c, int portHandle, uint val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhf(GeneralSettingsManager* c, int portHandle, uint val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhh(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhi(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhj(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhk(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhl(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    /// <summary>
    /// Writes a mode code for the RF bandwidth into *val, which must point to writable storage.
    /// </summary>
    internal static int mhm(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        uint rfbandwidth = 0;

        *(int*)(val) = 1;

        // The mapping is 3→1, 0→2 and 1→3; any other value keeps the 1 written just before. The
        // local rfbandwidth is 0 here, so *val ends as 2.
        switch (rfbandwidth)
        {
            case 3:
                *(int*)(val) = 1;
                break;
            case 0:
                *(int*)(val) = 2;
                break;
            case 1:
                *(int*)(val) = 3;
                break;
        }

        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhu(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mhw(GeneralSettingsManager* c, int portHandle, uint* val)
    {
        var returnValue = 0;

        int result;
        result = returnValue;

        return result;
    }

    internal static int mib(GeneralSettingsManager* c, int portHandle)
    {
        var returnValue = 0;

        var result = returnValue;

        return result;
    }

    internal static int mid(GeneralSettingsManager* c, int portHandle)
    {
        var returnValue = 0;

        var result = returnValue;

        return result;
    }

    internal static int mie(GeneralSettingsManager* c, int portHandle)
    {
        var returnValue = 0;

        return returnValue;
    }

    /// <summary>
    /// Calls mic for this port, discards its result and returns 0.
    /// </summary>
    internal static int mif(GeneralSettingsManager* c, int portHandle)
    {
        int result;

        mic(c, portHandle);

        result = 0;

        return result;
    }

    internal static int mig(GeneralSettingsManager* c, int portHandle, EDIGRFV4SpeedMode speed)
    {
        var returnValue = 0;

        uint uPacketBits = 0;
        ushort ushHpdSymbolTime = 0;
        uint uHpdAckThreshold = uint.MaxValue;

        int result;
        result = returnValue;

        return result;
    }

    /// <summary>
    /// Returns 1 only when portHandle differs from the stored instrumentID and its last decimal
    /// digit is 2. With instrumentID 5, handle 12 gives 1 and handle 13 gives 0; with instrumentID
    /// 12, handle 12 gives 0. In C# the remainder takes the sign of the dividend, so -8 % 10 is -8
    /// and negative handles never give 1.
    /// </summary>
    internal static int mim(GeneralSettingsManager* c, int portHandle)
    {
        var returnValue = 0;

        if (portHandle != c->instrumentID)
        {
            if (portHandle % 10 == 2)
                returnValue = 1;
        }

        var result = returnValue;

        return result;
    }

    /// <summary>
    /// Sets the value that mim compares port handles against.
    /// </summary>
    internal static void min(GeneralSettingsManager* c, uint instrumentID)
    {
        c->instrumentID = (int)instrumentID;
    }

    /// <summary>
    /// Maps a rate code and a ratio code to a chip-rate enum value written to *val, and returns 0.
    /// For example, rate 1 with ratio 2 gives EDIGRFV4ChipRate18000Over2. Only rates 0 and 1 and
    /// ratios 1, 2 and 4 are accepted.
    /// </summary>
    internal static int mit(GeneralSettingsManager* c, uint rate, uint ceRatio, uint* val)
    {
        var returnValue = 0;
        var uiRate = rate;
        var uiCeRatio = ceRatio;

        uint uTmpCeRatio, uTmpRate;
        uTmpRate = uiRate;

        switch (uTmpRate)
        {
            case 0:
                {
                    uTmpCeRatio = uiCeRatio;
                    switch (uTmpCeRatio)
                    {
                        case 1:
                            *(int*)(val) = (int)EDIGRFV4ChipRate.EDIGRFV4ChipRate12000Over1;
                            break;
                        case 2:
                            *(int*)(val) = (int)EDIGRFV4ChipRate.EDIGRFV4ChipRate6000Over1;
                            break;
                        case 4:
                            *(int*)(val) = (int)EDIGRFV4ChipRate.EDIGRFV4ChipRate3000Over1;
                            break;
                        default:
                            // On an unsupported ratio, *val is left untouched and the function
                            // returns 0x80047185, which is negative as an int because its top bit
                            // is set.
                            returnValue = unchecked((int)0x80047185);
                            break;
                    }
                    break;
                }
            case 1:
                {
                    switch (uiCeRatio)
                    {
                        case 1:
                            *(int*)(val) = (int)EDIGRFV4ChipRate.EDIGRFV4ChipRate18000Over1;
                            break;
                        case 2:
                            *(int*)(val) = (int)EDIGRFV4ChipRate.EDIGRFV4ChipRate18000Over2;
                            break;
                        case 4:
                            *(int*)(val) = (int)EDIGRFV4ChipRate.EDIGRFV4ChipRate18000Over4;
                            break;
                        default:
                            returnValue = unchecked((int)0x80047185);
                            break;
                    }
                    break;
                }
            default:
                // An unsupported rate fails the same way, without looking at the ratio.
                returnValue = unchecked((int)0x80047185);
                break;
        }

        int result;
        result = returnValue;

        return result;
    }

    /// <summary>
    /// Reports 1 for a non-null pointer and 0 for null; nMaxLength is not used in the check.
    /// </summary>
    internal static int mjo(char* psz, uint nMaxLength)
    {
        if (psz != null)
            return 1;
        return 0;
    }

    /// <summary>
    /// Same prefix-length scan as mga: returns the number of characters up to and including the
    /// last '\\', '/' or ':', or 0 for null input or no separator.
    /// </summary>
    internal static uint mjp(char* lpszPathName)
    {
        uint uiResult;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            for (; (*(ushort*)(pszCitr)) != 0; pszCitr = pszNext)
            {
                pszNext = CharNextW(pszCitr);

                ushort pwszCurrChar16 = *pszCitr;

                if (pwszCurrChar16 == '\\' || pwszCurrChar16 == '/' || pwszCurrChar16 == ':')
                    pszLastSeparator = pszNext;
            }
            uiResult = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiResult = 0;
        }

        return uiResult;
    }

    /// <summary>
    /// Case-insensitive wide-string comparison through _wcsicmp: negative, zero or positive as pszA
    /// sorts before, equal to or after pszB.
    /// </summary>
    internal static int mjq(char* pszA, char* pszB)
    {
        int Result;
        Result = _wcsicmp(pszA, pszB);
        return Result;
    }

    /// <summary>
    /// Fills the frame parameters with fixed values (4096 for eqNData, 12 for transSlotLength, 4
    /// for transGuard) and returns 1.
    /// </summary>
    internal static int mjz(FrameConfiguration* c)
    {
        c->frameParams.eqNData = 4096;
        c->frameParams.transSlotLength = 12;
        c->frameParams.transSlotLength = 12;
        c->frameParams.transGuard = 4;
        c->frameParams.transGuard = 4;
        var returnValue = 1;
        return returnValue;
    }

    internal static float mlj(FrameConfiguration* c, int portHandle)
    {
        var returnValue = 0.0f;

        float result;
        result = returnValue;

        return result;
    }

    /// <summary>
    /// Compares the string obtained from klr(c) with psz, ignoring case, and returns the _wcsicmp
    /// result.
    /// </summary>
    internal static int mll(ATL.hv* c, char* psz)
    {
        // A null psz makes mjo return 0, which leads to jup being called with a failure code
        // before any comparison.
        if (mjo(psz, int.MaxValue) == 0)
            jup(unchecked((int)0x80004005));

        int result;
        result = mjq(klr((ATL.aw*)c), psz);

        return result;
    }

    /// <summary>
    /// Same prefix-length scan as mga: for "a/b/c" the last '/' is at index 3, so the result is 4.
    /// </summary>
    internal static uint mlm(char* lpszPathName)
    {
        uint uiReturn;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            for (; (*(ushort*)(pszCitr)) != 0; pszCitr = pszNext)
            {
                pszNext = CharNextW(pszCitr);
                var pwszCurrChar16 = *(pszCitr);
                if (pwszCurrChar16 == '\\' || pwszCurrChar16 == '/' || pwszCurrChar16 == ':')
                    pszLastSeparator = pszNext;
            }
            uiReturn = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiReturn=(uint)0;
        }
        return (uiReturn);
    }

    /// <summary>
    /// Zeroes 0x800 (2048) bytes starting at pinDir; the struct must have that much room from
    /// pinDir onward.
    /// </summary>
    internal static void mlu(CDigRFv4GpioData* c, int portHandle)
    {
        memset(&(c->pinDir), 0, 0x800);
        // mlt runs after the zeroing and before otNums is cleared, so any value it leaves in
        // otNums is reset to 0.
        mlt(c, portHandle);
        c->otNums = 0;
    }

    /// <summary>
    /// Same prefix-length scan as mga; the explicit (ushort) casts on the separators do not change
    /// which characters match.
    /// </summary>
    internal static uint mlv(char* lpszPathName)
    {
        uint uiResult;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            for (; *(ushort*)(pszCitr) != 0; pszCitr = pszNext)
            {
                pszNext = CharNextW(pszCitr);

                ushort pwszCurrChar16 = *(pszCitr);
                if (pwszCurrChar16 == (ushort)'\\' || pwszCurrChar16 == (ushort)'/' || pwszCurrChar16 == (ushort)':')
                    pszLastSeparator = pszNext;
            }
            uiResult = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiResult=(uint)0;
        }

        return uiResult;
    }

    /// <summary>
    /// Initializes every sub-block of the port properties in place and returns c, so the call can
    /// be chained. Downlink and uplink link states share one initializer, mma, and both get the
    /// same zeroed counters.
    /// </summary>
    internal static SagDigRFPortProperties* mlw(SagDigRFPortProperties* c)
    {
        mlx(&c->v4);
        mly(&(c->common_));
        mlz(&(c->gpio));
        mma(&(c->DownLink));
        mma(&(c->UpLink));
        return c;
    }

    /// <summary>
    /// Resets the V4 block to fixed defaults and returns c. Channel, power level, HilType,
    /// BandwidthDetectThreshold and DownlinkFrameUptime start at 1, BER_LatencyTarget at 4 and
    /// CapturePostTriggerLatency at 181; the debug, count and error fields start at 0.
    /// </summary>
    internal static SagDigRFPortProperties.SagDigRFv4* mlx(SagDigRFPortProperties.SagDigRFv4* c)
    {
        c->VccMapping = 0;
        c->PowerMode = 0;
        c->RFChannel = 1;
        c->RFPowerLevel = 1;
        c->BER_LatencyTarget = 4;
        c->HilType = 1;
        c->DownlinkControlBandwidth = 0;
        c->UplinkControlBandwidth = 0;
        c->TriggerDioMask = 0;
        c->CapturePostTriggerLatency = 181;
        c->DownlinkEncodeDebugState = 0;
        c->DownlinkDecodeDebugState = 0;
        c->DownlinkFrameCount = 0;
        c->UplinkDecodeDebugState = 0;
        c->UplinkHDLCCount = 0;
        c->UplinkEncodeDebugState = 0;
        c->bEncodeDownlinkDiagnostic = 0;
        c->DownlinkControlTS = 0;
        c->DownlinkControlTsSide = 0;
        c->DownlinkControlNumOfBits = 0;
        c->DownlinkControlDataLength = 0;
        c->BandwidthDetectThreshold = 1;
        c->DownlinkFrameUptime = 1;
        c->DownlinkContainsUnrecoverableErrors = 0;
        c->DownlinkContainsCriticalErrors = 0;
        c->DownlinkContainsSeuErrors = 0;
        c->DownConversionMode = 0;
        c->uiRFBandwidth = 0;

        // Writes eight trigger-edge slots and three LVDS reference-clock slots; the arrays must
        // hold at least 8 and 3 entries.
        for (int i = 0; i < 8; i++)
            c->triggerEdge[i] = EDIGRFTriggerMode.TriggerOnAsyncRisingEdge;

        for (int i = 0; i < 3; i++)
            c->lvdsRefClkFreq[i] = EDIGRFLvdsRefClkFreq.LvdsRefClkFreqUnknown;
        return c;
    }

    /// <summary>
    /// Resets the common capture block; every field is 0 except CaptureDuration, which starts at
    /// 100.
    /// </summary>
    internal static SagDigRFPortProperties.SagDigRFCommon* mly(SagDigRFPortProperties.SagDigRFCommon* c)
    {
        c->CaptureMode = 0;
        c->RFSampleRate = 0;
        c->ConnectorCapture = 0;
        c->HardwareRequestType = 0;
        c->CaptureAttenuation = 0;
        c->ConnectorPower = 0;
        c->CaptureDuration = 100;
        c->RXICaptue = 0;
        return c;
    }

    /// <summary>
    /// Resets the GPIO block: manual and debug fields are cleared, while the connector trigger
    /// starts on GPIO 4, configured as an output.
    /// </summary>
    internal static SagDigRFPortProperties.SagDigRFGpio* mlz(SagDigRFPortProperties.SagDigRFGpio* c)
    {
        c->GPIODebug = 0;
        c->LCPAManualHigh = 0;
        c->LCPAManualLow = 0;
        c->LCPAManualMask = 0;
        c->LCPAManualEnable = 0;
        c->TriggerDio = 0;
        c->ConnectorTriggerGPIO = 4;
        c->ConnectorTriggerLevel = (int)EDIGRFGPIOMode.EDIGRFGPIOOutput;
        return c;
    }

    /// <summary>
    /// Clears both CRC counters of one link-state block; used for both the downlink and the uplink.
    /// </summary>
    internal static  SagDigRFPortProperties.SagDigRFV4LinkState* mma(SagDigRFPortProperties.SagDigRFV4LinkState*c)
    {
        c->CRCI = 0;
        c->CRCBad_ = 0;
        return c;
    }
    /// <summary>
    /// Stores the I2C manager pointer in c and clears m_bFirstTime, then returns c.
    /// </summary>
    internal static GPIOCommunication* mmb( GPIOCommunication* c,I2CCommManager* pI2CCommManager)
    {
        c->m_pI2CCommManager = pI2CCommManager;
        c->m_bFirstTime = 0;

        return c;
    }
    internal static void mmc(GPIOCommunication* c)
    {
    }
    /// <summary>
    /// Returns HRESULT.SPT_HANDLE_ERROR whatever the port, bank or Vcc passed in.
    /// </summary>
    internal static int mmo(GPIOCommunication* c, int portHandle, EDIGRFGPIOBank bank, EDIGRFGPIOVcc vcc)
    {
        EDIGRFGPIOVcc edigrfVcc;
        ushort edigrfGpioBank;
        int edigrfRscPortHandle;

        uint uiValue;
        uiValue = 0;

        edigrfGpioBank = 0;
        edigrfRscPortHandle = 0;
        edigrfVcc = vcc;

        var result = (int)HRESULT.SPT_HANDLE_ERROR;
        return result;
    }

    /// <summary>
    /// Same prefix-length scan as mga: "C:\\x" gives 3, since the last separator '\\' is at index
    /// 2.
    /// </summary>
    internal static uint mmp(char* lpszPathName)
    {
        uint uiReturn;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            for (; (*(ushort*)(pszCitr)) != 0; pszCitr = pszNext)
            {
                pszNext = CharNextW(pszCitr);
                var pwszCurrChar16 = *(pszCitr);
                if (pwszCurrChar16 == (ushort)'\\' || pwszCurrChar16 == (ushort)'/' || pwszCurrChar16 == (ushort)':')
                    pszLastSeparator = pszNext;
            }
            uiReturn = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiReturn = 0;
        }
        return uiReturn;
    }

    internal static LicenseManager* mmq(LicenseManager* c)
    {
        return c;
    }
    internal static void mmr(LicenseManager* c)
    {
    }

    /// <summary>
    /// Same prefix-length scan as mga; a path ending in a separator, such as "dir/", returns its
    /// full length, 4.
    /// </summary>
    internal static uint mmw(char* lpszPathName)
    {
        uint uiReturn;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            for (; (*(ushort*)(pszCitr)) != 0; pszCitr = pszNext)
            {
                pszNext = CharNextW(pszCitr);
                var pwszCurrChar16 = *(pszCitr);
                if (pwszCurrChar16 == (ushort)'\\' || pwszCurrChar16 == (ushort)'/' || pwszCurrChar16 == (ushort)':')
                    pszLastSeparator = pszNext;
            }
            uiReturn = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiReturn = 0;
        }
        return uiReturn;
    }

    internal static CSptLicense* mmx(CSptLicense* c)
    {
        return c;
    }
    internal static void mmy(CSptLicense* c)
    {
    }

    /// <summary>
    /// Copies 8 bytes (two 32-bit words) from code into crypt, then lets mnh transform crypt in
    /// place. Both buffers must hold at least two uints, and code itself is not changed. The result
    /// is EEC_OK whatever mnh does.
    /// </summary>
    internal static CSptLicense.EErrCode mne(uint* code, uint* crypt)
    {
        memcpy(crypt, code, 8);

        mnh(crypt);

        CSptLicense.EErrCode Result;
        Result = CSptLicense.EErrCode.EEC_OK;
        return Result;
    }

    /// <summary>
    /// Transforms the two 32-bit words in v in place, using the four 32-bit words in k as the key.
    /// Each of the 32 rounds adds the constant to sum and then updates v0 from v1 and after that v1
    /// from the new v0. All arithmetic wraps modulo 2^32 inside the unchecked block.
    /// </summary>
    internal static void mng(uint* v, uint* k)
    {
        uint v0, v1, sum, k0, k1, k2, k3;
        ulong n;

        v0 = v[0];
        v1 = v[1];

        sum = 0;

        unchecked
        {
            uint delta = (uint)0x9E3779B9;

            k0 = k[0];
            k1 = k[1];
            k2 = k[2];
            k3 = k[3];
            n = 32;
            // n-- > 0 tests before decrementing, so the body runs exactly 32 times.
            while (n-- > 0)
            {
                sum += delta;
                v0 += unchecked(((v1 << 4) + k0) ^ (v1 + sum) ^ ((v1 >> 5) + k1));
                // v1 has to use the v0 already updated in this round; swapping these two lines
                // would give a different output.
                v1 += unchecked(((v0 << 4) + k2) ^ (v0 + sum) ^ ((v0 >> 5) + k3));
            }
        }

        v[0] = v0;
        v[1] = v1;
    }

    /// <summary>
    /// Returns true when mnk accepts swPkg. mnj is only consulted, and its answer returned, when
    /// mnk returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mni(uint* swPkg)
    {
        if (mnk(swPkg)==false)
            return mnj(swPkg);

        return true;
    }

    /// <summary>
    /// Same prefix-length scan as mga; an empty string never enters the loop and returns 0.
    /// </summary>
    internal static uint mnm(char* lpszPathName)
    {
        uint uiReturn;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            for (; (*(ushort*)(pszCitr)) != 0; pszCitr = pszNext)
            {
                pszNext = CharNextW(pszCitr);
                var pwszCurrChar16 = *(pszCitr);
                if (pwszCurrChar16 == (ushort)'\\' || pwszCurrChar16 == (ushort)'/' || pwszCurrChar16 == (ushort)':')
                    pszLastSeparator = pszNext;
            }
            uiReturn = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiReturn = 0;
        }
        return (uiReturn);
    }

    /// <summary>
    /// Clears the trigger counters for two groups of four: index i*4+j runs from 0 (i=0, j=0) to 7
    /// (i=1, j=3). Each of the three arrays must hold at least 8 entries and UsbDevCount at least
    /// 2. Returns c.
    /// </summary>
    internal static TriggerMechanismHandler* mnn(TriggerMechanismHandler* c)
    {
        for(int i = 0; i <= 1; i++)
        {
            for(int j = 0;j <= 3;j++)
            {
                c->triggerUserTimeCount[i * 4 + j] = 0;
                c->triggerDeviceTimeCount[i * 4 + j] = 0;
                c->triggerDeviceDetect[i * 4 + j] = 0;
            }

            c->UsbDevCount[i] = 0;
        }

        return c;
    }
    internal static void mno(TriggerMechanismHandler* c)
    {
    }
    /// <summary>
    /// Stores the I/O driver pointer in m_ptrIORdriver for later use, and returns 0.
    /// </summary>
    internal static int mnp(TriggerMechanismHandler* c, PhoenixIOCommunication* ptrIODriver)
    {
        c->m_ptrIORdriver = ptrIODriver;
        int Result;
        Result = 0;
        return Result;
    }

    /// <summary>
    /// Same prefix-length scan as mga; a drive-relative path such as "D:name" returns 2 because ':'
    /// counts as a separator.
    /// </summary>
    internal static uint mnv(char* lpszPathName)
    {
        uint uiReturn;
        char* pszNext;
        char* pszLastSeparator;
        char* pszCitr;

        pszLastSeparator = lpszPathName;
        pszCitr = lpszPathName;

        if (lpszPathName != null)
        {
            for (; (*(ushort*)(pszCitr)) != 0; pszCitr = pszNext)
            {
                pszNext = CharNextW(pszCitr);

                ushort pwszCurrChar16 = *pszCitr;

                if (pwszCurrChar16 == '\\' || pwszCurrChar16 == '/' || pwszCurrChar16 == ':')
                    pszLastSeparator = pszNext;
            }
            uiReturn = (uint)(pszLastSeparator - lpszPathName);
        }
        else
        {
            uiReturn = 0;
        }

        return uiReturn;
    }

    /// <summary>
    /// Wraps the CRT _localtime64. The tm it returns is shared CRT storage that later calls may
    /// overwrite, so copy it before the next call.
    /// </summary>
    internal static tm* mnw(long* _Time)
    {
        tm* Result;
        Result = _localtime64(_Time);
        return Result;
    }

    /// <summary>
    /// Wraps the CRT _time64: returns the current time and, when _Time is non-null, also stores it
    /// there.
    /// </summary>
    internal static long mnx(long* _Time)
    {
        long Result;
        Result = _time64(_Time);
        return Result;
    }

    /// <summary>
    /// The data-lane flags, the probe flag, the connection type and the device type each have a
    /// plain setter and getter that write or read one field of c.
    /// </summary>
    internal static void moc(UKKOIODriverCommunication* c, [MarshalAs(UnmanagedType.U1)] bool a_bValue)
    {
        c->m_bDataLaneLossDetect = a_bValue;
    }
    internal static void mod(UKKOIODriverCommunication* c,[MarshalAs(UnmanagedType.U1)] bool a_bValue)
    {
        c->m_bDataLaneFuncFlag = a_bValue;
    }
    internal static void moe(UKKOIODriverCommunication* c,[MarshalAs(UnmanagedType.U1)] bool a_bValue)
    {
        c->m_bDataLaneNoPktRecvConfirm = a_bValue;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mof(UKKOIODriverCommunication* c)
    {
         var result =c->m_bDataLaneLossDetect;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mog(UKKOIODriverCommunication* c)
    {
        var result = c->m_bDataLaneFuncFlag;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool moh(UKKOIODriverCommunication* c)
    {
        var result = c->m_bDataLaneNoPktRecvConfirm;
        return result;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool moi(UKKOIODriverCommunication* c)
    {
        var result = c->m_bProbe;
        return result;
    }
    internal static void moj(UKKOIODriverCommunication* c,SPPUHostConnectionType a_enConType)
    {
        c->m_enHostConnectionType = a_enConType;
    }

    internal static SPPUHostConnectionType mok(UKKOIODriverCommunication* c)
    {
        return c->m_enHostConnectionType;
    }
    internal static void mol(UKKOIODriverCommunication* c,SPPUDeviceType a_enDevType)
    {
        c->m_enDeviceType = a_enDevType;
    }
    internal static SPPUDeviceType mom(UKKOIODriverCommunication* c)
    {
        return c->m_enDeviceType;
    }

    internal static void mon(UKKOIODriverCommunication* c, [MarshalAs(UnmanagedType.U1)] bool a_bValue)
    {
        c->m_bProbe = a_bValue;
    }
    internal static int mqf(UKKOIODriverCommunication* c,int portHandle)
    {
        var retValue = 0;

        var result = retValue;

        return result;
    }

    /// <summary>
    /// When a nonzero m_uiDeviceId is stored and differs from *portHandle, it replaces *portHandle.
    /// The return is false only when the resulting handle is 0. For example, a stored id of 3 with
    /// handle 7 turns the handle into 3 and returns true. A stored id of 0 with handle 0 leaves it
    /// unchanged and returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool mqg(UKKOIODriverCommunication* c,int*portHandle)
    {
        if(c->m_uiDeviceId!=0 && c->m_uiDeviceId !=*portHandle)
        {
            *portHandle = c->m_uiDeviceId;
        }

        var retValue = true;
        if (*portHandle == 0)
            retValue = false;
        return retValue;
    }

    /// <summary>
    /// Sets or clears one bit of reservedSwCodeFlags, chosen by the flag's enum value. With flag
    /// value 3 and true, the first line clears bit 3 (mask ~8) and the second ORs in 8. C# takes
    /// int shift counts modulo 32, so enum values of 32 or more reuse low bits.
    /// </summary>
    internal static void mqi(UKKOIODriverCommunication* c,int portHandle, [MarshalAs(UnmanagedType.I4)]EDIGRFSWCodeFlags eSWCodeFlag, [MarshalAs(UnmanagedType.U1)] bool bFlagValue)
    {
        c->reservedSwCodeFlags = ( c->reservedSwCodeFlags & ~( 1 << (int)eSWCodeFlag ) );
        // ANDing with the same one-bit mask keeps the OR from touching any bit other than the
        // chosen one.
        c->reservedSwCodeFlags = c->reservedSwCodeFlags | (( (bFlagValue ? 1 : 0) << (int)eSWCodeFlag ) & ( 1 << (int)eSWCodeFlag ));
    }

    /// <summary>
    /// Same clear-then-set bit update as mqi, applied to reservedLicenseOptions and indexed by the
    /// license option's enum value.
    /// </summary>
    internal static void mqo(UKKOIODriverCommunication* c, int portHandle,[MarshalAs(UnmanagedType.I4)] EDIGRFSWLicenseOptions eLicenseOptions, [MarshalAs(UnmanagedType.U1)] bool bLicenseValue)
    {
        c->reservedLicenseOptions = ( c->reservedLicenseOptions & ~( 1 << (int)eLicenseOptions ) );
        c->reservedLicenseOptions = c->reservedLicenseOptions | (( (bLicenseValue ? 1 : 0) << (int)eLicenseOptions ) & ( 1 << (int)eLicenseOptions ));
    }

    internal static void mqv(UKKOIODriverCommunication* c,int deviceNo)
    {
    }

    /// <summary>
    /// Translates the LFT connection type into the SPPU one. The internal USB type maps to
    /// USB_GEN2, and Gen3, Gen3_1 and PCIe map to their counterparts. Any other input falls through
    /// and returns default(SPPUHostConnectionType), the enum's zero value.
    /// </summary>
    internal static SPPUHostConnectionType mrd(UKKOIODriverCommunication* c, LFTHostConnectionType connecType)
    {
        SPPUHostConnectionType Result = default(SPPUHostConnectionType);
        LFTHostConnectionType funcParam = connecType;

        if (funcParam == LFTHostConnectionType.LHCTypeUsbInternal)
        {
            Result = SPPUHostConnectionType.HOST_CONNECTION_TYPE_USB_GEN2;
        }
        else if (funcParam == LFTHostConnectionType.LHCTypeUsbGen3)
        {
            Result = SPPUHostConnectionType.HOST_CONNECTION_TYPE_USB_GEN3;
        }else if (funcParam== LFTHostConnectionType.LHCTypeUsbGen3_1)
        {
            Result = SPPUHostConnectionType.HOST_CONNECTION_TYPE_USB_GEN3_1;
        }
        else if (funcParam == LFTHostConnectionType.LHCTypePcie)
        {
            Result = SPPUHostConnectionType.HOST_CONNECTION_TYPE_PCIE;
        }

        return Result;
    }

}
