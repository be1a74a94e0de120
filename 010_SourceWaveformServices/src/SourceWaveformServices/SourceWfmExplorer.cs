/*
 * Puts a native waveform resource behind a static, mutex-guarded API that works only between
 * Initialize and Finish. Initialize goes through goCore, which records the license type and
 * connectivity, initializes LicenseManager and then creates one NativeResourceBase implementation
 * chosen by license type; Finish disposes it and uninitializes the license manager. Reading starts
 * with Analyse, which reads a file header and sets the open-file flag that every GetDecipher call
 * requires; CloseOnDecipherFile clears that flag. Writing runs InitWaveformHeader, then optional
 * SetWaveformInfo calls, then AppendWaveformData calls, all tracked by a static write state until
 * a call passes finish. All state is static and shared by every caller.
 */
using tallalor = Agilent.Cdf.Api;
using org = Agilent.Cdf.Api.Licensing;
using System;
using System.Linq;
using System.IO;
using System.Security.Principal;

using System.Runtime.InteropServices;
using System.Reflection;
namespace SourceWaveformServices
{
	/// <summary>
	/// Licensed access for reading and writing deciphered waveform files.
	/// </summary>
	[Obfuscation(Exclude=true)]
	public partial class SourceWfmExplorer : IDisposable {
		/// <summary>
		/// Write-side state machine: NOTINIT before headers, INIT after WriteHeaders succeeds,
		/// CONTINUING after a non-final append, FINISHED after a final append, ERROR after any
		/// failed write step. Append calls are accepted only in INIT or CONTINUING.
		/// </summary>
		[Obfuscation(Exclude = false)]
		private static AcquisitionState mWriteState;
		/// <summary>
		/// Output path stored by InitWaveformHeader and used only when the first append opens the
		/// file through BeginWaveformFile; goCore and anFinishKeepALive reset it to an empty
		/// string.
		/// </summary>
		private static string mWfmFile;
		/// <summary>
		/// License type given to goCore; it decides which NativeResourceBase implementation
		/// anOpenKeepALive creates and whether LicenseManager is initialized as floating.
		/// </summary>
		[Obfuscation(Exclude = false)]
		private static AcclLicenseType mAcclLicense;

