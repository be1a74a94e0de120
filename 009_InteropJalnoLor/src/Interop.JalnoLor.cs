/*
 * Declares the managed view of a COM dual interface through which .NET code drives an exerciser
 * component. Each method is a runtime-generated stub that marshals its arguments to the COM object
 * and turns a failing HRESULT into an exception. Handles pass from call to call: InitModule or
 * InitModuleEx yields a moduleID, and AddPort turns a moduleID into the portHandle that most other
 * methods take. The Add methods for instructions, frames, loops and GPIO vectors hand back numbers
 * or indexes that the matching Set, Get and Remove calls take. A smaller group needs no port:
 * session calls, module-keyed and _LftDev register and memory access, file-based payload counting,
 * IQ pair splitting, error text lookup and the VSA calls. The interface itself holds no state, so
 * whatever these handles refer to lives behind the COM object.
 */
namespace Interop.JalnoLor {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface ID the runtime uses when it queries the COM object, so it must
    /// stay as it is. The flags are FDual (0x40) | FNonExtensible (0x80) | FDispatchable (0x1000) =
    /// 0x10C0, or 4288, which fits the Int16 the attribute constructor takes. As a dual interface
    /// it can be reached through IDispatch by DispId and through direct vtable calls. Vtable calls
    /// map methods by declaration order, not by DispId, which is why the DispIds jump about (115
    /// after 9, 83 after 10). Members must therefore not be reordered, inserted or removed.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("85D38A21-52CA-4C68-99F2-271B83574DEA")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute((System.Int16)((System.Runtime.InteropServices.TypeLibTypeFlags.FDual | System.Runtime.InteropServices.TypeLibTypeFlags.FNonExtensible | System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable)))]
    [System.Runtime.InteropServices.ComImportAttribute()]
    public interface ITallalorDigRFV4Exerciser {
        /// <summary>
        /// Every method carries InternalCall and has no managed body; calls go through
        /// runtime-generated COM stubs. OpenSession takes only a session type and no handle, so it
        /// can run before any module or port exists.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        void OpenSession([System.Runtime.InteropServices.In()] EDIGRFSessionType sessionType);

        /// <summary>
        /// Takes no arguments, so nothing the caller holds names what is closed; that is decided
        /// entirely inside the COM object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        void CloseSession();

        /// <summary>
        /// The count arrives through an out Int32 rather than a return value, because the native
        /// return slot carries the HRESULT that decides whether an exception is raised. A caller
        /// can use the count to choose the moduleNumber values it tries with InitModule or
        /// InitModuleEx.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        void GetNbrModules(
                        out System.Int32 numModules);

