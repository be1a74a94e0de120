using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Agilent.M9252A.CommunicationMgr;
using PhoenixExerciserAnalyserSetup.Base;
using Xunit;
using static PhoenixCommonModule.PhoenixCommonSupport;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Phoenix.Tests
{
    /// <summary>
    /// Points the program at the driver stand-in and opens a fresh session with one module and its links.
    /// </summary>
    internal static class DriverSession
    {
        [ModuleInitializer]
        internal static void UseDriverStandIn()
        {
            Environment.SetEnvironmentVariable("PHOENIX_DRIVER", "Phoenix.Stubs.ExerciserDriver.ExerciserDriverStandIn, ExerciserDriver");
        }

        internal static PhoenixCommunicationMgr Manager
        {
            get { return PhoenixCommunicationMgr.GetInstance(); }
        }

        /// <summary>Opens the session, initialises module 0 and returns its link handles.</summary>
        internal static int[] Open(eModuleType p_eType = eModuleType.BiLink, int p_nLinks = 2)
        {
            Manager.GetOnlineInstrumentsInformation(false);
            int nInstrumentId, nBus, nSlot;
            string strName, strSerial;
            Manager.InitModule(0, p_eType, out nInstrumentId, out strName, out strSerial, out nBus, out nSlot);
            int[] arrLinks = new int[p_nLinks];
            for (int nLink = 0; nLink < p_nLinks; nLink++)
            {
                arrLinks[nLink] = Manager.GetLinkHandle(nLink, nInstrumentId, p_eType);
            }
            return arrLinks;
        }

        /// <summary>A started single-link module whose active link is open on the driver stand-in; the link carries no pages.</summary>
        internal static PhoenixExerciserModule OpenModule()
        {
            int nLinkHandle = Open(eModuleType.SingleLink, 1)[0];
            PhoenixExerciserModule objModule = new PhoenixExerciserModule("M9252A", eModuleType.SingleLink, "1", "2", "MY54001000", "Online", 1, 1);
            objModule.ActiveModuleLink = new PhoenixExerciserModuleLinks(0) { LinkHandle = nLinkHandle, ExerciserModels = new List<PhoenixExerciserModelBase>() };
            return objModule;
        }

        internal static string TempFile(string p_strExtension)
        {
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + p_strExtension);
        }

        /// <summary>Writes an ASCII IQ file of p_nSamples "I Q" lines.</summary>
        internal static string WriteIQFile(int p_nSamples)
        {
            string strFile = TempFile(".txt");
            string[] arrLines = new string[p_nSamples];
            for (int nSample = 0; nSample < p_nSamples; nSample++)
            {
                arrLines[nSample] = nSample + "\t" + (4095 - nSample);
            }
            File.WriteAllLines(strFile, arrLines);
            return strFile;
        }
    }
}
