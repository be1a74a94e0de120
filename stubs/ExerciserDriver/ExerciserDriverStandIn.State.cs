// Stand-in for the exerciser hardware and its COM driver: the state of the in-memory modules and links.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Interop.JalnoLor;

namespace Phoenix.Stubs.ExerciserDriver
{
    public partial class ExerciserDriverStandIn
    {
        #region State

        /// <summary>HRESULT of a bad handle, index or argument.</summary>
        private const int E_INVALIDARG = unchecked((int)0x80070057);
        /// <summary>HRESULT of a call made before the session is open, or of a refused licence.</summary>
        private const int E_FAIL = unchecked((int)0x80004005);

        /// <summary>Environment variable holding the number of modules the stand-in reports (1 when unset).</summary>
        public const string STR_MODULES_SETTING = "PHOENIX_DRIVER_MODULES";

        private class Module
        {
            public int m_nModuleNumber;
            public EDIGRFModuleType m_eType;
            public readonly List<int> m_lstPorts = new List<int>();
        }

        private class Frame
        {
            public byte[] m_arrPayload;
            public int m_nWaitTime = -1;
            public readonly Dictionary<EDIGRFConfigParams, uint> m_dictConfig = new Dictionary<EDIGRFConfigParams, uint>();
            public readonly Dictionary<EDIGRFConfigSIParams, uint> m_dictSIConfig = new Dictionary<EDIGRFConfigSIParams, uint>();
            public int[] m_arrJump;
        }

        private class DataChannel
        {
            public readonly Dictionary<EDIGRFV4DataChannelParam, int> m_dictParams = new Dictionary<EDIGRFV4DataChannelParam, int>();
            public readonly List<byte[]> m_lstPayloads = new List<byte[]>();
            public readonly List<Dictionary<EDIGRFInstructionParams, uint>> m_lstInstructions = new List<Dictionary<EDIGRFInstructionParams, uint>>();
            public readonly List<int[]> m_lstLoops = new List<int[]>();
        }

        private class Port
        {
            public Module m_objModule;
            public readonly Dictionary<EDIGRFLinkProp, int> m_dictLinkProps = new Dictionary<EDIGRFLinkProp, int>();
            public readonly Dictionary<EDIGRFPatternMatchDirection, uint[]> m_dictTriggerPatterns = new Dictionary<EDIGRFPatternMatchDirection, uint[]>();
            public int m_nTriggerInAction;
            public readonly DataChannel[] m_arrChannels = { new DataChannel(), new DataChannel() };
            public readonly List<Frame> m_lstFrames = new List<Frame>();
            public readonly List<Dictionary<EDIGRFFrameConfigInstrParams, int>> m_lstCLCInstructions = new List<Dictionary<EDIGRFFrameConfigInstrParams, int>>();
            public readonly List<Frame> m_lstSIFrames = new List<Frame>();
            public readonly Dictionary<EDIGRFGPIOBank, int[]> m_dictGPIOProps = new Dictionary<EDIGRFGPIOBank, int[]>();
            public readonly List<int[]> m_lstGPIOData = new List<int[]>();
            public int[] m_arrGPIOPins = new int[2];
            public bool m_bIsTxRunning, m_bIsSIRunning, m_bIsRxRunning, m_bIsGPIORunning;
            public readonly List<byte[]> m_lstCapturedTx = new List<byte[]>();
            public readonly List<byte[]> m_lstCapturedRx = new List<byte[]>();
            public readonly Dictionary<int, List<byte[]>> m_dictCapturedPayloads = new Dictionary<int, List<byte[]>>();
            public readonly Dictionary<EDIGRFStatisticCounterStatus, uint> m_dictCounters = new Dictionary<EDIGRFStatisticCounterStatus, uint>();
            public readonly Dictionary<EDIGRFStatisticCounterStatus, uint> m_dictSnapshot = new Dictionary<EDIGRFStatisticCounterStatus, uint>();
            public readonly Dictionary<long, uint> m_dictRegisters = new Dictionary<long, uint>();
        }

        private bool m_bIsSessionOpen;
        private readonly Dictionary<int, Module> m_dictModules = new Dictionary<int, Module>();
        private readonly Dictionary<int, Port> m_dictPorts = new Dictionary<int, Port>();