		/// <summary>
		/// Initialize underlying production support for licensing and DLL management.
		/// </summary>
		/// <param name="acclTp">Access license type to use.</param>
		/// <param name="connectivity">Options for communications.</param>
		/// <param name="initAgilentLicenseProvider">
		/// Request initialization of AgilentLicenseProvider.
		/// </param>
		/// <param name="use_IsServerRemotely_AsFloatingLicenseFlag">
		/// Passed on to the license manager initialization.
		/// </param>
		/// <returns><c>true</c> when initialization was successful.</returns>
		/// <remarks>
		/// <para>This service *must* be the first operation called in any procedural
		/// path to use this toolkit.</para>
		/// </remarks>
		[Obfuscation(Exclude=true)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean Initialize(AcclLicenseType acclTp, int connectivity,
			[MarshalAs(UnmanagedType.U1)] Boolean initAgilentLicenseProvider,
			[MarshalAs(UnmanagedType.U1)] Boolean use_IsServerRemotely_AsFloatingLicenseFlag) {

			// Every Initialize overload forwards to goCore, so a second call while already
			// initialized returns false but still resets the read and write state.
			return goCore(acclTp, connectivity, initAgilentLicenseProvider,
				use_IsServerRemotely_AsFloatingLicenseFlag);
		}
		/// <summary>
		/// Initialize underlying production support for licensing and DLL management.
		/// </summary>
		/// <param name="acclTp">Access license type to use.</param>
		/// <param name="connectivity">Options for communications.</param>
		/// <param name="initAgilentLicenseProvider">
		/// Request initialization of AgilentLicenseProvider.
		/// </param>
		/// <returns><c>true</c> when initialization was successful.</returns>
		/// <remarks>This service *must* be the first operation called in any procedural
		/// path to use this toolkit.</remarks>
		[Obfuscation(Exclude=true)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean Initialize(AcclLicenseType acclTp, int connectivity,
			[MarshalAs(UnmanagedType.U1)] Boolean initAgilentLicenseProvider) {

			// Forwards with the floating-license server flag set to false.
			return goCore(acclTp, connectivity, initAgilentLicenseProvider, false);
		}
		/// <summary>
		/// Initialize underlying production support for licensing and DLL management.
		/// </summary>
		/// <param name="acclTp">Access license type to use.</param>
		/// <param name="connectivity">Options for communications.</param>
		/// <returns><c>true</c> when initialization was successful.</returns>
		/// <remarks>This service *must* be the first operation called in any procedural
		/// path to use this toolkit.</remarks>
		[Obfuscation(Exclude=true)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean Initialize(AcclLicenseType acclTp, int connectivity) {
			// Forwards with license provider initialization on and the server flag off.
			return goCore(acclTp, connectivity, true, false);
		}
		/// <summary>
		/// Finish underlying production support for access licensing and DLL management.
		/// </summary>
		/// <param name="finishAgilentLicenseProvider">
		/// Tear-down the Agilent licensing DLL IF the <see cref="Initialize"/> operation
		/// previously performed that setup step?
		/// </param>
		/// <returns><c>true</c> when operation was successful.</returns>
		/// <remarks>
		/// <para>This service *must* be the last operation called in any procedural path to
		/// use this toolkit.</para>
		/// </remarks>
		[Obfuscation(Exclude=true)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean Finish([MarshalAs(UnmanagedType.U1)] Boolean finishAgilentLicenseProvider) {
			// Always clears the access flag and releases the native interface, even when the
			// license manager teardown then reports failure.
			return anFinishKeepALive(finishAgilentLicenseProvider);
		}
		/// <summary>
		/// Reads the header of a deciphered format waveform
		/// file and gives back key properties.
		/// </summary>
		/// <param name="wfmFile">Full path of waveform file (*.WFM).</param>
		/// <param name="wfmInfo">Key file information from the header of a file
		/// in <see cref="WaveformFileInfo"/> form.</param>
		/// <param name="hdrDscrpt"> Header description and settings; may be <c><b>null</b></c>.</param>
		/// <param name="hdrRaw">On successful completion, contains the header;
		/// the array is replaced when it is <c><b>null</b></c> or too short.</param>
		/// <returns><para>Zero on success.</para>
		/// <para>-1 when the toolkit is not initialized or <paramref name="wfmInfo"/>
		/// is <c><b>null</b></c>; otherwise a negative code derived from the
		/// header analysis result.</para>
		/// </returns>
		[Obfuscation(Exclude=true)]
		public static int Analyse(string wfmFile, WaveformFileInfo wfmInfo,  WfmHeaderDescription hdrDscrpt, ref byte[] hdrRaw) {
			int lResult = -1;

			// The private helper does the locking, the initialization checks and the mapping of
			// error codes.
			lResult = anAnalyzeFileToDecode(wfmFile,
					wfmInfo, hdrDscrpt, ref hdrRaw);
			return lResult;
		} // Analyse

		/// <summary>
		/// Deciphers I/Q samples of the file opened by Analyse into two caller arrays of 16-bit
		/// values. Returns -1 for a null or empty array, -2 when not initialized, -3 when no header
		/// has been read, otherwise the native result.
		/// </summary>
		[Obfuscation(Exclude=true)]
		public static int GetDecipherIQData(short[] Idata, short[] Qdata) {
			int lResult = -1;
			int lL;
			int lMin;

			// Takes the shared license mutex for the whole call, so deciphering never overlaps
			// initialization, analysis or writing on another thread.
			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();

				if (Idata == null) {
					return lResult;
				} // if null

				if (Idata.Length <= 0) {
					return lResult;
				} // if length

				if (Qdata == null) {
					return lResult;
				} // if null

				if (Qdata.Length <= 0) {
					return lResult;
				} // if length

				// The code is set before each group of checks, so any early return in that group
				// reports the value set here.
				lResult = -2; // module not Initialized
				if (!mL2B_AccessInitialized) {
					return lResult;
				}

				if (mL2B_Interface == null) {
					return lResult;
				}

				lResult = -3; // no suitable file open, header not read
				if (!mL2B_OpenDecipherFile) {
					return lResult;
				}

				lL = Idata.Length;
				int lQlen = Qdata.Length;
				if (lL < lQlen) {
					lMin = lL;
				} else {
					lMin = lQlen;
				} // if
				lResult = mL2B_Interface.DecipherIQShorts(Idata, Qdata, lMin);

				return lResult;
			}
		} // GetDecipherIQData [16-bit]
		/// <summary>
		/// Same checks and result codes as the 16-bit overload, but fills arrays of doubles through
		/// DecipherIQDoubles.
		/// </summary>
		[Obfuscation(Exclude=true)]
		public static int GetDecipherIQData(double[] Idata, double[] Qdata) {
			int lResult = -1;
			int lL;
			int lMin;

			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();

				if (Idata == null) {
					return lResult;
				} // if null

				if (Idata.Length <= 0) {
					return lResult;
				} // if length

				if (Qdata == null) {
					return lResult;
				} // if null

				if (Qdata.Length <= 0) {
					return lResult;
				} // if length

				lResult = -2; // module not Initialized
				if (!mL2B_AccessInitialized) {
					return lResult;
				}

				if (mL2B_Interface == null) {
					return lResult;
				}

				lResult = -3; // no suitable file open, header not read
				if (!mL2B_OpenDecipherFile) {
					return lResult;
				}

				// Uses the shorter of the two array lengths as the sample count, as in the 16-bit
				// overload.
				lL = Idata.Length;
				int lQlen = Qdata.Length;
				if (lL < lQlen) {
					lMin = lL;
				} else {
					lMin = lQlen;
				} // if
				lResult = mL2B_Interface.DecipherIQDoubles(Idata, Qdata, lMin);

				return lResult;
			}
		} // GetDecipherIQData [64 bit]
		/// <summary>
		/// Deciphers into one byte array, passing the whole array length to the native call rather
		/// than a count derived from the file.
		/// </summary>
		[Obfuscation(Exclude=true)]
		public static int GetDecipherIQData(byte[] data) {
			int lResult = -1;
			long lDtLen;
			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();
				if (data == null) {
					return lResult;
				}
				if (data.Length <= 0) {
					return lResult;
				}
				lResult = -2; // module not Initialized
				if (!mL2B_AccessInitialized) {
					return lResult;
				}
				if (mL2B_Interface == null) {
					return lResult;
				}
				lResult = -3; // no suitable file open, header not read
				if (!mL2B_OpenDecipherFile) {
					return lResult;
				}

				// Returns -4 when the I/Q length reported for the open file, multiplied by four,
				// is negative.
				lResult = -4;
				lDtLen = mL2B_Interface.GetIqDataLength();
				if (lDtLen * 4L < 0L) {
					return lResult;
				}
				lResult = mL2B_Interface.DecipherIQBytes(data, data.Length);
				return lResult;
			}
		} // GetDecipherIQData

		/// <summary>
		/// Reads the marker data of the open deciphered waveform file.
		/// </summary>
		/// <param name="mkr">Array that receives the marker data.</param>
		/// <returns>Zero for success or a negative number for an error.</returns>
		[Obfuscation(Exclude=true)]
		public static int GetDecipherMarker(byte[] mkr) {
			// Same -1, -2 and -3 checks as the I/Q readers, applied to the marker array.
			int lResult = -1;
			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();
				if (mkr == null) {
					return lResult;
				} // if null
				if (mkr.Length <= 0) {
					return lResult;
				} // if length
				lResult = -2; // module not Initialized
				if (!mL2B_AccessInitialized) {
					return lResult;
				}
				if (mL2B_Interface == null) {
					return lResult;
				}
				lResult = -3; // no suitable file open, header not read
				if (!mL2B_OpenDecipherFile) {
					return lResult;
				}

				lResult = -4;
				mL2B_Interface.GetIqDataLength();

				int lMrkLen = mkr.Length;
				if (lMrkLen < 0) {
					return lResult;
				}

				// The whole array length is passed as the marker count, so the caller sizes the
				// array, for example from the MarkerLength that Analyse reports.
				lResult = mL2B_Interface.DecipherMarker(mkr, lMrkLen);
				return lResult;
			}
		}  // GetDecipherMarker

