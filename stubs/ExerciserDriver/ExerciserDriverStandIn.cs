// Stand-in for the exerciser hardware and its COM driver (Interop.JalnoLor.TallalorDigRFV4Exerciser): an in-memory
// module that keeps every value it is given and answers from that state. Members the program never calls throw
// NotSupportedException.
using System;
using System.Collections.Generic;
using Interop.JalnoLor;

namespace Phoenix.Stubs.ExerciserDriver
{
    /// <summary>In-memory exerciser module; set PHOENIX_DRIVER to "Phoenix.Stubs.ExerciserDriver.ExerciserDriverStandIn, ExerciserDriver".</summary>
    public partial class ExerciserDriverStandIn : TallalorDigRFV4Exerciser
    {
        public void OpenSession(EDIGRFSessionType sessionType)
        {
            CloseSession();
            m_bIsSessionOpen = true;
            for (int nModule = 0; nModule < ModuleCount; nModule++)
            {
                m_dictModules[nModule + 1] = new Module { m_nModuleNumber = nModule };
            }
        }

        public void CloseSession()
        {
            m_bIsSessionOpen = false;
            m_dictModules.Clear();
            m_dictPorts.Clear();
        }

        public void GetNbrModules(out int numModules)
        {
            CheckSession();
            numModules = m_dictModules.Count;
        }

        public void InitModule(int moduleNumber, out int moduleID)
        {
            CheckSession();
            GetModule(moduleNumber + 1);
            moduleID = moduleNumber + 1;
        }

        public void GetModuleInfo(int moduleID, out string name, out string serialNbr, out int busNbr, out int slotNbr)
        {
            CheckSession();
            Module objModule = GetModule(moduleID);
            name = "M9252A";
            serialNbr = "MY5400" + (1000 + objModule.m_nModuleNumber);
            busNbr = 1;
            slotNbr = objModule.m_nModuleNumber + 2;
        }

        public void CloseModule(int moduleID)
        {
            Module objModule = GetModule(moduleID);
            objModule.m_lstPorts.ForEach(nPort => m_dictPorts.Remove(nPort));
            objModule.m_lstPorts.Clear();
        }

        public void AddPort(int moduleID, EDIGRFSelectedModuleType moduleType, out int portHandle)
        {
            Module objModule = GetModule(moduleID);
            int nMaxPorts = moduleType == EDIGRFSelectedModuleType.BiLink ? 2 : 1;
            if (objModule.m_lstPorts.Count >= nMaxPorts)
            {
                throw Error("No free link on module " + moduleID + ".");
            }
            portHandle = moduleID * 10 + objModule.m_lstPorts.Count + 1;
            objModule.m_lstPorts.Add(portHandle);
            m_dictPorts[portHandle] = new Port { m_objModule = objModule };
        }

        public void SetLinkProperty(int portHandle, EDIGRFLinkProp prop, int val)
        {
            GetPort(portHandle).m_dictLinkProps[prop] = val;
        }

        public void GetLinkProperty(int portHandle, EDIGRFLinkProp prop, out int val)
        {
            GetPort(portHandle).m_dictLinkProps.TryGetValue(prop, out val);
        }

        public void RegRead(EDeviceType devType, int moduleID, uint address, out uint value)
        {
            throw new NotSupportedException();
        }

        public void RegWrite(EDeviceType devType, int moduleID, uint address, uint value)
        {
            throw new NotSupportedException();
        }

        public void SetDataChannelParameters(int portHandle, EDIGRFV4DataChannelID ChannelID, EDIGRFV4DataChannelParam param, int value)
        {
            GetChannel(portHandle, ChannelID).m_dictParams[param] = value;
        }

        public void GetDataChannelParameters(int portHandle, EDIGRFV4DataChannelID ChannelID, EDIGRFV4DataChannelParam param, out int value)
        {
            throw new NotSupportedException();
        }