        #endregion

        #region Helpers

        private static COMException Error(string p_strMessage, int p_nHResult = E_INVALIDARG)
        {
            return new COMException(p_strMessage, p_nHResult);
        }

        private int ModuleCount
        {
            get
            {
                int nCount;
                return int.TryParse(Environment.GetEnvironmentVariable(STR_MODULES_SETTING), out nCount) ? nCount : 1;
            }
        }

        private void CheckSession()
        {
            if (!m_bIsSessionOpen)
            {
                throw Error("The session is not open.", E_FAIL);
            }
        }

        private Module GetModule(int p_nModuleID)
        {
            Module objModule;
            if (!m_dictModules.TryGetValue(p_nModuleID, out objModule))
            {
                throw Error("Bad module ID " + p_nModuleID + ".");
            }
            return objModule;
        }

        private Port GetPort(int p_nPortHandle)
        {
            Port objPort;
            if (!m_dictPorts.TryGetValue(p_nPortHandle, out objPort))
            {
                throw Error("Bad port handle " + p_nPortHandle + ".");
            }
            return objPort;
        }

        private DataChannel GetChannel(int p_nPortHandle, EDIGRFV4DataChannelID p_eChannel)
        {
            Port objPort = GetPort(p_nPortHandle);
            if ((int)p_eChannel < 0 || (int)p_eChannel >= objPort.m_arrChannels.Length)
            {
                throw Error("Bad data channel " + p_eChannel + ".");
            }
            return objPort.m_arrChannels[(int)p_eChannel];
        }

        private static T GetItem<T>(List<T> p_lstItems, int p_nIndex, string p_strWhat)
        {
            if (p_nIndex < 0 || p_nIndex >= p_lstItems.Count)
            {
                throw Error("Bad " + p_strWhat + " index " + p_nIndex + ".");
            }
            return p_lstItems[p_nIndex];
        }

        private static void Count(Port p_objPort, EDIGRFStatisticCounterStatus p_eCounter, int p_nCount)
        {
            uint unValue;
            p_objPort.m_dictCounters.TryGetValue(p_eCounter, out unValue);
            p_objPort.m_dictCounters[p_eCounter] = unValue + (uint)p_nCount;
        }

        /// <summary>IQ word length in bits and IQ pairs per payload of a waveform type.</summary>
        private static int[] GetPayloadFormat(EDIGRFV4WaveformType p_eType)
        {
            switch (p_eType)
            {
                case EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX: return new[] { 4, 64 };
                case EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_TX_HUGE: return new[] { 8, 64 };
                case EDIGRFV4WaveformType.WAVEFORM_TYPE_GSM_RX: return new[] { 16, 8 };
                case EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_TX: return new[] { 12, 4 };
                case EDIGRFV4WaveformType.WAVEFORM_TYPE_WCDMA_RX: return new[] { 8, 16 };
                case EDIGRFV4WaveformType.WAVEFORM_TYPE_LTE_RX: return new[] { 10, 24 };
                default: return new[] { 12, 20 };
            }
        }