        /// <summary>
        /// Turns a moduleNumber into a moduleID. Only this method and InitModuleEx produce an Int32
        /// moduleID, and GetModuleInfo, CloseModule, AddPort, RegRead and RegWrite all take one.
        /// Keep the two values apart: passing the number where the ID is expected still compiles,
        /// because both are Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        void InitModule(
                        [System.Runtime.InteropServices.In()] System.Int32 moduleNumber, 
                        out System.Int32 moduleID);

        /// <summary>
        /// Both strings come back as BSTR. The marshaler copies each into a managed string and
        /// frees the native BSTR, so the caller is left holding nothing unmanaged. busNbr and
        /// slotNbr come back beside them as plain Int32 values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        void GetModuleInfo(
                        [System.Runtime.InteropServices.In()] System.Int32 moduleID, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string name, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string serialNbr, 
                        out System.Int32 busNbr, 
                        out System.Int32 slotNbr);

        /// <summary>
        /// Takes the moduleID from InitModule or InitModuleEx. Port handles made from that module
        /// by AddPort are separate values, and this signature does not name them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        void CloseModule([System.Runtime.InteropServices.In()] System.Int32 moduleID);

        /// <summary>
        /// The only method that yields a portHandle, so every call that takes a portHandle depends
        /// on an earlier AddPort. It pairs a moduleID with an EDIGRFSelectedModuleType value, and
        /// the Int32 it returns is to be passed back unchanged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        void AddPort(
                        [System.Runtime.InteropServices.In()] System.Int32 moduleID, 
                        [System.Runtime.InteropServices.In()] EDIGRFSelectedModuleType moduleType, 
                        out System.Int32 portHandle);

        /// <summary>
        /// Writes one link setting per call: the EDIGRFLinkProp value picks the property and val
        /// carries its new Int32 content. Several settings need several calls, and each is a
        /// separate COM round trip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        void SetLinkProperty(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFLinkProp prop, 
                        [System.Runtime.InteropServices.In()] System.Int32 val);

        /// <summary>
        /// Takes the same selector as SetLinkProperty and returns the value through an out Int32,
        /// so a setting can be read back after it is written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        void GetLinkProperty(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFLinkProp prop, 
                        out System.Int32 val);

        /// <summary>
        /// Keyed by device type and moduleID rather than by port, so it needs an initialized module
        /// but no AddPort. The address is uint, so the full range up to 0xFFFFFFFF can be written
        /// without casts; SetRegisterByAddr further down takes an Int32 address instead.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(115)]
        void RegRead(
                        [System.Runtime.InteropServices.In()] EDeviceType devType, 
                        [System.Runtime.InteropServices.In()] System.Int32 moduleID, 
                        [System.Runtime.InteropServices.In()] uint address, 
                        out uint value);

        /// <summary>
        /// Write counterpart of RegRead, with the same device, module and uint address keys. Value
        /// is also uint, so a register image with bit 31 set, such as 0x80000001, is passed as it
        /// is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(116)]
        void RegWrite(
                        [System.Runtime.InteropServices.In()] EDeviceType devType, 
                        [System.Runtime.InteropServices.In()] System.Int32 moduleID, 
                        [System.Runtime.InteropServices.In()] uint address, 
                        [System.Runtime.InteropServices.In()] uint value);

        /// <summary>
        /// Addresses a single parameter of one data channel on a port: ChannelID picks the channel,
        /// param picks the setting and value carries its Int32 content. Its DispId is 10 while the
        /// getter's is 83, even though the two sit side by side here. Late-bound callers go by
        /// DispId and early-bound callers go by position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        void SetDataChannelParameters(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelParam param, 
                        [System.Runtime.InteropServices.In()] System.Int32 value);

        /// <summary>
        /// Uses the same port, channel and parameter selectors as the setter and returns the value
        /// through an out Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(83)]
        void GetDataChannelParameters(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelParam param, 
                        out System.Int32 value);

        /// <summary>
        /// Loads IQ payloads for one channel from a file, named by a BSTR path, within the
        /// startPayload to endPayload range the caller passes. scaleIQ and disTransmission travel
        /// as plain Int32 values. Three out values report what the component did:
        /// payloadStartOffset, payloadEndOffset and netPayloadCount. Read them rather than assuming
        /// the requested range was used in full.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        void AddIQPayloadFromFile(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] EDIGRFIQDataFileType fileType, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        [System.Runtime.InteropServices.In()] System.Int32 scaleIQ, 
                        [System.Runtime.InteropServices.In()] System.Int32 disTransmission, 
                        [System.Runtime.InteropServices.In()] System.Int32 startPayload, 
                        [System.Runtime.InteropServices.In()] System.Int32 endPayload, 
                        out System.Int32 payloadStartOffset, 
                        out System.Int32 payloadEndOffset, 
                        out System.Int32 netPayloadCount);

        /// <summary>
        /// The buffer crosses as a SAFEARRAY of VT_UI1, so the managed side passes a byte[].
        /// Because the parameter is ref System.Array, C# needs an Array-typed variable, for example
        /// Array buf = bytes; and then ref buf. bufSize travels as its own Int32, and nothing in
        /// this declaration ties it to the array's length. The two offsets that come back locate
        /// the added payload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        void AddIQPayload(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref System.Array psaIQBuf, 
                        [System.Runtime.InteropServices.In()] System.Int32 bufSize, 
                        out System.Int32 payloadStartOffset, 
                        out System.Int32 payloadEndOffset);

        /// <summary>
        /// Scoped to one channel of a port; clearing several channels takes one call per ChannelID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        void ClearIQPayload(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID);

        /// <summary>
        /// Adds an instruction to a channel and returns its instructionNum. That number is the key
        /// that SetDLCInstructionVector, SetDLCInstruction and GetDLCInstructionVector need, and
        /// that AddDLCInstructionLoop takes as a loop boundary.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        void AddDLCInstruction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        out System.Int32 instructionNum);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        void SetDLCInstructionVector(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] System.Int32 instructionNum, 
                        [System.Runtime.InteropServices.In()] EDIGRFInstructionParams @params, 
                        [System.Runtime.InteropServices.In()] uint value);

        /// <summary>
        /// Carries only the port, channel and instruction number, with no parameter or value.
        /// Whatever it applies must therefore come from state the component already holds for that
        /// instruction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        void SetDLCInstruction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] System.Int32 instructionNum);

        /// <summary>
        /// Reads one parameter back, using the same three keys and selector as the setter, and
        /// returns it as uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        void GetDLCInstructionVector(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] System.Int32 instructionNum, 
                        [System.Runtime.InteropServices.In()] EDIGRFInstructionParams @params, 
                        out uint value);

        /// <summary>
        /// Clears every instruction of one channel in a single call. Loops over instructions have
        /// their own clear, ClearAllDLCInstructionLoops.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        void ClearAllDLCInstructions(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID);

        /// <summary>
        /// Takes no instruction number in and hands one out, so the caller does not choose which
        /// instruction goes. The out value tells which one the component removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        void RemoveDLCInstruction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        out System.Int32 instructionNum);

        /// <summary>
        /// Gives the number of instructions on a channel. Because Add and Remove both report
        /// numbers, the count lets a caller check its own bookkeeping against the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        void GetDLCInstructionsCount(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        out System.Int32 numInstructions);

        /// <summary>
        /// Loop counterpart of ClearAllDLCInstructions, keyed the same way by port and channel; the
        /// loop methods hold DispIds 96 to 98.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(96)]
        void ClearAllDLCInstructionLoops(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID);

        /// <summary>
        /// Returns how many loops a channel holds, as an out Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(97)]
        void GetDLCInstructionLoopsCount(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        out System.Int32 numInstructionLoop);

        /// <summary>
        /// Defines a loop between startInstruction and endInstruction, which are values from
        /// AddDLCInstruction, with repeateCount, startTime and waitTime. The returned
        /// instructionLoopNum is a loop number, not an instruction number. All five inputs are
        /// Int32, so swapping two of them still compiles; naming the arguments in C# guards against
        /// that.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(98)]
        void AddDLCInstructionLoop(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4DataChannelID ChannelID, 
                        [System.Runtime.InteropServices.In()] System.Int32 startInstruction, 
                        [System.Runtime.InteropServices.In()] System.Int32 endInstruction, 
                        [System.Runtime.InteropServices.In()] System.Int32 repeateCount, 
                        [System.Runtime.InteropServices.In()] System.Int32 startTime, 
                        [System.Runtime.InteropServices.In()] System.Int32 waitTime, 
                        out System.Int32 instructionLoopNum);

        /// <summary>
        /// CLC instructions are keyed by port alone, so this method and the other CLC calls take no
        /// ChannelID. The returned instructionNum is the key for SetCLCInstructionVector,
        /// SetCLCInstruction and GetCLCInstructionVector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        void AddCLCInstruction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        out System.Int32 instructionNum);

        /// <summary>
        /// Adds a frame whose payload crosses as a byte SAFEARRAY, with payloadSize as a separate
        /// Int32. The returned frameNumber is the key for SetFrameConfigVector, SetFrameConfig,
        /// GetFrame and GetFrameConfigVector. As with AddIQPayload, the ref System.Array parameter
        /// needs an Array-typed variable in C#.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(22)]
        void AddFrame(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadSize, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref System.Array payload, 
                        out System.Int32 frameNumber);

        /// <summary>
        /// Takes no payload, only an Int32 timegap, yet returns a frameNumber just as AddFrame
        /// does, so by type it fits the same frame calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(95)]
        void AddWaitFrame(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 timegap, 
                        out System.Int32 frameNumber);

        /// <summary>
        /// Takes a BSTR file name in place of a size and buffer, and returns a frameNumber of the
        /// same kind as AddFrame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(82)]
        void AddFramefromFile(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        out System.Int32 frameNumber);

        /// <summary>
        /// Shaped like SetDLCInstructionVector but without ChannelID, with
        /// EDIGRFFrameConfigInstrParams as the selector and an Int32 value. A register-style value
        /// such as 0x80000000 must be passed as unchecked((int)0x80000000), which is -2147483648.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(23)]
        void SetCLCInstructionVector(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 instructionNum, 
                        [System.Runtime.InteropServices.In()] EDIGRFFrameConfigInstrParams @params, 
                        [System.Runtime.InteropServices.In()] System.Int32 value);

        /// <summary>
        /// Like SetDLCInstruction, it carries no value and works from what the component holds for
        /// that instruction number.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(24)]
        void SetCLCInstruction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 instructionNum);

        /// <summary>
        /// Returns the selected CLC parameter as Int32, so a result with bit 31 set reads as
        /// negative until it is cast to uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(25)]
        void GetCLCInstructionVector(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 instructionNum, 
                        [System.Runtime.InteropServices.In()] EDIGRFFrameConfigInstrParams @params, 
                        out System.Int32 value);

        /// <summary>
        /// Only portHandle is needed, because CLC instructions have no channel dimension.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(26)]
        void ClearAllCLCInstructions([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// As with RemoveDLCInstruction, the instruction number only comes out, telling the caller
        /// which instruction was removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(27)]
        void RemoveCLCInstruction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        out System.Int32 instructionNum);

        /// <summary>
        /// Returns the port's CLC instruction count as an out Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(28)]
        void GetCLCInstructionsCount(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        out System.Int32 numInstructions);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(29)]
        void SetFrameConfigVector(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFConfigParams param, 
                        [System.Runtime.InteropServices.In()] uint value);

        /// <summary>
        /// Takes only the port and frame number: the frame-level counterpart of SetDLCInstruction
        /// and SetCLCInstruction.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        void SetFrameConfig(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber);

        /// <summary>
        /// Returns payloadSize and the payload itself. The out System.Array arrives as a byte[]
        /// because the SAFEARRAY subtype is VT_UI1, so cast it with (byte[])payload before
        /// indexing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        void GetFrame(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        out System.Int32 payloadSize, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out System.Array payload);

        /// <summary>
        /// Clears the port's frames in one call; SI frames have their own ClearAllSIFrames.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        void ClearAllFrames([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// Reads one field back as uint, keyed the same way as SetFrameConfigVector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        void GetFrameConfigVector(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFConfigParams @params, 
                        out uint value);

        /// <summary>
        /// Has the same signature as AddFrame, and both return an Int32 frameNumber. Nothing in the
        /// types therefore stops an SI frame number from being passed to a plain frame call, or the
        /// reverse.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        void AddSIFrame(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadSize, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref System.Array payload, 
                        out System.Int32 frameNumber);

        /// <summary>
        /// Takes three Int32 jump targets, two named for DLC and one for CLC, plus a uint timegap,
        /// and returns a frameNumber. The three targets share a type, so their order must be kept.
        /// timegap is uint here but Int32 in AddWaitFrame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        void AddSIJump(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 insttoJumpDLC0, 
                        [System.Runtime.InteropServices.In()] System.Int32 insttoJumpDLC1, 
                        [System.Runtime.InteropServices.In()] System.Int32 insttoJumpCLC, 
                        [System.Runtime.InteropServices.In()] uint timegap, 
                        out System.Int32 frameNumber);

        /// <summary>
        /// Sets one EDIGRFConfigSIParams field, as uint, of the SI entry named by frameNumber.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        void SetSIConfigVector(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFConfigSIParams @params, 
                        [System.Runtime.InteropServices.In()] uint value);

        /// <summary>
        /// Takes only the port and frame number, like SetFrameConfig, but for SI entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(37)]
        void SetSIConfig(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber);

        /// <summary>
        /// Clears the port's SI entries in one call, separately from ClearAllFrames.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(38)]
        void ClearAllSIFrames([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// Configures one property of a GPIO bank. bankPinMap is an Int32 passed in, so a value
        /// with bit 31 set needs an unchecked cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(39)]
        void SetGPIOProperty(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFGPIOBank bankNum, 
                        [System.Runtime.InteropServices.In()] System.Int32 bankPinMap, 
                        [System.Runtime.InteropServices.In()] EDIGRFGPIOProp prop, 
                        [System.Runtime.InteropServices.In()] System.Int32 value);

        /// <summary>
        /// Unlike the setter, bankPinMap is an out parameter here: the caller passes only the bank
        /// and property and receives both the pin map and the value. Because that out sits between
        /// two in parameters, C# callers must write out in that position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(40)]
        void GetGPIOProperty(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFGPIOBank bankNum, 
                        out System.Int32 bankPinMap, 
                        [System.Runtime.InteropServices.In()] EDIGRFGPIOProp prop, 
                        out System.Int32 value);

        /// <summary>
        /// Adds one GPIO vector, holding a timer value and one value for each of banks A and B, and
        /// returns vecIndex, the key that SetGPIOData and GetGPIOData take.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(41)]
        void AddGPIOData(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 timerData, 
                        [System.Runtime.InteropServices.In()] System.Int32 valBankA, 
                        [System.Runtime.InteropServices.In()] System.Int32 valBankB, 
                        out System.Int32 vecIndex);

        /// <summary>
        /// Sets the three values at an existing vecIndex; after the index they come in the same
        /// order as in AddGPIOData: timerData, bank A, then bank B.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(42)]
        void SetGPIOData(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 vecIndex, 
                        [System.Runtime.InteropServices.In()] System.Int32 timerData, 
                        [System.Runtime.InteropServices.In()] System.Int32 valBankA, 
                        [System.Runtime.InteropServices.In()] System.Int32 valBankB);

        /// <summary>
        /// Returns the timer and both bank values stored at vecIndex through three out Int32
        /// values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(43)]
        void GetGPIOData(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 vecIndex, 
                        out System.Int32 timerData, 
                        out System.Int32 valBankA, 
                        out System.Int32 valBankB);

        /// <summary>
        /// Clears all vectors of the port at once; this interface has no removal by index.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(44)]
        void ClearGPIOData([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// Returns one Int32 per bank from a single call, so the two values come from the same
        /// round trip.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(45)]
        void GPIOSnapshot(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        out System.Int32 bankAValue, 
                        out System.Int32 bankBValue);

        /// <summary>
        /// One of two methods here with a non-void return. The uint is the COM retval, so a failing
        /// HRESULT throws before any value is returned. The EDIGRFStatisticCounterStatus argument
        /// selects which counter is read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(46)]
        uint StatisticCounterStatusRead(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFStatisticCounterStatus statisticCounterStat);

        /// <summary>
        /// Takes only the port, so it acts on the port's counters as a whole, with no selector.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(47)]
        void StatisticCounterStatusReset([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// Takes only the port; the values it affects are read through separate
        /// StatisticCounterStatusRead calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(48)]
        void StatisticCounterStatusSnapshot([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// Writes payloads to a file. The channel is a plain Int32 DLCNumber here, not the
        /// EDIGRFV4DataChannelID used by the Add and Set calls, so values pass between the two
        /// styles only by explicit cast. netPayloadCount comes back for comparison with the
        /// payloadCount requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(49)]
        void ExportIQPayloadToFile(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 DLCNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType WaveformType, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4FileType fileType, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadStartOffset, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadCount, 
                        out System.Int32 netPayloadCount);

        /// <summary>
        /// Gives netPayloadCount for a channel and waveform type, which a caller can use to pick
        /// the range for a later GetIQPayload or ExportIQPayloadToFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(50)]
        void GetIQPayloadCount(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 DLCNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType WaveformType, 
                        out System.Int32 netPayloadCount);

        /// <summary>
        /// Returns the buffer as a SAFEARRAY of VT_I1, which the marshaler turns into an sbyte[].
        /// GetIQPayload1 below is the same call except for VT_UI1, which yields a byte[]. The
        /// choice affects only the element type: the same byte 0xF0 reads as -16 here and as 240
        /// there.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(51)]
        void GetIQPayload(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 DLCNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType WaveformType, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadStartOffset, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadCount, 
                        out System.Int32 netPayloadCount, 
                        out System.Int32 bufSize, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I1)] out System.Array psaIQBuf);

        /// <summary>
        /// The byte[] form of GetIQPayload, reached through DispId 100. bufSize comes back beside
        /// the array as its own out value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(100)]
        void GetIQPayload1(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 DLCNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType WaveformType, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadStartOffset, 
                        [System.Runtime.InteropServices.In()] System.Int32 payloadCount, 
                        out System.Int32 netPayloadCount, 
                        out System.Int32 bufSize, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out System.Array psaIQBuf);

        /// <summary>
        /// Port-level IQ export setting selected by EDIGRFV4ExportIQParam; this interface has no
        /// matching getter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(111)]
        void SetExportIQParameters(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4ExportIQParam param, 
                        [System.Runtime.InteropServices.In()] System.Int32 value);

        /// <summary>
        /// Sets a pattern, a mask and an enable flag for one pattern slot, chosen by direction and
        /// index. bEnable is Int32, and C# has no implicit bool-to-int conversion, so a bool must
        /// be converted explicitly.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(52)]
        void SetTriggerOutPattern(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFPatternMatchDirection pattMatchDir, 
                        [System.Runtime.InteropServices.In()] EDIGRFTrigPatternIndex pattIndex, 
                        [System.Runtime.InteropServices.In()] uint pattern, 
                        [System.Runtime.InteropServices.In()] uint mask, 
                        [System.Runtime.InteropServices.In()] System.Int32 bEnable);

        /// <summary>
        /// Returns the pattern, mask and enable flag for the same direction and index through three
        /// out values.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(53)]
        void GetTriggerOutPattern(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFPatternMatchDirection pattMatchDir, 
                        [System.Runtime.InteropServices.In()] EDIGRFTrigPatternIndex pattIndex, 
                        out uint pattern, 
                        out uint mask, 
                        out System.Int32 bEnable);

        /// <summary>
        /// actionmap is a single Int32, and the getter below returns it the same way, so the value
        /// can be read, changed and written back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(54)]
        void SetTriggerInAction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 actionmap);

        /// <summary>
        /// Returns the port's actionmap as an out Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(55)]
        void GetTriggerInAction(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        out System.Int32 actionmap);

        /// <summary>
        /// Takes an EDIGRFTriggerType value named typemap; ApplyTrigger further down is a separate
        /// call keyed by the same portHandle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(56)]
        void SetManualTrigger(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFTriggerType typemap);

        /// <summary>
        /// Receive side is driven by one EDIGRFRxRunType value per call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(57)]
        void RxControl(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFRxRunType rxRunType);

        /// <summary>
        /// Transmit side is driven by one EDIGRFTxRunType value per call, separately from
        /// RxControl.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(58)]
        void TxControl(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFTxRunType txRunType);

        /// <summary>
        /// GPIO playback is driven by one EDIGRFGPIOControl value, separately from the Rx and Tx
        /// controls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(59)]
        void GPIOControl(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFGPIOControl runMode);

        /// <summary>
        /// A single status query: EDIGRFStat picks what is reported, and the answer comes back as
        /// Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(60)]
        void GetStatus(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFStat stat, 
                        out System.Int32 status);

        /// <summary>
        /// Gives the count a caller can use to plan the frameNumber and frameCount ranges for
        /// GetRxControlFrame and ExportRxControlFramesToFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(61)]
        void GetRxControlFrameCount(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        out System.Int32 frameCount);

        /// <summary>
        /// Fetches frameCount frames starting at frameNumber. netFrameCount and sizeOfBuf report
        /// what came back, and the buffer arrives as sbyte[] because its subtype is VT_I1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(62)]
        void GetRxControlFrame(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameCount, 
                        out System.Int32 netFrameCount, 
                        out System.Int32 sizeOfBuf, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I1)] out System.Array frameBuffer);

        /// <summary>
        /// Picks an EDIGRFDropPacketType for the port's received control frames.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(63)]
        void SetRxControlFrameFilter(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFDropPacketType type);

        /// <summary>
        /// File counterpart of GetRxControlFrame: it takes the same frameNumber and frameCount and
        /// returns netFrameCount, but the data goes to a BSTR-named file and no buffer comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(81)]
        void ExportRxControlFramesToFile(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameCount, 
                        out System.Int32 netFrameCount);

        /// <summary>
        /// The other method with a return value: the Int32 is the COM retval for a package name
        /// passed as BSTR. As with StatisticCounterStatusRead, an HRESULT failure throws instead of
        /// returning.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(64)]
        System.Int32 SWPackageCheck(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string package);

        /// <summary>
        /// Passes a package name and a license key, both as BSTR; the key is caller data and no
        /// other method takes it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(65)]
        void SWPackageInstall(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string package, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string licenseKey);

        /// <summary>
        /// The test outcome arrives as an EDIGRFErrorCode in testResult, apart from the call's
        /// HRESULT. The call can complete without an exception and still report a result the caller
        /// has to inspect.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(66)]
        void SelfTest(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFSelfTestID selfTestID, 
                        out EDIGRFErrorCode testResult);

        /// <summary>
        /// hResult is marked UnmanagedType.Error, so it crosses as an HRESULT-typed 32-bit value,
        /// and the text comes back as BSTR. The other calls surface failures as COMException, whose
        /// ErrorCode property holds the value to pass here. It takes no port or module argument.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(86)]
        void GetErrorDescription(
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Error)] int hResult, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] out string bsDescription);

        /// <summary>
        /// typemap is a plain Int32 rather than an enum, so the type places no limit on which
        /// values are passed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(87)]
        void ResetFPGA(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 typemap);

        /// <summary>
        /// EDIGRFVersionType picks which version number is returned as Int32.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(88)]
        void GetVersion(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFVersionType eVersionType, 
                        out System.Int32 VersionNo);

        /// <summary>
        /// EDIGRFModuleStatusType picks which module status is returned as Int32, keyed by port
        /// rather than by moduleID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(90)]
        void GetModuleStatus(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFModuleStatusType eModuleStatusType, 
                        out System.Int32 value);

        /// <summary>
        /// Same as InitModule plus an EDIGRFModuleType argument. Both return a moduleID of the same
        /// Int32 kind, usable with AddPort and the other module-keyed calls.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(91)]
        void InitModuleEx(
                        [System.Runtime.InteropServices.In()] System.Int32 moduleNumber, 
                        [System.Runtime.InteropServices.In()] EDIGRFModuleType moduleType, 
                        out System.Int32 moduleID);

        /// <summary>
        /// Count per capture direction; pass the same dir to GetCapturedFrames and
        /// ExportCapturedFramesToFile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(92)]
        void GetCapturedFrameCount(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFAnalyzerDirection dir, 
                        out System.Int32 frameCount);

        /// <summary>
        /// Follows the same range pattern as GetRxControlFrame, with an added
        /// EDIGRFAnalyzerDirection. frameBuffer is VT_I1, so it arrives as sbyte[].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(93)]
        void GetCapturedFrames(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFAnalyzerDirection dir, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameCount, 
                        out System.Int32 netFrameCount, 
                        out System.Int32 sizeOfBuf, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I1)] out System.Array frameBuffer);

        /// <summary>
        /// Adds an EDIGRFV4FileType choice compared with ExportRxControlFramesToFile; it is the
        /// same enum that ExportIQPayloadToFile takes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(94)]
        void ExportCapturedFramesToFile(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFAnalyzerDirection dir, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4FileType fileType, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameNumber, 
                        [System.Runtime.InteropServices.In()] System.Int32 frameCount, 
                        out System.Int32 netFrameCount);

        /// <summary>
        /// Takes a deviceNo rather than a portHandle, and CloseVsa and ResetVsa take nothing, so
        /// the VSA calls stand outside the module and port chain.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(117)]
        void LaunchVSA([System.Runtime.InteropServices.In()] System.Int32 deviceNo);

        /// <summary>
        /// Takes no arguments; it names no device, unlike LaunchVSA.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(118)]
        void CloseVsa();

        /// <summary>
        /// Takes no arguments, like CloseVsa.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(119)]
        void ResetVsa();

        /// <summary>
        /// Works from a file, a start frame and a frame count, with no port. p_strSampleFrequency
        /// carries an EDIGRFSampleFrequency value despite its prefix. p_nCenterFrequency is a
        /// double, and this method and the next are the only ones here with a floating-point
        /// parameter.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(120)]
        void SendIQDataToVSAFile(
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string p_strFileName, 
                        [System.Runtime.InteropServices.In()] System.Int32 p_nStartFrameNumber, 
                        [System.Runtime.InteropServices.In()] System.Int32 p_nFrameCount, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType SelectedVsaSubFamily, 
                        [System.Runtime.InteropServices.In()] EDIGRFSampleFrequency p_strSampleFrequency, 
                        [System.Runtime.InteropServices.In()] double p_nCenterFrequency);

        /// <summary>
        /// Port-based counterpart of SendIQDataToVSAFile: payloads are chosen by DLC number, start
        /// and count instead of a file, and the last three arguments match the file variant.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(121)]
        void SendIQDataTOVSADriver(
                        [System.Runtime.InteropServices.In()] System.Int32 p_nPortHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 p_nDLCNumber, 
                        [System.Runtime.InteropServices.In()] System.Int32 p_nStartPayloadNumber, 
                        [System.Runtime.InteropServices.In()] System.Int32 p_nNumPayloadToPush, 
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType SelectedVsaSubFamily, 
                        [System.Runtime.InteropServices.In()] EDIGRFSampleFrequency p_strSampleFrequency, 
                        [System.Runtime.InteropServices.In()] double p_nCenterFrequency);

        /// <summary>
        /// bar and address are Int32, so an address at or above 0x80000000 must be passed as a
        /// negative number: unchecked((int)0x80000000) is -2147483648. value stays uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(67)]
        void SetRegisterByAddr(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 bar, 
                        [System.Runtime.InteropServices.In()] System.Int32 address, 
                        [System.Runtime.InteropServices.In()] uint value);

        /// <summary>
        /// Read counterpart, with the same Int32 bar and address, returning uint.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(68)]
        void GetRegisterByAddr(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 bar, 
                        [System.Runtime.InteropServices.In()] System.Int32 address, 
                        out uint value);

        /// <summary>
        /// Returns data as a SAFEARRAY of VT_UI4, which arrives as uint[]. sizeOfBuf comes back
        /// beside it, separate from the size requested.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(69)]
        void DeviceDMARead(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 localAddress, 
                        [System.Runtime.InteropServices.In()] System.Int32 size, 
                        out System.Int32 sizeOfBuf, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI4)] out System.Array psaIQBuf);

        /// <summary>
        /// numBytes is declared [In, Out] by ref, so the component can replace the count the caller
        /// passed, and the caller should read it after the call. sevenBitAddress is a byte, and I2C
        /// seven-bit addresses run from 0 to 127, so values from 128 to 255 fit the type but not
        /// the address range.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(70)]
        void I2CWrite(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFI2cMode i2cMode, 
                        [System.Runtime.InteropServices.In()] byte sevenBitAddress, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref uint numBytes, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref System.Array pBytes);

        /// <summary>
        /// The byte buffer comes before size here, the reverse of I2CWrite. size is [In, Out] by
        /// ref, so its value after the call may differ from the one sent.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(71)]
        void DeviceDMAWrite(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 localAddress, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref System.Array psaIQBuf, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.Out()] ref System.Int32 size);

        /// <summary>
        /// numBytes is a plain in value here. sizeOfBuf comes back beside pBytes, which arrives as
        /// a byte[] from VT_UI1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(72)]
        void I2CRead(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFI2cMode i2cMode, 
                        [System.Runtime.InteropServices.In()] byte sevenBitAddress, 
                        [System.Runtime.InteropServices.In()] uint numBytes, 
                        out uint sizeOfBuf, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out System.Array pBytes);

        /// <summary>
        /// Passes a BSTR file name and an Int32 localAddress; InitializeFPGA below is a separate
        /// call that takes only the port.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(73)]
        void FPGADownload(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string bsFileName, 
                        [System.Runtime.InteropServices.In()] System.Int32 localAddress);

        /// <summary>
        /// Takes only the port, with no file or address.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(74)]
        void InitializeFPGA([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// Single-byte form that avoids the SAFEARRAY: data crosses as a plain byte, next to the
        /// same mode and address as I2CWrite.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(75)]
        void I2CWriteByte(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFI2cMode i2cMode, 
                        [System.Runtime.InteropServices.In()] byte sevenBitAddress, 
                        [System.Runtime.InteropServices.In()] byte data);

        /// <summary>
        /// Single-byte read, returned as an out byte with no size value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(76)]
        void I2CReadByte(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] EDIGRFI2cMode i2cMode, 
                        [System.Runtime.InteropServices.In()] byte sevenBitAddress, 
                        out byte data);

        /// <summary>
        /// Takes only the port; any trigger settings it uses must already be held by the component.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(77)]
        void ApplyTrigger([System.Runtime.InteropServices.In()] System.Int32 portHandle);

        /// <summary>
        /// Takes seven Int32 inputs: portHandle, then InitValue, Depth, DLCCount, LinkNo, valids
        /// and strobe. EmulatorDataGenerator below takes a similar set in a different order, so
        /// argument lists cannot be copied between the two by position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(78)]
        void StartEmulator(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 InitValue, 
                        [System.Runtime.InteropServices.In()] System.Int32 Depth, 
                        [System.Runtime.InteropServices.In()] System.Int32 DLCCount, 
                        [System.Runtime.InteropServices.In()] System.Int32 LinkNo, 
                        [System.Runtime.InteropServices.In()] System.Int32 valids, 
                        [System.Runtime.InteropServices.In()] System.Int32 strobe);

        /// <summary>
        /// Both sectionsize and link are Int32, so swapping them still compiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(79)]
        void SetIQUploadSettings(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 sectionsize, 
                        [System.Runtime.InteropServices.In()] System.Int32 link);

        /// <summary>
        /// The order here is Depth, init, dlcs, valids, links, strobes, so links comes after
        /// valids, whereas StartEmulator's LinkNo comes before valids.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(80)]
        void EmulatorDataGenerator(
                        [System.Runtime.InteropServices.In()] System.Int32 portHandle, 
                        [System.Runtime.InteropServices.In()] System.Int32 Depth, 
                        [System.Runtime.InteropServices.In()] System.Int32 init, 
                        [System.Runtime.InteropServices.In()] System.Int32 dlcs, 
                        [System.Runtime.InteropServices.In()] System.Int32 valids, 
                        [System.Runtime.InteropServices.In()] System.Int32 links, 
                        [System.Runtime.InteropServices.In()] System.Int32 strobes);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(84)]
        void GetIQPairList(
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType WaveformType, 
                        [System.Runtime.InteropServices.In()] System.Int32 nTotalNoOfBytes, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I1)] ref System.Array psaCompleteData, 
                        out System.Int32 nTotalNoOfIs, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out System.Array psaIData, 
                        out System.Int32 nTotalNoOfQs, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_I4)] out System.Array psaQData);

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(85)]
        void dummy(
                        [System.Runtime.InteropServices.In()] EDIGRFSampleFrequency sample, 
                        [System.Runtime.InteropServices.In()] EDIGRFResetFPGAType fpgatype, 
                        [System.Runtime.InteropServices.In()] EDIGRFRXRunningStatus rxstatus, 
                        [System.Runtime.InteropServices.In()] EDIGRFTXRunningStatus txstatus, 
                        [System.Runtime.InteropServices.In()] EDIGRFSIStatus sistatus, 
                        [System.Runtime.InteropServices.In()] EDIGRFTriggerInAction triggerInAction, 
                        [System.Runtime.InteropServices.In()] EDIGRFGPIOEnableOut gpioEnOut);

        /// <summary>
        /// The _LftDev group is keyed by LFTHostConnectionType, a uint moduleID and LFTDeviceType
        /// rather than by portHandle. Because moduleID is uint here, a value kept as Int32 needs an
        /// explicit cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(122)]
        void RegWrite_LftDev(
                        [System.Runtime.InteropServices.In()] LFTHostConnectionType connecType, 
                        [System.Runtime.InteropServices.In()] uint moduleID, 
                        [System.Runtime.InteropServices.In()] LFTDeviceType deviceType, 
                        [System.Runtime.InteropServices.In()] uint addr, 
                        [System.Runtime.InteropServices.In()] uint data);

        /// <summary>
        /// Read counterpart of RegWrite_LftDev, with the same keys, returning uint data.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(123)]
        void RegRead_LftDev(
                        [System.Runtime.InteropServices.In()] LFTHostConnectionType connecType, 
                        [System.Runtime.InteropServices.In()] uint moduleID, 
                        [System.Runtime.InteropServices.In()] LFTDeviceType deviceType, 
                        [System.Runtime.InteropServices.In()] uint addr, 
                        out uint data);

        /// <summary>
        /// A byte SAFEARRAY goes in with size beside it, and sizeWritten comes back as its own
        /// value, which the caller can compare with size.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(124)]
        void MemoryWrite_LftDev(
                        [System.Runtime.InteropServices.In()] LFTHostConnectionType connecType, 
                        [System.Runtime.InteropServices.In()] uint moduleID, 
                        [System.Runtime.InteropServices.In()] LFTDeviceType deviceType, 
                        [System.Runtime.InteropServices.In()] uint startAddress, 
                        [System.Runtime.InteropServices.In()] uint size, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] ref System.Array writeBuffer, 
                        out uint sizeWritten);

        /// <summary>
        /// sizeRead comes before readBuffer in the outputs, and the buffer arrives as byte[] from
        /// VT_UI1.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(125)]
        void MemoryRead_LftDev(
                        [System.Runtime.InteropServices.In()] LFTHostConnectionType connecType, 
                        [System.Runtime.InteropServices.In()] uint moduleID, 
                        [System.Runtime.InteropServices.In()] LFTDeviceType deviceType, 
                        [System.Runtime.InteropServices.In()] uint startAddress, 
                        [System.Runtime.InteropServices.In()] uint size, 
                        out uint sizeRead, 
                        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=System.Runtime.InteropServices.VarEnum.VT_UI1)] out System.Array readBuffer);

        /// <summary>
        /// Same keys as MemoryWrite_LftDev, but a BSTR file name takes the place of the buffer.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(126)]
        void MemoryWriteFile_LftDev(
                        [System.Runtime.InteropServices.In()] LFTHostConnectionType connecType, 
                        [System.Runtime.InteropServices.In()] uint moduleID, 
                        [System.Runtime.InteropServices.In()] LFTDeviceType deviceType, 
                        [System.Runtime.InteropServices.In()] uint startAddress, 
                        [System.Runtime.InteropServices.In()] uint size, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        out uint sizeWritten);

        /// <summary>
        /// File form of MemoryRead_LftDev: a BSTR file name takes the place of the returned buffer,
        /// and sizeRead still comes back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(127)]
        void MemoryReadFile_LftDev(
                        [System.Runtime.InteropServices.In()] LFTHostConnectionType connecType, 
                        [System.Runtime.InteropServices.In()] uint moduleID, 
                        [System.Runtime.InteropServices.In()] LFTDeviceType deviceType, 
                        [System.Runtime.InteropServices.In()] uint startAddress, 
                        [System.Runtime.InteropServices.In()] uint size, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        out uint sizeRead);

        /// <summary>
        /// The argument order differs from the other _LftDev calls, with moduleID first and then
        /// connection and device type. param1 and param2 are plain uint values. connectedType comes
        /// back as uint rather than as LFTHostConnectionType, so comparing it with that enum needs
        /// a cast.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(128)]
        void ConnectModule(
                        [System.Runtime.InteropServices.In()] uint moduleID, 
                        [System.Runtime.InteropServices.In()] LFTHostConnectionType connecType, 
                        [System.Runtime.InteropServices.In()] LFTDeviceType deviceType, 
                        [System.Runtime.InteropServices.In()] uint param1, 
                        [System.Runtime.InteropServices.In()] uint param2, 
                        out uint connectedType);

        /// <summary>
        /// Needs no port: it counts the payloads in a file for a given waveform and file type, so
        /// AddIQPayloadFromFile's startPayload and endPayload can be chosen from its
        /// netPayloadCount.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(89)]
        void GetIQPayloadCountFromFile(
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType eWaveformType, 
                        [System.Runtime.InteropServices.In()] EDIGRFIQDataFileType fileType, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        out System.Int32 netPayloadCount);

        /// <summary>
        /// Adds nIQWordBit and nIQPair before the file type; both are plain Int32, so their order
        /// must be kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(99)]
        void GetIQPayloadCountFromFileCustom(
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType eWaveformType, 
                        [System.Runtime.InteropServices.In()] System.Int32 nIQWordBit, 
                        [System.Runtime.InteropServices.In()] System.Int32 nIQPair, 
                        [System.Runtime.InteropServices.In()] EDIGRFIQDataFileType fileType, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        out System.Int32 netPayloadCount);

        /// <summary>
        /// Adds a dlcID after the file name. The three counting methods have non-contiguous DispIds
        /// (89, 99, 110), but their vtable slots are adjacent, as declared.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [System.Runtime.InteropServices.DispIdAttribute(110)]
        void GetIQPayloadCountFromBDFFile(
                        [System.Runtime.InteropServices.In()] EDIGRFV4WaveformType eWaveformType, 
                        [System.Runtime.InteropServices.In()] EDIGRFIQDataFileType fileType, 
                        [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string fileName, 
                        [System.Runtime.InteropServices.In()] System.Int32 dlcID, 
                        out System.Int32 netPayloadCount);
    }
}