        public void AddIQPayloadFromFile(int portHandle, EDIGRFV4DataChannelID ChannelID, EDIGRFIQDataFileType fileType, string fileName, int scaleIQ, int disTransmission, int startPayload, int endPayload, out int payloadStartOffset, out int payloadEndOffset, out int netPayloadCount)
        {
            DataChannel objChannel = GetChannel(portHandle, ChannelID);
            int nType, nWordBits, nPairs;
            objChannel.m_dictParams.TryGetValue(EDIGRFV4DataChannelParam.WaveformType, out nType);
            int[] arrFormat = GetPayloadFormat((EDIGRFV4WaveformType)nType);
            nWordBits = objChannel.m_dictParams.TryGetValue(EDIGRFV4DataChannelParam.SelectedIQWorldLength, out nWordBits) && nWordBits > 0 ? nWordBits : arrFormat[0];
            nPairs = objChannel.m_dictParams.TryGetValue(EDIGRFV4DataChannelParam.SelectedIQPairs, out nPairs) && nPairs > 0 ? nPairs : arrFormat[1];
            List<byte[]> lstPayloads = ReadPayloads(fileName, nWordBits, nPairs, scaleIQ);
            if (endPayload > 0)
            {
                lstPayloads = lstPayloads.GetRange(Math.Min(startPayload, lstPayloads.Count), Math.Max(0, Math.Min(endPayload + 1, lstPayloads.Count) - startPayload));
            }
            payloadStartOffset = objChannel.m_lstPayloads.Count;
            objChannel.m_lstPayloads.AddRange(lstPayloads);
            payloadEndOffset = objChannel.m_lstPayloads.Count - 1;
            netPayloadCount = lstPayloads.Count;
        }

        public void AddIQPayload(int portHandle, EDIGRFV4DataChannelID ChannelID, ref Array psaIQBuf, int bufSize, out int payloadStartOffset, out int payloadEndOffset)
        {
            throw new NotSupportedException();
        }

        public void ClearIQPayload(int portHandle, EDIGRFV4DataChannelID ChannelID)
        {
            GetChannel(portHandle, ChannelID).m_lstPayloads.Clear();
        }

        public void AddDLCInstruction(int portHandle, EDIGRFV4DataChannelID ChannelID, out int instructionNum)
        {
            DataChannel objChannel = GetChannel(portHandle, ChannelID);
            objChannel.m_lstInstructions.Add(new Dictionary<EDIGRFInstructionParams, uint>());
            instructionNum = objChannel.m_lstInstructions.Count - 1;
        }

        public void SetDLCInstructionVector(int portHandle, EDIGRFV4DataChannelID ChannelID, int instructionNum, EDIGRFInstructionParams @params, uint value)
        {
            GetItem(GetChannel(portHandle, ChannelID).m_lstInstructions, instructionNum, "instruction")[@params] = value;
        }

        public void SetDLCInstruction(int portHandle, EDIGRFV4DataChannelID ChannelID, int instructionNum)
        {
            GetItem(GetChannel(portHandle, ChannelID).m_lstInstructions, instructionNum, "instruction");
        }

        public void GetDLCInstructionVector(int portHandle, EDIGRFV4DataChannelID ChannelID, int instructionNum, EDIGRFInstructionParams @params, out uint value)
        {
            throw new NotSupportedException();
        }

        public void ClearAllDLCInstructions(int portHandle, EDIGRFV4DataChannelID ChannelID)
        {
            GetChannel(portHandle, ChannelID).m_lstInstructions.Clear();
        }

        public void RemoveDLCInstruction(int portHandle, EDIGRFV4DataChannelID ChannelID, out int instructionNum)
        {
            throw new NotSupportedException();
        }

        public void GetDLCInstructionsCount(int portHandle, EDIGRFV4DataChannelID ChannelID, out int numInstructions)
        {
            throw new NotSupportedException();
        }

        public void ClearAllDLCInstructionLoops(int portHandle, EDIGRFV4DataChannelID ChannelID)
        {
            GetChannel(portHandle, ChannelID).m_lstLoops.Clear();
        }

        public void GetDLCInstructionLoopsCount(int portHandle, EDIGRFV4DataChannelID ChannelID, out int numInstructionLoop)
        {
            throw new NotSupportedException();
        }

        public void AddDLCInstructionLoop(int portHandle, EDIGRFV4DataChannelID ChannelID, int startInstruction, int endInstruction, int repeateCount, int startTime, int waitTime, out int instructionLoopNum)
        {
            DataChannel objChannel = GetChannel(portHandle, ChannelID);
            GetItem(objChannel.m_lstInstructions, startInstruction, "instruction");
            GetItem(objChannel.m_lstInstructions, endInstruction, "instruction");
            objChannel.m_lstLoops.Add(new[] { startInstruction, endInstruction, repeateCount, startTime, waitTime });
            instructionLoopNum = objChannel.m_lstLoops.Count - 1;
        }