        /// <summary>
        /// Reads an IQ file into payloads of p_nPairs I/Q pairs of p_nWordBits bits each, packed most significant bit first.
        /// A text file holds one "I Q" pair of integer codes a line; a binary file holds packed payloads.
        /// </summary>
        private static List<byte[]> ReadPayloads(string p_strFileName, int p_nWordBits, int p_nPairs, int p_nScaleIQ)
        {
            if (!File.Exists(p_strFileName))
            {
                throw Error("IQ file not found: " + p_strFileName);
            }
            int nPayloadSize = (p_nWordBits * p_nPairs * 2 + 7) / 8;
            List<byte[]> lstPayloads = new List<byte[]>();
            if (!IsTextFile(p_strFileName))
            {
                byte[] arrData = File.ReadAllBytes(p_strFileName);
                for (int nOffset = 0; nOffset < arrData.Length; nOffset += nPayloadSize)
                {
                    byte[] arrPayload = new byte[nPayloadSize];
                    Array.Copy(arrData, nOffset, arrPayload, 0, Math.Min(nPayloadSize, arrData.Length - nOffset));
                    lstPayloads.Add(arrPayload);
                }
                return lstPayloads;
            }
            List<int> lstSamples = new List<int>();
            foreach (string strLine in File.ReadLines(p_strFileName))
            {
                string[] arrValues = strLine.Split(new[] { '\t', ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
                int nI, nQ;
                if (arrValues.Length >= 2 && int.TryParse(arrValues[0], out nI) && int.TryParse(arrValues[1], out nQ))
                {
                    lstSamples.Add(nI);
                    lstSamples.Add(nQ);
                }
            }
            int nMask = (1 << p_nWordBits) - 1;
            for (int nStart = 0; nStart < lstSamples.Count; nStart += p_nPairs * 2)
            {
                byte[] arrPayload = new byte[nPayloadSize];
                int nBit = 0;
                for (int nIndex = nStart; nIndex < Math.Min(nStart + p_nPairs * 2, lstSamples.Count); nIndex++)
                {
                    int nCode = lstSamples[nIndex] & nMask;
                    if (p_nScaleIQ != 10)
                    {
                        int nSigned = nCode >= (1 << (p_nWordBits - 1)) ? nCode - (1 << p_nWordBits) : nCode;
                        nCode = (nSigned * p_nScaleIQ / 10) & nMask;
                    }
                    for (int nBitOfWord = p_nWordBits - 1; nBitOfWord >= 0; nBitOfWord--, nBit++)
                    {
                        if (((nCode >> nBitOfWord) & 1) == 1)
                        {
                            arrPayload[nBit / 8] |= (byte)(0x80 >> (nBit % 8));
                        }
                    }
                }
                lstPayloads.Add(arrPayload);
            }
            return lstPayloads;
        }

        private static byte[] ToPayload(Array p_arrPayload, int p_nPayloadSize)
        {
            byte[] arrPayload = new byte[p_nPayloadSize];
            Buffer.BlockCopy(p_arrPayload, 0, arrPayload, 0, Math.Min(p_nPayloadSize, Buffer.ByteLength(p_arrPayload)));
            return arrPayload;
        }

        private List<byte[]> CapturedPayloads(int p_nPortHandle, int p_nDLCNumber)
        {
            List<byte[]> lstPayloads;
            return GetPort(p_nPortHandle).m_dictCapturedPayloads.TryGetValue(p_nDLCNumber, out lstPayloads) ? lstPayloads : new List<byte[]>();
        }

        private static bool IsTextFile(string p_strFileName)
        {
            string strExtension = Path.GetExtension(p_strFileName).ToLowerInvariant();
            return strExtension != ".bin" && strExtension != ".bdf";
        }

        /// <summary>Writes items to a file: hexadecimal lines for a text file, the bytes for a binary file.</summary>
        private static int ExportItems(List<byte[]> p_lstItems, string p_strFileName, int p_nStart, int p_nCount)
        {
            if (p_nStart < 0 || p_nStart > p_lstItems.Count)
            {
                throw Error("Bad start index " + p_nStart + ".");
            }
            int nNet = p_nCount <= 0 ? p_lstItems.Count - p_nStart : Math.Min(p_nCount, p_lstItems.Count - p_nStart);
            List<byte[]> lstSelected = p_lstItems.GetRange(p_nStart, nNet);
            if (IsTextFile(p_strFileName))
            {
                File.WriteAllLines(p_strFileName, lstSelected.ConvertAll(Convert.ToHexString));
            }
            else
            {
                using (FileStream fsOut = File.Create(p_strFileName))
                {
                    lstSelected.ForEach(arrItem => fsOut.Write(arrItem, 0, arrItem.Length));
                }
            }
            return nNet;
        }

        private static byte[] Join(List<byte[]> p_lstItems, int p_nStart, int p_nCount, out int p_nNet)
        {
            if (p_nStart < 0 || p_nStart > p_lstItems.Count)
            {
                throw Error("Bad start index " + p_nStart + ".");
            }
            p_nNet = Math.Max(0, Math.Min(p_nCount, p_lstItems.Count - p_nStart));
            List<byte> lstBytes = new List<byte>();
            p_lstItems.GetRange(p_nStart, p_nNet).ForEach(lstBytes.AddRange);
            return lstBytes.ToArray();
        }

        /// <summary>Sends the main-memory frames and the IQ payloads as the instructions say, and loops them back.</summary>
        private void Transmit(Port p_objPort)
        {
            List<Frame> lstFrames = new List<Frame>();
            if (p_objPort.m_lstCLCInstructions.Count == 0)
            {
                lstFrames.AddRange(p_objPort.m_lstFrames);
            }
            foreach (Dictionary<EDIGRFFrameConfigInstrParams, int> dictInstruction in p_objPort.m_lstCLCInstructions)
            {
                int nStart, nEnd, nLoops;
                dictInstruction.TryGetValue(EDIGRFFrameConfigInstrParams.StartAddress, out nStart);
                if (!dictInstruction.TryGetValue(EDIGRFFrameConfigInstrParams.EndAddress, out nEnd))
                {
                    nEnd = p_objPort.m_lstFrames.Count - 1;
                }
                dictInstruction.TryGetValue(EDIGRFFrameConfigInstrParams.LoopCount, out nLoops);
                for (int nLoop = 0; nLoop < Math.Max(1, nLoops); nLoop++)
                {
                    for (int nFrame = Math.Max(0, nStart); nFrame <= Math.Min(nEnd, p_objPort.m_lstFrames.Count - 1); nFrame++)
                    {
                        lstFrames.Add(p_objPort.m_lstFrames[nFrame]);
                    }
                }
            }
            SendFrames(p_objPort, lstFrames);

            foreach (DataChannel objChannel in p_objPort.m_arrChannels)
            {
                List<byte[]> lstSent = new List<byte[]>();
                if (objChannel.m_lstInstructions.Count == 0)
                {
                    lstSent.AddRange(objChannel.m_lstPayloads);
                }
                foreach (Dictionary<EDIGRFInstructionParams, uint> dictInstruction in objChannel.m_lstInstructions)
                {
                    uint unStart, unEnd, unLoops;
                    dictInstruction.TryGetValue(EDIGRFInstructionParams.PayloadStartOffset, out unStart);
                    if (!dictInstruction.TryGetValue(EDIGRFInstructionParams.PayloadEndOffset, out unEnd))
                    {
                        unEnd = (uint)Math.Max(0, objChannel.m_lstPayloads.Count - 1);
                    }
                    dictInstruction.TryGetValue(EDIGRFInstructionParams.LoopCount, out unLoops);
                    for (uint unLoop = 0; unLoop < Math.Max(1u, unLoops); unLoop++)
                    {
                        for (int nPayload = (int)unStart; nPayload <= Math.Min((int)unEnd, objChannel.m_lstPayloads.Count - 1); nPayload++)
                        {
                            lstSent.Add(objChannel.m_lstPayloads[nPayload]);
                        }
                    }
                }
                int nDLC;
                objChannel.m_dictParams.TryGetValue(EDIGRFV4DataChannelParam.DLCNumber, out nDLC);
                if (!p_objPort.m_dictCapturedPayloads.ContainsKey(nDLC))
                {
                    p_objPort.m_dictCapturedPayloads[nDLC] = new List<byte[]>();
                }
                p_objPort.m_dictCapturedPayloads[nDLC].AddRange(lstSent);
                Count(p_objPort, EDIGRFStatisticCounterStatus.DlcSent, lstSent.Count);
                Count(p_objPort, EDIGRFStatisticCounterStatus.DlcRcvd, lstSent.Count);
            }
        }

        /// <summary>Sends control frames (wait frames only take time) and loops them back as captured frames.</summary>
        private static void SendFrames(Port p_objPort, List<Frame> p_lstFrames)
        {
            foreach (Frame objFrame in p_lstFrames)
            {
                if (objFrame.m_arrPayload == null)
                {
                    continue;
                }
                p_objPort.m_lstCapturedTx.Add(objFrame.m_arrPayload);
                p_objPort.m_lstCapturedRx.Add(objFrame.m_arrPayload);
                Count(p_objPort, EDIGRFStatisticCounterStatus.ClcSent, 1);
                Count(p_objPort, EDIGRFStatisticCounterStatus.ClcRcvd, 1);
            }
        }

        #endregion
    }
}
