/*
 * Binds a native COM object to .NET so that each method call here is handed to that object, with
 * no managed body in between. Each member is an extern stub, and the runtime marshals the
 * arguments: strings travel as BSTRs, arrays as SAFEARRAYs, and out parameters are copied back
 * after the call. The signatures chain integer handles. A module number goes into InitModule or
 * InitModuleEx and yields a moduleID. AddPort turns that moduleID into a portHandle, which most of
 * the other calls take first, together with instruction, frame, loop and vector numbers that the
 * Add methods hand back for later Set and Get calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Interop.JalnoLor
{
	/// <summary>
	/// The Guid is the CLSID, so `new TallalorDigRFV4ExerciserClass()` asks COM to create the
	/// registered object, and FCanCreate marks it creatable. ClassInterfaceType.None means no class
	/// interface is generated, so callers reach the members through the implemented interfaces. The
	/// ComSourceInterfaces string is a list of names separated by null characters and closed by a
	/// double null. The runtime uses it to connect handlers added through the _Event interface to
	/// the object's connection point. As in the usual imported-interop pattern, a failing HRESULT
	/// reaches callers as an exception, not through the out values. DispIds are IDispatch member
	/// ids and do not follow declaration order: RegRead is 115, between 9 and 10.
	/// </summary>
	[ComImport]
	[Guid("76F9ECD0-2221-45B0-97B2-02AFEC377E8D")]
	[ComSourceInterfaces("Interop.JalnoLor._ITallalorDigRFV4ExerciserEvents\0\0")]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	public class TallalorDigRFV4ExerciserClass : ITallalorDigRFV4Exerciser, TallalorDigRFV4Exerciser, _ITallalorDigRFV4ExerciserEvents_Event
	{
		/// <summary>
		/// The session type enum is marshalled as its integer value. Nothing in this class records
		/// whether a session is open, so matching it with CloseSession rests with the caller.
		/// </summary>
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void OpenSession([In] EDIGRFSessionType sessionType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2)]
		public virtual extern void CloseSession();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(3)]
		public virtual extern void GetNbrModules(out int numModules);

		/// <summary>
		/// The moduleNumber goes in and a moduleID comes out. That moduleID, not the number, is
		/// what GetModuleInfo, AddPort and CloseModule take.
		/// </summary>
		[DispId(4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitModule([In] int moduleNumber, out int moduleID);

		/// <summary>
		/// Name and serial number come back as BSTRs, which the marshaller turns into .NET strings
		/// and then frees. Bus and slot come back as plain ints.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		public virtual extern void GetModuleInfo([In] int moduleID, [MarshalAs(UnmanagedType.BStr)] out string name, [MarshalAs(UnmanagedType.BStr)] out string serialNbr, out int busNbr, out int slotNbr);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		public virtual extern void CloseModule([In] int moduleID);

		/// <summary>
		/// Combines a moduleID with a module type and yields portHandle, the int that most later
		/// port calls take as their first argument.
		/// </summary>
		[DispId(7)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddPort([In] int moduleID, [In] EDIGRFSelectedModuleType moduleType, out int portHandle);

		/// <summary>
		/// Forms a pair with GetLinkProperty keyed by the same EDIGRFLinkProp, which selects what
		/// val means. A single method covers every property, so the meaning of val depends on prop
		/// alone.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetLinkProperty([In] int portHandle, [In] EDIGRFLinkProp prop, [In] int val);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(9)]
		public virtual extern void GetLinkProperty([In] int portHandle, [In] EDIGRFLinkProp prop, out int val);

		/// <summary>
		/// Addresses a device by EDeviceType and moduleID rather than by portHandle, so only a
		/// moduleID from InitModule is needed. Address and value are unsigned 32-bit, and RegWrite
		/// mirrors this shape.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(115)]
		public virtual extern void RegRead([In] EDeviceType devType, [In] int moduleID, [In] uint address, out uint value);

		[DispId(116)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RegWrite([In] EDeviceType devType, [In] int moduleID, [In] uint address, [In] uint value);

		/// <summary>
		/// Set and get are keyed by the same channel and parameter enums, but their DispIds are 10
		/// and 83, so late-bound callers cannot infer one id from the other.
		/// </summary>
		[DispId(10)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetDataChannelParameters([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] EDIGRFV4DataChannelParam param, [In] int value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(83)]
		public virtual extern void GetDataChannelParameters([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] EDIGRFV4DataChannelParam param, out int value);

		/// <summary>
		/// The file name travels as a BSTR. scaleIQ and disTransmission are ints rather than bools,
		/// so whatever integer the caller passes goes across as is. startPayload and endPayload go
		/// in. The two offsets and netPayloadCount come back as separate outputs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		public virtual extern void AddIQPayloadFromFile([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] EDIGRFIQDataFileType fileType, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] int scaleIQ, [In] int disTransmission, [In] int startPayload, [In] int endPayload, out int payloadStartOffset, out int payloadEndOffset, out int netPayloadCount);

		/// <summary>
		/// The buffer is marshalled as a SAFEARRAY of VT_UI1, so the managed array should be a
		/// byte[]. bufSize travels separately, and nothing here compares it with the array's
		/// Length: a 4096-byte array with bufSize 1024 crosses with both values unchanged.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(12)]
		public virtual extern void AddIQPayload([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref Array psaIQBuf, [In] int bufSize, out int payloadStartOffset, out int payloadEndOffset);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(13)]
		public virtual extern void ClearIQPayload([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID);

		/// <summary>
		/// Hands back instructionNum, which keys SetDLCInstructionVector, GetDLCInstructionVector
		/// and SetDLCInstruction for the same portHandle and ChannelID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		public virtual extern void AddDLCInstruction([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, out int instructionNum);

		/// <summary>
		/// Sets one field of an instruction, chosen by EDIGRFInstructionParams. SetDLCInstruction
		/// below carries only the number and no field values, so the fields reach the native object
		/// only through calls like this one.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(15)]
		public virtual extern void SetDLCInstructionVector([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] int instructionNum, [In] EDIGRFInstructionParams @params, [In] uint value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(16)]
		public virtual extern void SetDLCInstruction([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] int instructionNum);

		[DispId(17)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDLCInstructionVector([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] int instructionNum, [In] EDIGRFInstructionParams @params, out uint value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(18)]
		public virtual extern void ClearAllDLCInstructions([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID);

		/// <summary>
		/// instructionNum is an out parameter, so the caller does not choose which instruction is
		/// affected; the call reports the number instead.
		/// </summary>
		[DispId(19)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveDLCInstruction([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, out int instructionNum);

		[DispId(20)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetDLCInstructionsCount([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, out int numInstructions);

		[DispId(96)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearAllDLCInstructionLoops([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(97)]
		public virtual extern void GetDLCInstructionLoopsCount([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, out int numInstructionLoop);

		/// <summary>
		/// The loop bounds are two instruction numbers of the kind AddDLCInstruction returns.
		/// Repeat count, start time and wait time are plain ints, and the new loop's number comes
		/// back in instructionLoopNum.
		/// </summary>
		[DispId(98)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddDLCInstructionLoop([In] int portHandle, [In] EDIGRFV4DataChannelID ChannelID, [In] int startInstruction, [In] int endInstruction, [In] int repeateCount, [In] int startTime, [In] int waitTime, out int instructionLoopNum);

		/// <summary>
		/// Unlike the DLC calls, the CLC calls take no ChannelID, so their instructions are keyed
		/// by portHandle and instructionNum alone.
		/// </summary>
		[DispId(21)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddCLCInstruction([In] int portHandle, out int instructionNum);

		/// <summary>
		/// payloadSize and the byte array go in separately. The returned frameNumber is the key for
		/// SetFrameConfigVector, SetFrameConfig, GetFrame and GetFrameConfigVector.
		/// </summary>
		[DispId(22)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddFrame([In] int portHandle, [In] int payloadSize, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref Array payload, out int frameNumber);

		/// <summary>
		/// Yields a frameNumber in the same way as AddFrame, but from a time gap alone, with no
		/// payload array.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(95)]
		public virtual extern void AddWaitFrame([In] int portHandle, [In] int timegap, out int frameNumber);

		[DispId(82)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddFramefromFile([In] int portHandle, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, out int frameNumber);

		/// <summary>
		/// The value here is a signed int, while SetFrameConfigVector takes a uint. A bit pattern
		/// such as 0x80000000 fits the uint directly but must be cast for this call, where it
		/// becomes -2147483648.
		/// </summary>
		[DispId(23)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCLCInstructionVector([In] int portHandle, [In] int instructionNum, [In] EDIGRFFrameConfigInstrParams @params, [In] int value);

		[DispId(24)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetCLCInstruction([In] int portHandle, [In] int instructionNum);

		[DispId(25)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCLCInstructionVector([In] int portHandle, [In] int instructionNum, [In] EDIGRFFrameConfigInstrParams @params, out int value);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(26)]
		public virtual extern void ClearAllCLCInstructions([In] int portHandle);

		[DispId(27)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RemoveCLCInstruction([In] int portHandle, out int instructionNum);

		[DispId(28)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCLCInstructionsCount([In] int portHandle, out int numInstructions);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(29)]
		public virtual extern void SetFrameConfigVector([In] int portHandle, [In] int frameNumber, [In] EDIGRFConfigParams param, [In] uint value);

		[DispId(30)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetFrameConfig([In] int portHandle, [In] int frameNumber);

		/// <summary>
		/// The payload comes back as a new SAFEARRAY converted to a byte[]. payloadSize is reported
		/// as its own out value rather than taken from the array's Length.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFrame([In] int portHandle, [In] int frameNumber, out int payloadSize, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] out Array payload);

		[DispId(32)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearAllFrames([In] int portHandle);

		[DispId(33)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetFrameConfigVector([In] int portHandle, [In] int frameNumber, [In] EDIGRFConfigParams @params, out uint value);

		/// <summary>
		/// Has the same shape as AddFrame. The SI frames it creates have their own config and clear
		/// calls, separate from the frame calls above.
		/// </summary>
		[DispId(34)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddSIFrame([In] int portHandle, [In] int payloadSize, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref Array payload, out int frameNumber);

		/// <summary>
		/// Takes three instruction numbers, two for DLC and one for CLC, plus an unsigned time gap.
		/// Its result comes back through the same frameNumber out slot as AddSIFrame.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(35)]
		public virtual extern void AddSIJump([In] int portHandle, [In] int insttoJumpDLC0, [In] int insttoJumpDLC1, [In] int insttoJumpCLC, [In] uint timegap, out int frameNumber);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(36)]
		public virtual extern void SetSIConfigVector([In] int portHandle, [In] int frameNumber, [In] EDIGRFConfigSIParams @params, [In] uint value);

		[DispId(37)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetSIConfig([In] int portHandle, [In] int frameNumber);

		[DispId(38)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearAllSIFrames([In] int portHandle);

		/// <summary>
		/// bankPinMap is an input here but an output of GetGPIOProperty. The getter therefore
		/// reports a pin map for the given bank and prop rather than taking one from the caller.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(39)]
		public virtual extern void SetGPIOProperty([In] int portHandle, [In] EDIGRFGPIOBank bankNum, [In] int bankPinMap, [In] EDIGRFGPIOProp prop, [In] int value);

		[DispId(40)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetGPIOProperty([In] int portHandle, [In] EDIGRFGPIOBank bankNum, out int bankPinMap, [In] EDIGRFGPIOProp prop, out int value);

		/// <summary>
		/// Each entry holds a timer value and one value per bank. The returned vecIndex addresses
		/// that entry in SetGPIOData and GetGPIOData.
		/// </summary>
		[DispId(41)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddGPIOData([In] int portHandle, [In] int timerData, [In] int valBankA, [In] int valBankB, out int vecIndex);

		[DispId(42)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetGPIOData([In] int portHandle, [In] int vecIndex, [In] int timerData, [In] int valBankA, [In] int valBankB);

		[DispId(43)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetGPIOData([In] int portHandle, [In] int vecIndex, out int timerData, out int valBankA, out int valBankB);

		[DispId(44)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ClearGPIOData([In] int portHandle);

		[DispId(45)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GPIOSnapshot([In] int portHandle, out int bankAValue, out int bankBValue);

		/// <summary>
		/// The counter comes back as the method's own uint return value, not through an out
		/// parameter. Reset and Snapshot below take only the portHandle.
		/// </summary>
		[DispId(46)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern uint StatisticCounterStatusRead([In] int portHandle, [In] EDIGRFStatisticCounterStatus statisticCounterStat);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(47)]
		public virtual extern void StatisticCounterStatusReset([In] int portHandle);

		[DispId(48)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StatisticCounterStatusSnapshot([In] int portHandle);

		/// <summary>
		/// Takes a DLC number and a waveform type rather than a ChannelID. netPayloadCount reports
		/// the count that was handled, separately from the requested payloadCount.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(49)]
		public virtual extern void ExportIQPayloadToFile([In] int portHandle, [In] int DLCNumber, [In] EDIGRFV4WaveformType WaveformType, [In] EDIGRFV4FileType fileType, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] int payloadStartOffset, [In] int payloadCount, out int netPayloadCount);

		[DispId(50)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetIQPayloadCount([In] int portHandle, [In] int DLCNumber, [In] EDIGRFV4WaveformType WaveformType, out int netPayloadCount);

		/// <summary>
		/// The buffer comes back as VT_I1, which arrives as an sbyte[]. GetIQPayload1 takes the
		/// same inputs but returns VT_UI1, a byte[]. The bits are the same, so a byte 0xFF reads as
		/// -1 here and as 255 there.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(51)]
		public virtual extern void GetIQPayload([In] int portHandle, [In] int DLCNumber, [In] EDIGRFV4WaveformType WaveformType, [In] int payloadStartOffset, [In] int payloadCount, out int netPayloadCount, out int bufSize, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I1)] out Array psaIQBuf);

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetIQPayload1([In] int portHandle, [In] int DLCNumber, [In] EDIGRFV4WaveformType WaveformType, [In] int payloadStartOffset, [In] int payloadCount, out int netPayloadCount, out int bufSize, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] out Array psaIQBuf);

		[DispId(111)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetExportIQParameters([In] int portHandle, [In] EDIGRFV4ExportIQParam param, [In] int value);

		/// <summary>
		/// pattern and mask are unsigned 32-bit values. bEnable is an int, so any integer passes
		/// unchanged. GetTriggerOutPattern returns all three values for the same direction and
		/// index pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(52)]
		public virtual extern void SetTriggerOutPattern([In] int portHandle, [In] EDIGRFPatternMatchDirection pattMatchDir, [In] EDIGRFTrigPatternIndex pattIndex, [In] uint pattern, [In] uint mask, [In] int bEnable);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(53)]
		public virtual extern void GetTriggerOutPattern([In] int portHandle, [In] EDIGRFPatternMatchDirection pattMatchDir, [In] EDIGRFTrigPatternIndex pattIndex, out uint pattern, out uint mask, out int bEnable);

		[DispId(54)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetTriggerInAction([In] int portHandle, [In] int actionmap);

		[DispId(55)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetTriggerInAction([In] int portHandle, out int actionmap);

		[DispId(56)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetManualTrigger([In] int portHandle, [In] EDIGRFTriggerType typemap);

		/// <summary>
		/// RxControl and TxControl each take only a run-type enum, and GetStatus reads a status
		/// value back per EDIGRFStat.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(57)]
		public virtual extern void RxControl([In] int portHandle, [In] EDIGRFRxRunType rxRunType);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(58)]
		public virtual extern void TxControl([In] int portHandle, [In] EDIGRFTxRunType txRunType);

		[DispId(59)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GPIOControl([In] int portHandle, [In] EDIGRFGPIOControl runMode);

		[DispId(60)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetStatus([In] int portHandle, [In] EDIGRFStat stat, out int status);

		[DispId(61)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetRxControlFrameCount([In] int portHandle, out int frameCount);

		/// <summary>
		/// Asks for frameCount frames starting at frameNumber. netFrameCount and sizeOfBuf come
		/// back separately, and the buffer arrives as an sbyte[] because its subtype is VT_I1.
		/// </summary>
		[DispId(62)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetRxControlFrame([In] int portHandle, [In] int frameNumber, [In] int frameCount, out int netFrameCount, out int sizeOfBuf, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I1)] out Array frameBuffer);

		[DispId(63)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SetRxControlFrameFilter([In] int portHandle, [In] EDIGRFDropPacketType type);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(81)]
		public virtual extern void ExportRxControlFramesToFile([In] int portHandle, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] int frameNumber, [In] int frameCount, out int netFrameCount);

		/// <summary>
		/// The check result is the method's int return value, not an out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(64)]
		public virtual extern int SWPackageCheck([In] int portHandle, [In] [MarshalAs(UnmanagedType.BStr)] string package);

		[DispId(65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SWPackageInstall([In] int portHandle, [In] [MarshalAs(UnmanagedType.BStr)] string package, [In] [MarshalAs(UnmanagedType.BStr)] string licenseKey);

		/// <summary>
		/// The test result comes back as an EDIGRFErrorCode enum, marshalled from its integer
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(66)]
		public virtual extern void SelfTest([In] int portHandle, [In] EDIGRFSelfTestID selfTestID, out EDIGRFErrorCode testResult);

		/// <summary>
		/// hResult is marshalled as an HRESULT, so the HResult of a COMException thrown by another
		/// call on this object can be passed in to get a BSTR description.
		/// </summary>
		[DispId(86)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetErrorDescription([In][MarshalAs(UnmanagedType.Error)] int hResult, [MarshalAs(UnmanagedType.BStr)] out string bsDescription);

		[DispId(87)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetFPGA([In] int portHandle, [In] int typemap);

		[DispId(88)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetVersion([In] int portHandle, [In] EDIGRFVersionType eVersionType, out int VersionNo);

		[DispId(90)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetModuleStatus([In] int portHandle, [In] EDIGRFModuleStatusType eModuleStatusType, out int value);

		/// <summary>
		/// Also yields a moduleID, but with an explicit EDIGRFModuleType argument that InitModule
		/// does not take.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(91)]
		public virtual extern void InitModuleEx([In] int moduleNumber, [In] EDIGRFModuleType moduleType, out int moduleID);

		[DispId(92)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetCapturedFrameCount([In] int portHandle, [In] EDIGRFAnalyzerDirection dir, out int frameCount);

		/// <summary>
		/// Same shape as GetRxControlFrame, with dir choosing the direction. The buffer is again
		/// VT_I1, so it arrives as an sbyte[].
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(93)]
		public virtual extern void GetCapturedFrames([In] int portHandle, [In] EDIGRFAnalyzerDirection dir, [In] int frameNumber, [In] int frameCount, out int netFrameCount, out int sizeOfBuf, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I1)] out Array frameBuffer);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(94)]
		public virtual extern void ExportCapturedFramesToFile([In] int portHandle, [In] EDIGRFAnalyzerDirection dir, [In] EDIGRFV4FileType fileType, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] int frameNumber, [In] int frameCount, out int netFrameCount);

		/// <summary>
		/// Neither the VSA calls here nor the two Send methods below take a portHandle, except
		/// SendIQDataTOVSADriver, which names its own p_nPortHandle.
		/// </summary>
		[DispId(117)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void LaunchVSA([In] int deviceNo);

		[DispId(118)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void CloseVsa();

		[DispId(119)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ResetVsa();

		/// <summary>
		/// The center frequency travels as a double. The sample frequency is an
		/// EDIGRFSampleFrequency enum value, passed as its integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(120)]
		public virtual extern void SendIQDataToVSAFile([In] [MarshalAs(UnmanagedType.BStr)] string p_strFileName, [In] int p_nStartFrameNumber, [In] int p_nFrameCount, [In] EDIGRFV4WaveformType SelectedVsaSubFamily, [In] EDIGRFSampleFrequency p_strSampleFrequency, [In] double p_nCenterFrequency);

		[DispId(121)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void SendIQDataTOVSADriver([In] int p_nPortHandle, [In] int p_nDLCNumber, [In] int p_nStartPayloadNumber, [In] int p_nNumPayloadToPush, [In] EDIGRFV4WaveformType SelectedVsaSubFamily, [In] EDIGRFSampleFrequency p_strSampleFrequency, [In] double p_nCenterFrequency);

		/// <summary>
		/// bar and address are signed ints, while value is a uint. GetRegisterByAddr returns a
		/// value in the same uint form for the same bar and address pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(67)]
		public virtual extern void SetRegisterByAddr([In] int portHandle, [In] int bar, [In] int address, [In] uint value);

		[DispId(68)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetRegisterByAddr([In] int portHandle, [In] int bar, [In] int address, out uint value);

		/// <summary>
		/// Elements come back as VT_UI4, a uint[], unlike the byte arrays elsewhere. size goes in
		/// and sizeOfBuf comes out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(69)]
		public virtual extern void DeviceDMARead([In] int portHandle, [In] int localAddress, [In] int size, out int sizeOfBuf, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI4)] out Array psaIQBuf);

		/// <summary>
		/// numBytes is in-out: the caller passes a count and finds the returned count in the same
		/// variable after the call. The byte buffer goes in as a VT_UI1 SAFEARRAY.
		/// </summary>
		[DispId(70)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void I2CWrite([In] int portHandle, [In] EDIGRFI2cMode i2cMode, [In] byte sevenBitAddress, [In][Out] ref uint numBytes, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref Array pBytes);

		/// <summary>
		/// size is in-out like numBytes in I2CWrite, so the variable holds the native side's value
		/// after the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(71)]
		public virtual extern void DeviceDMAWrite([In] int portHandle, [In] int localAddress, [In][MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref Array psaIQBuf, [In][Out] ref int size);

		/// <summary>
		/// Unlike I2CWrite, numBytes is input only; the count of the returned buffer comes back in
		/// sizeOfBuf.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(72)]
		public virtual extern void I2CRead([In] int portHandle, [In] EDIGRFI2cMode i2cMode, [In] byte sevenBitAddress, [In] uint numBytes, out uint sizeOfBuf, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] out Array pBytes);

		[DispId(73)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void FPGADownload([In] int portHandle, [In] [MarshalAs(UnmanagedType.BStr)] string bsFileName, [In] int localAddress);

		[DispId(74)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void InitializeFPGA([In] int portHandle);

		[DispId(75)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void I2CWriteByte([In] int portHandle, [In] EDIGRFI2cMode i2cMode, [In] byte sevenBitAddress, [In] byte data);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(76)]
		public virtual extern void I2CReadByte([In] int portHandle, [In] EDIGRFI2cMode i2cMode, [In] byte sevenBitAddress, out byte data);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(77)]
		public virtual extern void ApplyTrigger([In] int portHandle);

		/// <summary>
		/// Takes the same kinds of ints as EmulatorDataGenerator but in a different order:
		/// InitValue comes before Depth here, while Depth comes before init there. Arguments must
		/// be placed by position for each method.
		/// </summary>
		[DispId(78)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void StartEmulator([In] int portHandle, [In] int InitValue, [In] int Depth, [In] int DLCCount, [In] int LinkNo, [In] int valids, [In] int strobe);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(79)]
		public virtual extern void SetIQUploadSettings([In] int portHandle, [In] int sectionsize, [In] int link);

		[DispId(80)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void EmulatorDataGenerator([In] int portHandle, [In] int Depth, [In] int init, [In] int dlcs, [In] int valids, [In] int links, [In] int strobes);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(84)]
		public virtual extern void GetIQPairList([In] EDIGRFV4WaveformType WaveformType, [In] int nTotalNoOfBytes, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I1)] ref Array psaCompleteData, out int nTotalNoOfIs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out Array psaIData, out int nTotalNoOfQs, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_I4)] out Array psaQData);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(85)]
		public virtual extern void dummy([In] EDIGRFSampleFrequency sample, [In] EDIGRFResetFPGAType fpgatype, [In] EDIGRFRXRunningStatus rxstatus, [In] EDIGRFTXRunningStatus txstatus, [In] EDIGRFSIStatus sistatus, [In] EDIGRFTriggerInAction triggerInAction, [In] EDIGRFGPIOEnableOut gpioEnOut);

		/// <summary>
		/// moduleID is a uint here, while InitModule returns an int. Passing one to the other needs
		/// a cast, and an int of -1 becomes 4294967295.
		/// </summary>
		[DispId(122)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RegWrite_LftDev([In] LFTHostConnectionType connecType, [In] uint moduleID, [In] LFTDeviceType deviceType, [In] uint addr, [In] uint data);

		[DispId(123)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void RegRead_LftDev([In] LFTHostConnectionType connecType, [In] uint moduleID, [In] LFTDeviceType deviceType, [In] uint addr, out uint data);

		/// <summary>
		/// size goes in with the VT_UI1 buffer, and sizeWritten reports back separately.
		/// MemoryRead_LftDev mirrors this shape, with sizeRead and an out byte[].
		/// </summary>
		[DispId(124)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MemoryWrite_LftDev([In] LFTHostConnectionType connecType, [In] uint moduleID, [In] LFTDeviceType deviceType, [In] uint startAddress, [In] uint size, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] ref Array writeBuffer, out uint sizeWritten);

		[DispId(125)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MemoryRead_LftDev([In] LFTHostConnectionType connecType, [In] uint moduleID, [In] LFTDeviceType deviceType, [In] uint startAddress, [In] uint size, out uint sizeRead, [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] out Array readBuffer);

		[DispId(126)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MemoryWriteFile_LftDev([In] LFTHostConnectionType connecType, [In] uint moduleID, [In] LFTDeviceType deviceType, [In] uint startAddress, [In] uint size, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, out uint sizeWritten);

		[DispId(127)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void MemoryReadFile_LftDev([In] LFTHostConnectionType connecType, [In] uint moduleID, [In] LFTDeviceType deviceType, [In] uint startAddress, [In] uint size, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, out uint sizeRead);

		/// <summary>
		/// connectedType comes back as a plain uint rather than as an LFTHostConnectionType value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(128)]
		public virtual extern void ConnectModule([In] uint moduleID, [In] LFTHostConnectionType connecType, [In] LFTDeviceType deviceType, [In] uint param1, [In] uint param2, out uint connectedType);

		/// <summary>
		/// Counts payloads in a file without a portHandle. The Custom variant adds word-bit and
		/// pair-count ints, and the BDF variant adds a dlcID.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(89)]
		public virtual extern void GetIQPayloadCountFromFile([In] EDIGRFV4WaveformType eWaveformType, [In] EDIGRFIQDataFileType fileType, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, out int netPayloadCount);

		[DispId(99)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetIQPayloadCountFromFileCustom([In] EDIGRFV4WaveformType eWaveformType, [In] int nIQWordBit, [In] int nIQPair, [In] EDIGRFIQDataFileType fileType, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, out int netPayloadCount);

		[DispId(110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void GetIQPayloadCountFromBDFFile([In] EDIGRFV4WaveformType eWaveformType, [In] EDIGRFIQDataFileType fileType, [In] [MarshalAs(UnmanagedType.BStr)] string fileName, [In] int dlcID, out int netPayloadCount);
	}
}