        public void AddCLCInstruction(int portHandle, out int instructionNum)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_lstCLCInstructions.Add(new Dictionary<EDIGRFFrameConfigInstrParams, int>());
            instructionNum = objPort.m_lstCLCInstructions.Count - 1;
        }

        public void AddFrame(int portHandle, int payloadSize, ref Array payload, out int frameNumber)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_lstFrames.Add(new Frame { m_arrPayload = ToPayload(payload, payloadSize) });
            frameNumber = objPort.m_lstFrames.Count - 1;
        }

        public void AddWaitFrame(int portHandle, int timegap, out int frameNumber)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_lstFrames.Add(new Frame { m_nWaitTime = timegap });
            frameNumber = objPort.m_lstFrames.Count - 1;
        }

        public void AddFramefromFile(int portHandle, string fileName, out int frameNumber)
        {
            throw new NotSupportedException();
        }

        public void SetCLCInstructionVector(int portHandle, int instructionNum, EDIGRFFrameConfigInstrParams @params, int value)
        {
            GetItem(GetPort(portHandle).m_lstCLCInstructions, instructionNum, "instruction")[@params] = value;
        }

        public void SetCLCInstruction(int portHandle, int instructionNum)
        {
            GetItem(GetPort(portHandle).m_lstCLCInstructions, instructionNum, "instruction");
        }

        public void GetCLCInstructionVector(int portHandle, int instructionNum, EDIGRFFrameConfigInstrParams @params, out int value)
        {
            throw new NotSupportedException();
        }

        public void ClearAllCLCInstructions(int portHandle)
        {
            GetPort(portHandle).m_lstCLCInstructions.Clear();
        }

        public void RemoveCLCInstruction(int portHandle, out int instructionNum)
        {
            throw new NotSupportedException();
        }

        public void GetCLCInstructionsCount(int portHandle, out int numInstructions)
        {
            throw new NotSupportedException();
        }

        public void SetFrameConfigVector(int portHandle, int frameNumber, EDIGRFConfigParams param, uint value)
        {
            GetItem(GetPort(portHandle).m_lstFrames, frameNumber, "frame").m_dictConfig[param] = value;
        }

        public void SetFrameConfig(int portHandle, int frameNumber)
        {
            GetItem(GetPort(portHandle).m_lstFrames, frameNumber, "frame");
        }

        public void GetFrame(int portHandle, int frameNumber, out int payloadSize, out Array payload)
        {
            throw new NotSupportedException();
        }

        public void ClearAllFrames(int portHandle)
        {
            GetPort(portHandle).m_lstFrames.Clear();
        }

        public void GetFrameConfigVector(int portHandle, int frameNumber, EDIGRFConfigParams @params, out uint value)
        {
            throw new NotSupportedException();
        }

        public void AddSIFrame(int portHandle, int payloadSize, ref Array payload, out int frameNumber)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_lstSIFrames.Add(new Frame { m_arrPayload = ToPayload(payload, payloadSize) });
            frameNumber = objPort.m_lstSIFrames.Count - 1;
        }

        public void AddSIJump(int portHandle, int insttoJumpDLC0, int insttoJumpDLC1, int insttoJumpCLC, uint timegap, out int frameNumber)
        {
            Port objPort = GetPort(portHandle);
            if (objPort.m_lstSIFrames.Count > 0 && objPort.m_lstSIFrames[objPort.m_lstSIFrames.Count - 1].m_arrJump != null)
            {
                throw Error("A jump cannot follow a jump.");
            }
            objPort.m_lstSIFrames.Add(new Frame { m_arrJump = new[] { insttoJumpDLC0, insttoJumpDLC1, insttoJumpCLC, (int)timegap } });
            frameNumber = objPort.m_lstSIFrames.Count - 1;
        }

        public void SetSIConfigVector(int portHandle, int frameNumber, EDIGRFConfigSIParams @params, uint value)
        {
            GetItem(GetPort(portHandle).m_lstSIFrames, frameNumber, "SI frame").m_dictSIConfig[@params] = value;
        }

        public void SetSIConfig(int portHandle, int frameNumber)
        {
            GetItem(GetPort(portHandle).m_lstSIFrames, frameNumber, "SI frame");
        }

        public void ClearAllSIFrames(int portHandle)
        {
            GetPort(portHandle).m_lstSIFrames.Clear();
        }

        public void SetGPIOProperty(int portHandle, EDIGRFGPIOBank bankNum, int bankPinMap, EDIGRFGPIOProp prop, int value)
        {
            Port objPort = GetPort(portHandle);
            int[] arrProps;
            if (!objPort.m_dictGPIOProps.TryGetValue(bankNum, out arrProps))
            {
                arrProps = new int[3];
                objPort.m_dictGPIOProps[bankNum] = arrProps;
            }
            arrProps[0] = bankPinMap;
            arrProps[prop == EDIGRFGPIOProp.KT_DIGRF_PROP_GPIO_VCC ? 1 : 2] = value;
        }

        public void GetGPIOProperty(int portHandle, EDIGRFGPIOBank bankNum, out int bankPinMap, EDIGRFGPIOProp prop, out int value)
        {
            int[] arrProps;
            if (!GetPort(portHandle).m_dictGPIOProps.TryGetValue(bankNum, out arrProps))
            {
                arrProps = new int[3];
            }
            bankPinMap = arrProps[0];
            value = arrProps[prop == EDIGRFGPIOProp.KT_DIGRF_PROP_GPIO_VCC ? 1 : 2];
        }

        public void AddGPIOData(int portHandle, int timerData, int valBankA, int valBankB, out int vecIndex)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_lstGPIOData.Add(new[] { timerData, valBankA, valBankB });
            vecIndex = objPort.m_lstGPIOData.Count - 1;
        }

        public void SetGPIOData(int portHandle, int vecIndex, int timerData, int valBankA, int valBankB)
        {
            Port objPort = GetPort(portHandle);
            GetItem(objPort.m_lstGPIOData, vecIndex, "GPIO vector");
            objPort.m_lstGPIOData[vecIndex] = new[] { timerData, valBankA, valBankB };
        }

        public void GetGPIOData(int portHandle, int vecIndex, out int timerData, out int valBankA, out int valBankB)
        {
            throw new NotSupportedException();
        }

        public void ClearGPIOData(int portHandle)
        {
            GetPort(portHandle).m_lstGPIOData.Clear();
        }

        public void GPIOSnapshot(int portHandle, out int bankAValue, out int bankBValue)
        {
            Port objPort = GetPort(portHandle);
            bankAValue = objPort.m_arrGPIOPins[0];
            bankBValue = objPort.m_arrGPIOPins[1];
        }

        public uint StatisticCounterStatusRead(int portHandle, EDIGRFStatisticCounterStatus statisticCounterStat)
        {
            uint unValue;
            GetPort(portHandle).m_dictSnapshot.TryGetValue(statisticCounterStat, out unValue);
            return unValue;
        }

        public void StatisticCounterStatusReset(int portHandle)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_dictCounters.Clear();
            objPort.m_dictSnapshot.Clear();
        }

        public void StatisticCounterStatusSnapshot(int portHandle)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_dictSnapshot.Clear();
            foreach (KeyValuePair<EDIGRFStatisticCounterStatus, uint> kvCounter in objPort.m_dictCounters)
            {
                objPort.m_dictSnapshot[kvCounter.Key] = kvCounter.Value;
            }
        }

        public void ExportIQPayloadToFile(int portHandle, int DLCNumber, EDIGRFV4WaveformType WaveformType, EDIGRFV4FileType fileType, string fileName, int payloadStartOffset, int payloadCount, out int netPayloadCount)
        {
            netPayloadCount = ExportItems(CapturedPayloads(portHandle, DLCNumber), fileName, payloadStartOffset, payloadCount);
        }

        public void GetIQPayloadCount(int portHandle, int DLCNumber, EDIGRFV4WaveformType WaveformType, out int netPayloadCount)
        {
            netPayloadCount = CapturedPayloads(portHandle, DLCNumber).Count;
        }

        public void GetIQPayload(int portHandle, int DLCNumber, EDIGRFV4WaveformType WaveformType, int payloadStartOffset, int payloadCount, out int netPayloadCount, out int bufSize, out Array psaIQBuf)
        {
            byte[] arrBuffer = Join(CapturedPayloads(portHandle, DLCNumber), payloadStartOffset, payloadCount, out netPayloadCount);
            bufSize = arrBuffer.Length;
            psaIQBuf = arrBuffer;
        }

        public void GetIQPayload1(int portHandle, int DLCNumber, EDIGRFV4WaveformType WaveformType, int payloadStartOffset, int payloadCount, out int netPayloadCount, out int bufSize, out Array psaIQBuf)
        {
            throw new NotSupportedException();
        }

        public void SetExportIQParameters(int portHandle, EDIGRFV4ExportIQParam param, int value)
        {
            throw new NotSupportedException();
        }

        public void SetTriggerOutPattern(int portHandle, EDIGRFPatternMatchDirection pattMatchDir, EDIGRFTrigPatternIndex pattIndex, uint pattern, uint mask, int bEnable)
        {
            GetPort(portHandle).m_dictTriggerPatterns[pattMatchDir] = new[] { pattern, mask, (uint)bEnable };
        }

        public void GetTriggerOutPattern(int portHandle, EDIGRFPatternMatchDirection pattMatchDir, EDIGRFTrigPatternIndex pattIndex, out uint pattern, out uint mask, out int bEnable)
        {
            throw new NotSupportedException();
        }

        public void SetTriggerInAction(int portHandle, int actionmap)
        {
            GetPort(portHandle).m_nTriggerInAction = actionmap;
        }

        public void GetTriggerInAction(int portHandle, out int actionmap)
        {
            throw new NotSupportedException();
        }

        public void SetManualTrigger(int portHandle, EDIGRFTriggerType typemap)
        {
            Port objPort = GetPort(portHandle);
            EDIGRFTriggerInAction eAction = (EDIGRFTriggerInAction)objPort.m_nTriggerInAction;
            if (typemap != EDIGRFTriggerType.KT_DIGRF_TRIGGER_IN)
            {
                return;
            }
            if (eAction.HasFlag(EDIGRFTriggerInAction.IsTxTriggerInActionStart)) TxControl(portHandle, EDIGRFTxRunType.TX_CONTROL_START);
            if (eAction.HasFlag(EDIGRFTriggerInAction.IsTxTriggerInActionStop)) TxControl(portHandle, EDIGRFTxRunType.TX_CONTROL_STOP);
            if (eAction.HasFlag(EDIGRFTriggerInAction.IsRxTriggerInActionStart)) RxControl(portHandle, EDIGRFRxRunType.RX_CONTROL_START);
            if (eAction.HasFlag(EDIGRFTriggerInAction.IsRxTriggerInActionStop)) RxControl(portHandle, EDIGRFRxRunType.RX_CONTROL_STOP);
        }

        public void RxControl(int portHandle, EDIGRFRxRunType rxRunType)
        {
            Port objPort = GetPort(portHandle);
            bool bIsStart = rxRunType == EDIGRFRxRunType.RX_CONTROL_START;
            if (bIsStart && !objPort.m_bIsRxRunning)
            {
                objPort.m_lstCapturedTx.Clear();
                objPort.m_lstCapturedRx.Clear();
                objPort.m_dictCapturedPayloads.Clear();
            }
            objPort.m_bIsRxRunning = bIsStart;
        }

        public void TxControl(int portHandle, EDIGRFTxRunType txRunType)
        {
            Port objPort = GetPort(portHandle);
            switch (txRunType)
            {
                case EDIGRFTxRunType.TX_CONTROL_START:
                    objPort.m_bIsTxRunning = true;
                    Transmit(objPort);
                    break;
                case EDIGRFTxRunType.TX_CONTROL_STOP:
                    objPort.m_bIsTxRunning = false;
                    break;
                case EDIGRFTxRunType.TX_SI_CONTROL_START:
                    objPort.m_bIsSIRunning = true;
                    SendFrames(objPort, objPort.m_lstSIFrames);
                    break;
                default:
                    objPort.m_bIsSIRunning = false;
                    break;
            }
        }

        public void GPIOControl(int portHandle, EDIGRFGPIOControl runMode)
        {
            Port objPort = GetPort(portHandle);
            objPort.m_bIsGPIORunning = runMode == EDIGRFGPIOControl.KT_DIGRF_GPIO_START;
            if (objPort.m_bIsGPIORunning && objPort.m_lstGPIOData.Count > 0)
            {
                int[] arrLast = objPort.m_lstGPIOData[objPort.m_lstGPIOData.Count - 1];
                objPort.m_arrGPIOPins = new[] { arrLast[1], arrLast[2] };
            }
        }

        public void GetStatus(int portHandle, EDIGRFStat stat, out int status)
        {
            Port objPort = GetPort(portHandle);
            switch (stat)
            {
                case EDIGRFStat.STAT_TX_RUNNING_STATE: status = objPort.m_bIsTxRunning ? 1 : 0; break;
                case EDIGRFStat.STAT_TX_SI_RUNNING_STATE: status = objPort.m_bIsSIRunning ? 1 : 0; break;
                case EDIGRFStat.STAT_GPIO_RUNNING_STATE: status = objPort.m_bIsGPIORunning ? 1 : 0; break;
                // The PLL is reported as locked on every call, and the frequency below depends
                // only on whether a LineRate value of zero was stored; nothing is measured.
                case EDIGRFStat.STAT_PLL_STATE: status = 1; break;
                case EDIGRFStat.STAT_PLL_FREQUENCY:
                    int nLineRate;
                    objPort.m_dictLinkProps.TryGetValue(EDIGRFLinkProp.LineRate, out nLineRate);
                    status = nLineRate == 0 ? 1248000 : 2496000;
                    break;
                default: status = objPort.m_bIsRxRunning ? 1 : 0; break;
            }
        }

        public void GetRxControlFrameCount(int portHandle, out int frameCount)
        {
            frameCount = GetPort(portHandle).m_lstCapturedRx.Count;
        }

        public void GetRxControlFrame(int portHandle, int frameNumber, int frameCount, out int netFrameCount, out int sizeOfBuf, out Array frameBuffer)
        {
            throw new NotSupportedException();
        }

        public void SetRxControlFrameFilter(int portHandle, EDIGRFDropPacketType type)
        {
            throw new NotSupportedException();
        }

        public void ExportRxControlFramesToFile(int portHandle, string fileName, int frameNumber, int frameCount, out int netFrameCount)
        {
            netFrameCount = ExportItems(GetPort(portHandle).m_lstCapturedRx, fileName, frameNumber, frameCount);
        }

        public int SWPackageCheck(int portHandle, string package)
        {
            GetPort(portHandle);
            return 0;
        }

        public void SWPackageInstall(int portHandle, string package, string licenseKey)
        {
            GetPort(portHandle);
            throw Error("The licence key for " + package + " is not valid.", E_FAIL);
        }

        /// <summary>
        /// Reports a pass for every self-test ID without running any test, whereas the driver on
        /// real hardware runs the selected test on the module.
        /// </summary>
        public void SelfTest(int portHandle, EDIGRFSelfTestID selfTestID, out EDIGRFErrorCode testResult)
        {
            GetPort(portHandle);
            testResult = EDIGRFErrorCode.KT_DIGRF_SELFTEST_PASS;
        }

        public void GetErrorDescription(int hResult, out string bsDescription)
        {
            throw new NotSupportedException();
        }

        public void ResetFPGA(int portHandle, int typemap)
        {
            Port objPort = GetPort(portHandle);
            if ((typemap & (int)EDIGRFResetFPGAType.KT_DIGRF_RESET_FPGA) != 0)
            {
                objPort.m_bIsTxRunning = objPort.m_bIsSIRunning = objPort.m_bIsRxRunning = objPort.m_bIsGPIORunning = false;
                objPort.m_dictCounters.Clear();
                objPort.m_dictSnapshot.Clear();
            }
            if ((typemap & (int)EDIGRFResetFPGAType.KT_DIGRF_RESET_CRI_TX) != 0)
            {
                objPort.m_dictCounters.Remove(EDIGRFStatisticCounterStatus.RetransSent);
            }
            if ((typemap & (int)EDIGRFResetFPGAType.KT_DIGRF_RESET_CRI_RX) != 0)
            {
                objPort.m_dictCounters.Remove(EDIGRFStatisticCounterStatus.CriErr);
            }
        }

        public void GetVersion(int portHandle, EDIGRFVersionType eVersionType, out int VersionNo)
        {
            GetPort(portHandle);
            // The version numbers are fixed here; they are not read from the module's firmware as
            // on real hardware.
            VersionNo = eVersionType == EDIGRFVersionType.KT_DIGRF_VERSION_FPGA_V6 ? 0x0104 : 0x0203;
        }

        public void GetModuleStatus(int portHandle, EDIGRFModuleStatusType eModuleStatusType, out int value)
        {
            // Returns fixed values for the two temperature kinds and for every other status kind,
            // and ignores portHandle; the driver on real hardware reads these from the module.
            switch (eModuleStatusType)
            {
                case EDIGRFModuleStatusType.MODULE_STATUS_TEMPERATURE_V6: value = 4250; break;
                case EDIGRFModuleStatusType.MODULE_STATUS_TEMPERATURE_K7: value = 4875; break;
                default: value = 2; break;
            }
        }

        public void InitModuleEx(int moduleNumber, EDIGRFModuleType moduleType, out int moduleID)
        {
            CheckSession();
            Module objModule = GetModule(moduleNumber + 1);
            objModule.m_eType = moduleType;
            objModule.m_lstPorts.ForEach(nPort => m_dictPorts.Remove(nPort));
            objModule.m_lstPorts.Clear();
            moduleID = moduleNumber + 1;
        }

        public void GetCapturedFrameCount(int portHandle, EDIGRFAnalyzerDirection dir, out int frameCount)
        {
            Port objPort = GetPort(portHandle);
            frameCount = (dir == EDIGRFAnalyzerDirection.KT_DIGRF_ANALYZER_TX ? objPort.m_lstCapturedTx : objPort.m_lstCapturedRx).Count;
        }

        public void GetCapturedFrames(int portHandle, EDIGRFAnalyzerDirection dir, int frameNumber, int frameCount, out int netFrameCount, out int sizeOfBuf, out Array frameBuffer)
        {
            throw new NotSupportedException();
        }

        public void ExportCapturedFramesToFile(int portHandle, EDIGRFAnalyzerDirection dir, EDIGRFV4FileType fileType, string fileName, int frameNumber, int frameCount, out int netFrameCount)
        {
            Port objPort = GetPort(portHandle);
            netFrameCount = ExportItems(dir == EDIGRFAnalyzerDirection.KT_DIGRF_ANALYZER_TX ? objPort.m_lstCapturedTx : objPort.m_lstCapturedRx,
                                        fileName, frameNumber, frameCount);
        }

        public void LaunchVSA(int deviceNo)
        {
            throw new NotSupportedException();
        }

        public void CloseVsa()
        {
            throw new NotSupportedException();
        }

        public void ResetVsa()
        {
            throw new NotSupportedException();
        }

        public void SendIQDataToVSAFile(string p_strFileName, int p_nStartFrameNumber, int p_nFrameCount, EDIGRFV4WaveformType SelectedVsaSubFamily, EDIGRFSampleFrequency p_strSampleFrequency, double p_nCenterFrequency)
        {
            throw new NotSupportedException();
        }

        public void SendIQDataTOVSADriver(int p_nPortHandle, int p_nDLCNumber, int p_nStartPayloadNumber, int p_nNumPayloadToPush, EDIGRFV4WaveformType SelectedVsaSubFamily, EDIGRFSampleFrequency p_strSampleFrequency, double p_nCenterFrequency)
        {
            throw new NotSupportedException();
        }

        public void SetRegisterByAddr(int portHandle, int bar, int address, uint value)
        {
            GetPort(portHandle).m_dictRegisters[((long)bar << 32) | (uint)address] = value;
        }

        public void GetRegisterByAddr(int portHandle, int bar, int address, out uint value)
        {
            GetPort(portHandle).m_dictRegisters.TryGetValue(((long)bar << 32) | (uint)address, out value);
        }

        public void DeviceDMARead(int portHandle, int localAddress, int size, out int sizeOfBuf, out Array psaIQBuf)
        {
            throw new NotSupportedException();
        }

        public void I2CWrite(int portHandle, EDIGRFI2cMode i2cMode, byte sevenBitAddress, ref uint numBytes, ref Array pBytes)
        {
            throw new NotSupportedException();
        }

        public void DeviceDMAWrite(int portHandle, int localAddress, ref Array psaIQBuf, ref int size)
        {
            throw new NotSupportedException();
        }

        public void I2CRead(int portHandle, EDIGRFI2cMode i2cMode, byte sevenBitAddress, uint numBytes, out uint sizeOfBuf, out Array pBytes)
        {
            throw new NotSupportedException();
        }

        public void FPGADownload(int portHandle, string bsFileName, int localAddress)
        {
            throw new NotSupportedException();
        }

        public void InitializeFPGA(int portHandle)
        {
            throw new NotSupportedException();
        }

        public void I2CWriteByte(int portHandle, EDIGRFI2cMode i2cMode, byte sevenBitAddress, byte data)
        {
            throw new NotSupportedException();
        }

        public void I2CReadByte(int portHandle, EDIGRFI2cMode i2cMode, byte sevenBitAddress, out byte data)
        {
            throw new NotSupportedException();
        }

        public void ApplyTrigger(int portHandle)
        {
            throw new NotSupportedException();
        }

        public void StartEmulator(int portHandle, int InitValue, int Depth, int DLCCount, int LinkNo, int valids, int strobe)
        {
            throw new NotSupportedException();
        }

        public void SetIQUploadSettings(int portHandle, int sectionsize, int link)
        {
            throw new NotSupportedException();
        }

        public void EmulatorDataGenerator(int portHandle, int Depth, int init, int dlcs, int valids, int links, int strobes)
        {
            throw new NotSupportedException();
        }

        public void GetIQPairList(EDIGRFV4WaveformType WaveformType, int nTotalNoOfBytes, ref Array psaCompleteData, out int nTotalNoOfIs, out Array psaIData, out int nTotalNoOfQs, out Array psaQData)
        {
            throw new NotSupportedException();
        }

        public void dummy(EDIGRFSampleFrequency sample, EDIGRFResetFPGAType fpgatype, EDIGRFRXRunningStatus rxstatus, EDIGRFTXRunningStatus txstatus, EDIGRFSIStatus sistatus, EDIGRFTriggerInAction triggerInAction, EDIGRFGPIOEnableOut gpioEnOut)
        {
            throw new NotSupportedException();
        }

        public void RegWrite_LftDev(LFTHostConnectionType connecType, uint moduleID, LFTDeviceType deviceType, uint addr, uint data)
        {
            throw new NotSupportedException();
        }

        public void RegRead_LftDev(LFTHostConnectionType connecType, uint moduleID, LFTDeviceType deviceType, uint addr, out uint data)
        {
            throw new NotSupportedException();
        }

        public void MemoryWrite_LftDev(LFTHostConnectionType connecType, uint moduleID, LFTDeviceType deviceType, uint startAddress, uint size, ref Array writeBuffer, out uint sizeWritten)
        {
            throw new NotSupportedException();
        }

        public void MemoryRead_LftDev(LFTHostConnectionType connecType, uint moduleID, LFTDeviceType deviceType, uint startAddress, uint size, out uint sizeRead, out Array readBuffer)
        {
            throw new NotSupportedException();
        }

        public void MemoryWriteFile_LftDev(LFTHostConnectionType connecType, uint moduleID, LFTDeviceType deviceType, uint startAddress, uint size, string fileName, out uint sizeWritten)
        {
            throw new NotSupportedException();
        }

        public void MemoryReadFile_LftDev(LFTHostConnectionType connecType, uint moduleID, LFTDeviceType deviceType, uint startAddress, uint size, string fileName, out uint sizeRead)
        {
            throw new NotSupportedException();
        }

        public void ConnectModule(uint moduleID, LFTHostConnectionType connecType, LFTDeviceType deviceType, uint param1, uint param2, out uint connectedType)
        {
            throw new NotSupportedException();
        }

        public void GetIQPayloadCountFromFile(EDIGRFV4WaveformType eWaveformType, EDIGRFIQDataFileType fileType, string fileName, out int netPayloadCount)
        {
            int[] arrFormat = GetPayloadFormat(eWaveformType);
            netPayloadCount = ReadPayloads(fileName, arrFormat[0], arrFormat[1], 10).Count;
        }

        public void GetIQPayloadCountFromFileCustom(EDIGRFV4WaveformType eWaveformType, int nIQWordBit, int nIQPair, EDIGRFIQDataFileType fileType, string fileName, out int netPayloadCount)
        {
            netPayloadCount = ReadPayloads(fileName, nIQWordBit, nIQPair, 10).Count;
        }

        public void GetIQPayloadCountFromBDFFile(EDIGRFV4WaveformType eWaveformType, EDIGRFIQDataFileType fileType, string fileName, int dlcID, out int netPayloadCount)
        {
            throw new NotSupportedException();
        }
    }
}
