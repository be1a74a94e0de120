using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SourceWaveformServices;

namespace Phoenix.Utilities.SignalInserterWrapper
{
    /// <summary>
    /// Keeps the settings of the latest FrameworkGenerate call in fields, so GetPacketPayload sees
    /// the IQPair and IQWord values that call parsed.
    /// </summary>
    public class PhoenixSignalInserterWrapper
    {
        #region Attributes
        #endregion  // Attributes

        #region Variables
        int m_nIQWord;                              // I/Q word
        /// <summary>
        /// I/Q pairs per packet, so a packet carries twice this many values.
        /// </summary>
        int m_nIQPair;                              // I/Q pair
        int m_nPayloadSize;                         // Payload size to make space for training sequence/symbol data
        static int m_nFillerSymbol = 0;             // Filler symbols are used to fill up the space for training sequence/symbol data
        int m_nNumPostSymbols;                      // Number of symbols after IQ Word
        int m_nNumPreSymbols;                       // Number of symbols before IQ Word
        bool m_bIsGsmEnabled;                       // True, if GSM is Enabled
        bool bSymbolOutput;                         // True, if Symbol option is enabled
        bool m_bEnableDtx;                          // True, if DTX is Enabled
        /// <summary>
        /// When this is exactly 1.0, text-file values are stored as read, with no sign conversion
        /// and no scaling.
        /// </summary>
        decimal m_decScaleIQ = 0.0M;                // Scale IQ value
        private enum EagMarkerType
        {
            MARKER_TYPE_RF_BLANKING = 0,
            MARKER_TYPE_ON_OFF_TIMESLOT
        };
        #endregion  // Variables

        #region Constructor
        public PhoenixSignalInserterWrapper()
        {
            m_nIQWord = 0;                          // I/Q word
            m_nIQPair = 0;                          // I/Q pair
            m_nPayloadSize = 0;
            bSymbolOutput = false;
            m_nNumPostSymbols = 0;                  // Number of symbols after IQ Word
            m_nNumPreSymbols = 0;                   // Number of symbols before IQ Word
            m_bEnableDtx = false;                   // True, if DTX is Enabled
        }
        #endregion // Constructor

        #region Methods