		/// <summary>
		/// Pre-set waveform file with given raw header(s).
		/// </summary>
		/// <param name="outWfmFile">Full path name of the candidate new WFM
		/// file in which to save I/Q (data) values.  An existing file of
		/// that name is deleted.</param>
		/// <param name="rawHdrs">The transcribed headers.
		/// These are transcribed from file(s) analysed by an earlier
		/// call to <see cref="Analyse(string, WaveformFileInfo,  WfmHeaderDescription, ref byte[])"/>.</param>
		/// <returns>Zero on success, -1 when the existing file could not be deleted,
		/// -2 when the toolkit is not initialized, or another negative number
		/// when the headers could not be written.</returns>
		/// <remarks>
		/// <para>Use this method only once to register a particular header
		/// collection before an <see cref="AppendWaveformData(double[], double[], byte[], Boolean)"/>
		/// call.</para>
		/// </remarks>

		[Obfuscation(Exclude=true)]
		public static int InitWaveformHeader(string outWfmFile,
				byte[][] rawHdrs) {
			// Returns -1 when deleting an existing output file throws; File.Delete does not throw
			// when the file is simply absent.
			int result = -1;

			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();

				if (!mL2B_AccessInitialized) {
					return -2;
				}

				if (mL2B_Interface == null) {
					return -2;
				}

				// Stored before the delete, so the path is replaced even when this call later
				// fails.
				mWfmFile = outWfmFile;

				try {
					System.IO.File.Delete(outWfmFile);
				} catch (System.Exception e) {
					System.Console.Write("Exception: ");
					System.Console.WriteLine(e.ToString());
					return -1;
				}

				// A write left in INIT, CONTINUING or ERROR is aborted before new headers are
				// registered, so only one write sequence is ever in progress.
				if (mWriteState != AcquisitionState.L2B_NOTINIT
						&& mWriteState != AcquisitionState.L2B_FINISHED) {
					mL2B_Interface.AbortWrite();
				}

				mWriteState = AcquisitionState.L2B_NOTINIT;

				// The shifting below keeps native codes apart from this method's own -2: a native
				// -2 becomes -3 and -5 becomes -6, while -1 and 0 pass through unchanged.
				result = mL2B_Interface.WriteHeaders(rawHdrs);

				if (result < -1) {
					result--;
				} // if less than minus one
				if (result == 0) {
					mWriteState = AcquisitionState.L2B_INIT;
					return 0;
				}
				// Any nonzero header result leaves the state in ERROR, so appends return -3 until
				// InitWaveformHeader succeeds.
				mWriteState = AcquisitionState.L2B_ERROR;
				return result;
			}
		}  // InitWaveformHeader

		/// <summary>
		/// Update waveform header with additional device or
		/// waveform-dependent information.
		/// </summary>
		/// <param name="infoProperty"></param>
		/// <param name="infoValue"></param>
		/// <returns>
		/// <para>Zero for success.</para>
		/// <para>-2 on access license not initialized.</para>
		/// <para>-3 on waveform header not yet initialized.</para>
		/// <para>Other negative numbers come from the header update,
		/// lowered by two when less than <c>-1</c>.</para>
		/// </returns>
		/// <remarks>
		/// <para>Use as needed between a call to
		/// <see cref="InitWaveformHeader(string, byte[][])"/>
		/// and <b><see cref="AppendWaveformData(double[], double[], byte[], Boolean)">AppendWaveformData</see>.</b>
		/// calls.</para>
		/// </remarks>
		[Obfuscation(Exclude=true)]
		public static int SetWaveformInfo(string infoProperty,
			string infoValue) {
			// Returns -2 when not initialized and -3 unless the write state is exactly INIT, so
			// info can be set only after headers and before the first append.
			int lResult;

			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();
				if (!mL2B_AccessInitialized) {
					return -2; // access license not initialized
				}
				if (mL2B_Interface == null) {
					return -2;
				}
				if (mWriteState != AcquisitionState.L2B_INIT) {
					return -3; // header not initialized
				}
				lResult = mL2B_Interface.SetWaveformInfo(infoProperty, infoValue);
				// Moves native codes below -1 out of the way of this method's own codes: a native
				// -2 becomes -4 and -3 becomes -5.
				if (lResult < -1) {
					lResult = lResult - 2;
				}
				return lResult;
			}
		}

		/// <summary>
		/// Append waveform data from separate I and Q arrays of doubles.
		/// </summary>
		/// <param name="Idata">Array of doubles representing In-phase signal strength.</param>
		/// <param name="Qdata">Array of doubles representing Quadrature signal strength </param>
		/// <param name="mkr">Marker data for the I/Q samples, or <c><b>null</b></c>.</param>
		/// <param name="finish">Assert <c><b>true</b></c> value to indicate that this is the
		/// last chunk of data added to the waveform.</param>
		/// <returns>Zero on success; -1 on bad arguments, -2 when the toolkit is not
		/// initialized, -3 when no header is initialized, -4 when the file could not be
		/// started and -5 when appending failed.</returns>
		/// <remarks>
		/// <para>Call <see cref="InitWaveformHeader(string, byte[][])"/> prior
		/// to preparing any call that uses this method.</para>
		/// </remarks>
		[Obfuscation(Exclude = true)]
		public static int AppendWaveformData(double[] Idata,
				double[] Qdata,
				byte[] mkr,
				[MarshalAs(UnmanagedType.U1)] Boolean finish) {
			// A null mkr tells the native side that the file has no markers; that choice is fixed
			// by the first append, because later appends do not reopen the file.
			int lResult = -1;
			byte lPresent;
			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();
				if (Qdata == null) {
					return lResult;
				}
				if (Idata == null) {
					return lResult;
				}
				if (Idata.Length == 0) {
					return lResult;
				} // if length is zero
				if (Qdata.Length == 0) {
					return lResult;
				} // if length is zero
				lResult = -2;
				if (!mL2B_AccessInitialized) {
					return lResult;
				}
				if (mL2B_Interface == null) {
					return lResult;
				}
				lResult = -3;
				// Calls after a final append, after any error, or before InitWaveformHeader return
				// -3.
				if (mWriteState != AcquisitionState.L2B_INIT
						&& mWriteState != AcquisitionState.L2B_CONTINUING) {
					return lResult;
				}
				// Only the first append after InitWaveformHeader creates the output file, at the
				// path stored in mWfmFile.
				if (mWriteState == AcquisitionState.L2B_INIT) {
					lPresent = (byte)(mkr == null ? 0 : 1);
					if (mL2B_Interface.BeginWaveformFile(mWfmFile, lPresent != 0) != 0) {
						mWriteState = AcquisitionState.L2B_ERROR;
						lResult = -4;
						return lResult;
					}
				}
				// Every native nonzero result is reported as -5 and ends the sequence in ERROR.
				lResult = mL2B_Interface.AppendDoubleData(Idata, Qdata, mkr, finish);
				// With finish true the state becomes FINISHED, so any further append returns -3
				// until new headers are registered.
				if (lResult == 0) {
					if (finish == true) {
						mWriteState = AcquisitionState.L2B_FINISHED;
					} else {
						mWriteState = AcquisitionState.L2B_CONTINUING;
					}
				} else {
					lResult = -5;
					mWriteState = AcquisitionState.L2B_ERROR;
				}
				return lResult;
			}
		} // AppendWaveformData [double precision]

		/// <summary>
		/// Appends interleaved I/Q bytes; it has the same state rules and result codes as the
		/// double overload.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public static int AppendWaveformData(byte[] data,
				byte[] mkr,
				[MarshalAs(UnmanagedType.U1)] Boolean finish) {
			int lResult = -1;
			int lL;

			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();

				if (data == null) {
					return lResult;
				} // if null
				lL = data.Length;
				if (lL <= 0) {
					return lResult;
				} // if length is zero
				// Rejects lengths that are not whole groups of four bytes: 12 bytes are accepted
				// and 10 return -1.
				if (lL % 4 != 0) {
					return lResult;
				} // if length is not complete IQ interleaved

				lResult = -2;
				if (!mL2B_AccessInitialized) {
					return lResult;
				}
				if (mL2B_Interface == null) {
					return lResult;
				}

				lResult = -3;
				if (mWriteState != AcquisitionState.L2B_INIT
						&& mWriteState != AcquisitionState.L2B_CONTINUING) {
					return lResult;
				}

				if (mWriteState == AcquisitionState.L2B_INIT) {
					// Unlike the double overload, the file is always begun with markers present,
					// even when mkr is null.
					if (mL2B_Interface.BeginWaveformFile(mWfmFile, true) != 0) {
						lResult = -4;
						mWriteState = AcquisitionState.L2B_ERROR;
						return lResult;
					}
				}

				lResult = mL2B_Interface.AppendByteData(data, mkr, finish);

				if (lResult == 0) {
					if (finish == true) {
						mWriteState = AcquisitionState.L2B_FINISHED;
					} else {
						mWriteState = AcquisitionState.L2B_CONTINUING;
					}
				} else {
					lResult = -5;
					mWriteState = AcquisitionState.L2B_ERROR;
				}

				return lResult;
			}
		}  // AppendWaveformData [8 bit IQ interleved... ]
		/// <summary>
		/// Discontinue onward access to a possibly open deciphered WFM file.
		/// </summary>
		[Obfuscation(Exclude=true)]
		public static void CloseOnDecipherFile() {
			// Takes the mutex, closes the native file only when access is initialized and the
			// interface exists, and always clears the open-file flag.
			anClose_OpenDecipherFile();
			return;
		}
		/// <summary>
		/// Access the shared license type.
		/// </summary>
		/// <returns>An <see cref="AcclLicenseType"/> value.</returns>
		[Obfuscation(Exclude=true)]
		public static AcclLicenseType GetAcclLicenseType() {
			// Returns the value stored by the last goCore call; Finish does not reset it.
			return mAcclLicense;
		} // GetAcclLicenseType

		/// <summary>
		/// Reports the flag set from LicenseManager.Initialize and cleared by Finish.
		/// </summary>
		[Obfuscation(Exclude=true)]
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsAcclInitialized() {
			return mL2B_AccessInitialized;
		} // IsAcclInitialized

		/// <summary>
		/// Returns the connectivity stored by the last goCore call.
		/// </summary>
		[Obfuscation(Exclude = true)]
		public static int GetConnectivity() {
			return mConnectivity;
		}

		/// <summary>
		/// Private constructor: outside code reaches the class only through its static members.
		/// </summary>
		private SourceWfmExplorer() {
		} // SourceWfmExplorer()

		[Obfuscation(Exclude=false)]
		private void Dtor() {
			return;
		} // Dtor

		/// <summary>
		/// Lowlevel initialization method for access license.
		/// </summary>
		/// <returns>IsGood, <c><b>true</b></c> to indicate initialization is operative.</returns>
		[Obfuscation(Exclude=false)]
		[return: MarshalAs(UnmanagedType.U1)]
		private static Boolean anOpenKeepALive() {
			// Creates the interface only when licensing is initialized and no interface exists
			// yet, so a second call returns false and leaves the current one in place.
			using (new MutexLock(LicenseManager.syncMutex)) {
				if (!mL2B_AccessInitialized) { // if not initialized
					return false;
				} // if
				if (mL2B_Interface != null) { // if already initialized
					return false;
				} // if
				// A node-lock-only license gets NativeMemoryResource; a floating license gets
				// NativeFileResource; any other value leaves no interface and returns false.
				if (mAcclLicense == AcclLicenseType.NodeLockOnlyLicense) {
					mL2B_Interface = new NativeMemoryResource(mConnectivity);
					return true;
				} // if local node-lock only
				if (mAcclLicense == AcclLicenseType.NodeLockFloatingLicense) {
					mL2B_Interface = new NativeFileResource(mConnectivity);
					return true;
				} // if floating license
				return false;
			}
		} // anOpenKeepALive ()

		/// <summary>
		/// Main access licensing setup.
		/// </summary>
		/// <param name="acclType">Access license type to use.</param>
		/// <param name="connectivity">Options for communications.</param>
		/// <param name="argInitAgilentLicenseProvider">
		/// Request initialization of AgilentLicenseProvider.
		/// </param>
		/// <param name="arg_use_IsServerRemotely_AsFloatingLicenseFlag">
		/// Passed on to the license manager initialization.
		/// </param>
		/// <returns>IsGood, a <c><b>true</b></c> value to indicate
		/// initialization is operative.</returns>
		/// <remarks>
		/// This method is the *main entry* into this class.
		/// </remarks>
		[Obfuscation(Exclude = false)]
		[return: MarshalAs(UnmanagedType.U1)]
		private static Boolean goCore(AcclLicenseType acclType, int connectivity,
			[MarshalAs(UnmanagedType.U1)] Boolean argInitAgilentLicenseProvider,
			[MarshalAs(UnmanagedType.U1)] Boolean arg_use_IsServerRemotely_AsFloatingLicenseFlag) {
			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();
				// Adds the resolve handler on every call, including calls that return early
				// because access is already initialized.
				AppDomain.CurrentDomain.AssemblyResolve
					+= new ResolveEventHandler(anAssemblyResolveHandler);
				// These resets run before the already-initialized check, so a repeated Initialize
				// drops any open read file and any unfinished write.
				mWriteState = AcquisitionState.L2B_NOTINIT;
				mL2B_OpenDecipherFile = false;
				mWfmFile = "";
				if (mL2B_AccessInitialized) { // if already initialized then return
					return false;
				} // if
				mAcclLicense = acclType;
				mConnectivity = connectivity;
				byte floating;
				// LicenseManager is asked for floating mode only for NodeLockFloatingLicense.
				floating = ((mAcclLicense == AcclLicenseType.NodeLockFloatingLicense) ? ((byte)(1)) : ((byte)(0)));
				mL2B_AccessInitialized
					= LicenseManager.Initialize(floating!=0, argInitAgilentLicenseProvider,
					arg_use_IsServerRemotely_AsFloatingLicenseFlag);
				// Initialization counts as successful only when both the license manager and the
				// interface creation succeed; if the interface fails, the access flag stays true
				// while the interface is null, and later calls return -1 or -2.
				return anOpenKeepALive();
			}
		} // goCore

		/// <summary>
		/// Main access licensing finish-up routine, a native DLL retirement.
		/// </summary>
		/// <param name="finishAgilentLicenseProvider">
		/// Tear-down the Agilent licensing DLL IF the <see cref="Initialize"/> operation
		/// previously performed that setup step?
		/// </param>
		/// <returns>IsGood, <c><b>true</b></c> to indicate
		/// finish-up work is acceptable.</returns>
		[Obfuscation(Exclude = false)]
		[return: MarshalAs(UnmanagedType.U1)]
		private static Boolean anFinishKeepALive([MarshalAs(UnmanagedType.U1)] Boolean finishAgilentLicenseProvider) {
			// Clears all flags and the output path before disposing the interface, so any later
			// call fails its initialization check.
			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();
				mL2B_AccessInitialized = false;
				mWriteState = AcquisitionState.L2B_NOTINIT;
				mL2B_OpenDecipherFile = false;
				mWfmFile = "";
				// The interface is disposed only when its implementation supports IDisposable, and
				// the reference is dropped either way.
				IDisposable lDsp = mL2B_Interface as IDisposable;
				if (lDsp != null) {
					lDsp.Dispose();
				}
				mL2B_Interface = null;
				// The result reflects only the license manager teardown.
				return LicenseManager.Uninitialize(finishAgilentLicenseProvider);
			}
		} // anFinishKeepALive

		/// <summary>
		/// Read the header of a deciphered waveform file into <c>lpInfo</c>,
		/// <c>lpDscrpt</c> and the <c>lpRaw</c> argument.
		/// </summary>
		/// <param name="inWfmFile">Full path of waveform file (*.WFM).</param>
		/// <param name="lpInfo">Key file information from the header of a file
		/// in <see cref="WaveformFileInfo"/> form.</param>
		/// <param name="lpDscrpt">Header description and settings in
		/// <see cref="WfmHeaderDescription"/> form; may be <c><b>null</b></c>.</param>
		/// <param name="lpRaw">On successful completion, contains the header;
		/// the array is replaced when it is <c><b>null</b></c> or too short.</param>
		/// <returns>Zero on success, -1 when not initialized or <c>lpInfo</c> is
		/// <c><b>null</b></c>, otherwise a negative code derived from the
		/// header analysis result.</returns>
		[Obfuscation(Exclude = false)]
		private static int anAnalyzeFileToDecode(string inWfmFile,
			WaveformFileInfo lpInfo, WfmHeaderDescription lpDscrpt, ref byte[] lpRaw) {

			int lResult = -1;
			int lTmp;
			int n;
			byte[] lRaw;

			// Holds the mutex through the header read and every property copy, so no deciphering
			// or writing call can change the native state in the middle.
			using (new MutexLock(LicenseManager.syncMutex)) {
				if (!mL2B_AccessInitialized) {
					return lResult;
				} // if not initialized
				if (mL2B_Interface == null) {
					return lResult;
				} // if not initialized
				if (lpInfo == null) {
					return lResult;
				}

				AssemblyLoadTracker.EnsureLoaded();

				// The open-file flag and the info fields are reset before reading, so a failed
				// read leaves FormatValid false and the lengths at -1 instead of values from an
				// earlier file.
				mL2B_OpenDecipherFile = false;

				lpInfo.FormatValid = false;
				lpInfo.HeaderLength = -1;
				lpInfo.IqDataLength = -1L;
				lpInfo.MarkerLength = -1L;

				lResult = mL2B_Interface.ReadFileHeader(inWfmFile);

				// A native result of -11 triggers up to three more reads, each after a call to
				// anOpenKeepALive, and the loop stops at the first other result.
				if (lResult == (-11)) {
					for(n = 0 ; n < 3 ; ++n) {
						anOpenKeepALive();
						lResult = mL2B_Interface.ReadFileHeader(inWfmFile);
						if (lResult != (-11)) {
							break;
						} // if
					} // for
				} // if

				if (lResult == 0) {
					int lhdrLen = mL2B_Interface.GetHeaderLength();
					if (lhdrLen > 0) {
						// The caller's buffer is reused when it is long enough, for example 512
						// bytes for a 256-byte header, and only the first lhdrLen bytes are
						// overwritten; a null or shorter buffer is replaced by a new array of
						// exactly the header length.
						lRaw = lpRaw;
						if (lRaw == null || lRaw.Length < lhdrLen) {
							lpRaw = new byte[lhdrLen];
						}
						mL2B_Interface.CopyHeader(lpRaw, lhdrLen);
					} // if

					lpInfo.FormatValid = true;

					lpInfo.HeaderLength = mL2B_Interface.GetHeaderLength();

					lpInfo.IqDataLength = mL2B_Interface.GetIqDataLength();
					// The marker length is reported as equal to the I/Q data length.
					lpInfo.MarkerLength = lpInfo.IqDataLength;

					// Settings are copied only when a description object is given; the key info
					// and raw header are filled either way.
					if (lpDscrpt != null) {
						lpDscrpt.SupportsTcaLicensing = mL2B_Interface.ReadSupportsTcaLicensing();
						lpDscrpt.SampleRate = mL2B_Interface.GetSampleRate();
						lpDscrpt.Event1Routing = mL2B_Interface.GetEvent1Routing();
						lpDscrpt.Event2Routing = mL2B_Interface.GetEvent2Routing();
						lpDscrpt.Event3Routing = mL2B_Interface.GetEvent3Routing();
						lpDscrpt.Event4Routing = mL2B_Interface.GetEvent4Routing();
						lpDscrpt.AlcHoldRouting = mL2B_Interface.GetAlcHoldRouting();
						lpDscrpt.AltPowerRouting = mL2B_Interface.GetAltPowerRouting();
						lpDscrpt.PulseRouting = mL2B_Interface.GetPulseRouting();
						lpDscrpt.PeakPower = mL2B_Interface.GetPeakPower();
						lpDscrpt.RMS = mL2B_Interface.GetRms();
						lpDscrpt.RuntimeScaling = mL2B_Interface.GetRuntimeScaling();
						lpDscrpt.MarkerPolarity = mL2B_Interface.GetMarkerPolarity();
						lpDscrpt.FrequencyOffset = mL2B_Interface.GetFrequencyOffset();
						lpDscrpt.RealtimeNoiseOnOff = mL2B_Interface.GetRealtimeNoiseOnOff();
						lpDscrpt.NoiseCnRatioindB = mL2B_Interface.GetNoiseCnRatioInDb();
						lpDscrpt.CarrierBandwidth = mL2B_Interface.GetCarrierBandwidth();
						lpDscrpt.NoiseBandwidth = mL2B_Interface.GetNoiseBandwidth();
						lpDscrpt.RealtimeNoiseCarrierRmsOverride = mL2B_Interface.GetRealtimeNoiseCarrierRmsOverride();
						lpDscrpt.OptimizedforPlatform = mL2B_Interface.GetOptimizedForPlatform();
						lpDscrpt.DacOverflowProtectionState = mL2B_Interface.GetDacOverflowProtectionState();
						lpDscrpt.CarrierBitRate = mL2B_Interface.GetCarrierBitRate();
						lpDscrpt.NoiseCnRatioFormat = mL2B_Interface.GetNoiseCnRatioFormat();
					} // if description given
					// Set only after a zero result, which makes it the precondition for all
					// GetDecipher calls.
					mL2B_OpenDecipherFile = true;
				} // if no error

				// Native codes are divided by ten, rounding toward zero after adding 10: -11
				// becomes -2, -5 becomes -1, -25 becomes -3; zero stays zero and a positive result
				// passes through unchanged.
				lTmp = -lResult;
				if (lTmp > 0) {
					lTmp = (lTmp + 10) / 10;
				} // if
				lResult = -lTmp;
				return lResult;
			}

		} // anAnalyzeFileToDecode
		[Obfuscation(Exclude = false)]
		private static void anClose_OpenDecipherFile() {

			// The flag is cleared even when nothing is closed, so no deciphering call uses a file
			// after this.
			using (new MutexLock(LicenseManager.syncMutex)) {
				AssemblyLoadTracker.EnsureLoaded();
				if (mL2B_AccessInitialized
						&& mL2B_Interface != null) {
					mL2B_Interface.Close();
				} // if
				mL2B_OpenDecipherFile = false;
			}
			return;
		} // anClose_OpenDecipherFile

		/// <summary>
		/// No resources are held per instance; all state is static and is released by Finish.
		/// </summary>
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Set only by goCore from LicenseManager.Initialize and cleared by anFinishKeepALive;
		/// every public operation checks it first.
		/// </summary>
		[Obfuscation(Exclude = false)]
		private static bool mL2B_AccessInitialized = false;
		/// <summary>
		/// True only after a successful header read and until close, Finish or a new Initialize;
		/// the GetDecipher calls return -3 without it.
		/// </summary>
		[Obfuscation(Exclude = false)]
		private static bool mL2B_OpenDecipherFile = false;
		/// <summary>
		/// The single native resource shared by all calls, created by anOpenKeepALive and disposed
		/// and cleared by anFinishKeepALive.
		/// </summary>
		[Obfuscation(Exclude = false)]
		private static NativeResourceBase mL2B_Interface = null;
		/// <summary>
		/// Connectivity value from goCore, passed to the native resource constructor.
		/// </summary>
		[Obfuscation(Exclude = false)]
		private static int mConnectivity = 0;

	} // class SourceWfmExplorer
} // SourceWaveformServices namespace