        /// <summary>
        /// Needs the keys IQFilePath, IQPair, IQWord, IsGsmEnabled, ContinousMode and ScaleIQ; a
        /// missing key throws KeyNotFoundException and bad text throws from Parse. nNumPackets is
        /// only incremented, so the caller's starting value is added to.
        /// </summary>
        public void FrameworkGenerate(Dictionary<string, string> dictIQSignalData, ref string p_strPayload, ref int nNumSamples, ref int nNumPackets)
        {
            p_strPayload = string.Empty;
            List<int> locListOfSamples = new List<int>();
            List<byte> locMarkerList = new List<byte>();
            int locNumerOfSamples = 0;

            string strIQFilePath = dictIQSignalData["IQFilePath"];
            m_nIQPair = int.Parse(dictIQSignalData["IQPair"]);
            m_nIQWord = int.Parse(dictIQSignalData["IQWord"]);
            m_bIsGsmEnabled = Convert.ToBoolean(dictIQSignalData["IsGsmEnabled"]);
            if (m_bIsGsmEnabled)
            {
                // PreValue and PostValue are read only when GSM is enabled, so they may be absent
                // otherwise.
                m_nNumPreSymbols = int.Parse(dictIQSignalData["PreValue"]);
                m_nNumPostSymbols = int.Parse(dictIQSignalData["PostValue"]);
            }
            m_bEnableDtx = bool.Parse(dictIQSignalData["ContinousMode"]);
            m_decScaleIQ = decimal.Parse(dictIQSignalData["ScaleIQ"]);
            string strCurLine = string.Empty;
            string strLine = string.Empty;
            #region Code Framework
            // With an empty path nothing is read: the payload stays empty, nNumPackets is
            // unchanged and nNumSamples ends as 0.
            if (!string.IsNullOrEmpty(strIQFilePath))
            {
                // Read file
                int i = 0, j = 0,k= 0;
                int nIqWord =  m_nIQWord ;
                int[] arrRangeMask = new int[] { 0x1, 0x3, 0x7, 0xF, 0x1f, 0x3f, 0x7f, 0xff,  0x1ff, 
                                                0x3ff, 0x7ff, 0xfff, 0x1fff, 0x3fff, 0x7fff, 0xffff,  0x1ffff, 
                                                0x3ffff, 0x7ffff, 0xfffff };  

                // The comparison is case-sensitive, so a ".WFM" extension goes to the text reader.
                if (Path.GetExtension(strIQFilePath) == ".wfm")
                {
                    byte[] iqArrayInByte = null;
                    byte[] markersArrayInByte = null;
                    int licenseGroupNumber = 9;
                    AcclLicenseType accType = AcclLicenseType.NodeLockOnlyLicense;
                    try
                    {
                        int loopingCnt = 0;
                        // The explorer must be initialised before Analyse and the fetch calls that
                        // follow.
                        SourceWfmExplorer.Initialize(accType, licenseGroupNumber);
                        // The counter makes this loop body run exactly once.
                        while (loopingCnt < 1)
                        {
                            loopingCnt++;
                            string filePath = strIQFilePath;
                            WaveformFileInfo wfInfo = new WaveformFileInfo();
                            WfmHeaderDescription wfmHeaderDescription = new WfmHeaderDescription();
                            byte[] appWrittenData = null;
                            int retVal = SourceWfmExplorer.Analyse(filePath, wfInfo,
                                wfmHeaderDescription, ref appWrittenData);

                            if (retVal == 0)
                            {
                                int totalNoOfBytes = ((int)wfInfo.IqDataLength * 4);

                                while (totalNoOfBytes > 0)
                                {
                                    int nCurrentFetch = totalNoOfBytes;
                                    // Reads at most 245760 bytes per pass; for IqDataLength 100000
                                    // the 400000 bytes come as 245760 and then 154240.
                                    if (totalNoOfBytes >= (1024 * 240))
                                        nCurrentFetch = (1024 * 240);
                                    int numberOfBytesInOneSamples = (nCurrentFetch / 4);
                                    iqArrayInByte = new byte[nCurrentFetch];
                                    // One marker byte per sample, so a quarter of the I/Q byte
                                    // count.
                                    markersArrayInByte = new byte[numberOfBytesInOneSamples];

                                    SourceWfmExplorer.GetDecipherIQData(iqArrayInByte);
                                    SourceWfmExplorer.GetDecipherMarker(markersArrayInByte);

                                    //Remaining byte count in file
                                    totalNoOfBytes -= nCurrentFetch;

                                    #region Fill I,Q Data in Lists

                                    for (int nByte = 0; nByte < iqArrayInByte.Length; nByte += 2)
                                    {
                                        locListOfSamples.Add(BitConverter.ToInt16(iqArrayInByte, nByte));
                                    }

                                    foreach (byte mark in markersArrayInByte)
                                    {
                                        locMarkerList.Add(mark);
                                    }

                                    #endregion Fill I,Q Data in Lists
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Callers get a plain Exception carrying only the original message.
                        throw new Exception(ex.Message);
                    }
                }

                else
                {

                    // FileShare.ReadWrite lets the file stay open for writing elsewhere while it
                    // is read.
                    using (FileStream fs = File.Open(strIQFilePath, FileMode.Open, FileAccess.Read,
                        FileShare.ReadWrite))
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            while ((strLine = sr.ReadLine()) != null)
                            {
                                #region Read I,Q Value from file

                                strLine.TrimStart();
                                string[] arrIQValue = strLine.Split('\t');
                                // Lines with fewer than two tab-separated fields are skipped;
                                // extra fields are ignored.
                                if (arrIQValue.Length < 2)
                                {
                                    continue;
                                }
                                string strI = arrIQValue[0].Trim();
                                string strQ = arrIQValue[1].Trim();
                                i = int.Parse(strI);
                                j = int.Parse(strQ);
                                locNumerOfSamples++;
                                if (m_decScaleIQ != 1.0M)
                                {
                                    // Subtraction binds tighter than the shift, so this tests bit
                                    // IQWord-1, the sign bit of an IQWord-bit two's-complement
                                    // code.
                                    int iBit = i >> nIqWord - 1;
                                    k = j >> nIqWord - 1;

                                    // Turns a set sign bit into a negative int. With IQWord 4 and
                                    // i = 14 (1110): 13, inverted and masked gives 0010, the
                                    // cleared top bit leaves 2, and negation gives -2.
                                    if (iBit == 1)
                                    {
                                        i--;
                                        i = ~i;
                                        i = i & arrRangeMask[(nIqWord) - 1];
                                        i = i & (~(1 << (nIqWord - 1))); // to make MSb of the nIqWord value as 0
                                        i = -i;
                                    }
                                    // Same conversion for Q, using k as its sign bit.
                                    if (k == 1)
                                    {
                                        j--;
                                        j = ~j;
                                        j = j & arrRangeMask[(nIqWord) - 1];
                                        j = j & (~(1 << (nIqWord - 1))); // to make MSb of the nIqWord value as 0
                                        j = -j;
                                    }
                                    // The decimal product is truncated toward zero by the cast, so
                                    // -2 scaled by 0.75 gives -1.
                                    i = (int)(i * m_decScaleIQ);
                                    j = (int)(j * m_decScaleIQ);
                                }
                                locListOfSamples.Add(i);
                                locListOfSamples.Add(j);

                                #endregion Read I,Q Value from file
                            }
                        }
                    }
                }
                bool blnDoneInserting = false;
                if (bSymbolOutput)
                {

                    while (!blnDoneInserting)
                    {
                        int i32DoneStartIndex = 0;
                        int indexSlot = 0;
                        bool insertPre = false;
                        int[] arrSlotEndIndex = new int[] { 156, 312, 468, 624, 781, 937, 1093, 1249 }; //end index of the slots (both start & End index below in GetFramePayload are inclusive)
                        int numSymbolsProcessed = 0;

                        try
                        {
                            // Passes arrSlotEndIndex[0] by reference, so the callee can change
                            // that array element in place.
                            blnDoneInserting = GetFramePayload(locListOfSamples, ref i32DoneStartIndex, ref arrSlotEndIndex[indexSlot], locMarkerList, insertPre, ref numSymbolsProcessed);
                        }
                        catch (Exception ex)
                        {
                            throw new Exception(ex.Message);
                        }
                    }
                }
                else
                {
                    int nSampleIndex = 0;
                    while (!blnDoneInserting)
                    {
                        // Choose 8PSK
                        bool b8Psk = false;
                        // The shared index carries across calls, so each call returns the next
                        // packet, and an empty string means every value has been used.
                        string strPayload = GetPacketPayload(locListOfSamples, ref nSampleIndex);
                        if (strPayload.Length > 0)
                        {
                            // A packet is left out only when DTX and 8PSK both hold; with b8Psk
                            // false here, each non-empty packet is appended and counted.
                            if (!(m_bEnableDtx & b8Psk))
                            {
                                p_strPayload += strPayload;
                            }
                            nNumPackets++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }
            // Counts I/Q pairs; for a .wfm file this matches IqDataLength.
            nNumSamples = locListOfSamples.Count / 2;
            #endregion // Code Framework
        }

        /// <summary>
        /// Packs the next packet, IQPair I/Q pairs of IQWord bits each, most significant bit first, into a payload
        /// of hexadecimal digits, and moves the sample index past it; an empty payload once the samples are used up.
        /// </summary>
        private string GetPacketPayload(List<int> listOfSamples, ref int sampleIndex)
        {
            // The final packet may hold fewer values than a full one.
            int nPacketSamples = Math.Min(m_nIQPair * 2, listOfSamples.Count - sampleIndex);
            if (nPacketSamples <= 0)
            {
                return string.Empty;
            }
            // Sized for a full packet and rounded up to whole bytes: IQPair 3 and IQWord 12 give
            // 72 bits, so 9 bytes. A short final packet leaves trailing zero bytes, so every
            // payload has the same length.
            byte[] arrPayload = new byte[(m_nIQPair * 2 * m_nIQWord + 7) / 8];
            int nBit = 0;
            for (int nSample = 0; nSample < nPacketSamples; nSample++)
            {
                int nCode = listOfSamples[sampleIndex + nSample];
                for (int nBitOfWord = m_nIQWord - 1; nBitOfWord >= 0; nBitOfWord--, nBit++)
                {
                    // Only the low IQWord bits are taken, so a negative value contributes its
                    // two's-complement bits.
                    if (((nCode >> nBitOfWord) & 1) == 1)
                    {
                        // Bit positions fill each byte from its top bit: nBit 10 sets 0x20 in byte
                        // 1.
                        arrPayload[nBit / 8] |= (byte)(0x80 >> (nBit % 8));
                    }
                }
            }
            sampleIndex += nPacketSamples;
            // Gives two uppercase hex digits per byte.
            return Convert.ToHexString(arrPayload);
        }

        private bool GetFramePayload(List<int> listOfSamples, ref int startIndex, ref int slotEndIndex, List<byte> markerList, bool insertPre, ref int numSymbolsProcessed)
        {
            return false;
        }
        #endregion //-Methods
    }
}
