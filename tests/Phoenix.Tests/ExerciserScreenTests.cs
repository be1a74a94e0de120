/*
 * Checks the exerciser screen's collection model: which module and link its run commands reach,
 * and what its saved configuration holds. StartExerciser tells the driver how many bi-link modules
 * to list and initialises each one. It builds a module with two links that have no pages, adds it
 * to the collection and makes the first module's name active. Each test then issues CmdRun
 * commands and reads the resulting driver status per link handle, or inspects the serialized XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Phoenix.Stubs.ExerciserDriver;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.ExerciserGUI;
using Xunit;
using static Phoenix.Tests.DriverSession;
using static PhoenixCommonModule.PhoenixCommonSupport;

namespace Phoenix.Tests
{
    /// <summary>
    /// The exerciser screen's model over one started bi-link module. Its links carry no pages: these hold WPF controls
    /// or show errors in WPF message boxes, and cannot be built here.
    /// </summary>
    public class ExerciserScreenTests
    {
        /// <summary>Starts p_nModules bi-link modules of one name, as Start Exerciser lists them; the first is active.</summary>
        private static PhoenixExerciserCollectionSetupModel StartExerciser(int p_nModules = 1)
        {
            // The module count is set only for the instrument scan inside Open and cleared
            // straight after, so later sessions see the driver's default count. Opening with zero
            // links requests no link handles.
            Environment.SetEnvironmentVariable(ExerciserDriverStandIn.STR_MODULES_SETTING, p_nModules.ToString());
            Open(eModuleType.BiLink, 0);
            Environment.SetEnvironmentVariable(ExerciserDriverStandIn.STR_MODULES_SETTING, null);
            PhoenixExerciserCollectionSetupModel objCollection = new PhoenixExerciserCollectionSetupModel();
            for (int nModule = 0; nModule < p_nModules; nModule++)
            {
                int nInstrumentId, nBus, nSlot;
                string strName, strSerial;
                Manager.InitModule(nModule, eModuleType.BiLink, out nInstrumentId, out strName, out strSerial, out nBus, out nSlot);
                // The module is built from what InitModule returned (name, slot, serial and
                // instrument id), with two links.
                PhoenixExerciserModule objModule = new PhoenixExerciserModule(strName, eModuleType.BiLink, "1", nSlot.ToString(), strSerial, "Online", 2, nInstrumentId);
                for (int nLink = 0; nLink < 2; nLink++)
                {
                    // Each link handle comes from the link's index and the module's instrument id.
                    int nLinkHandle = Manager.GetLinkHandle(nLink, nInstrumentId, eModuleType.BiLink);
                    PhoenixExerciserModuleLinks objLink = new PhoenixExerciserModuleLinks(0) { LinkHandle = nLinkHandle, Name = "Link " + nLink };
                    objLink.ExerciserModels = new List<PhoenixExerciserModelBase>();
                    objModule.ModuleLinks.Add(objLink);
                    objModule.ModuleLinksName.Add(objLink.Name);
                }
                // A link built here has no parent module (its pages need WPF), so the first link is made active directly.
                objModule.ActiveModuleLink = objModule.ModuleLinks[0];
                objCollection.ExercisersAvailable.Add(objModule);
                objCollection.NameExerciserAvailable.Add(objModule.ModuleName);
            }
            objCollection.ActiveExerciserModuleName = objCollection.NameExerciserAvailable[0];
            return objCollection;
        }

        [Fact]
        public void ChoosingTheSecondExerciserOfOneNameRunsItsLink()
        {
            // Both modules share one name, so the second is chosen by object; only its first link
            // is expected to be running.
            PhoenixExerciserCollectionSetupModel objCollection = StartExerciser(2);

            objCollection.ActiveExerciser = objCollection.ExercisersAvailable[1];
            objCollection.CmdRun.Execute("StartTx");

            int nFirst, nSecond;
            Manager.GetStatus(objCollection.ExercisersAvailable[0].ModuleLinks[0].LinkHandle, eOperationStatus.STAT_TX_RUNNING_STATE, out nFirst);
            Manager.GetStatus(objCollection.ExercisersAvailable[1].ModuleLinks[0].LinkHandle, eOperationStatus.STAT_TX_RUNNING_STATE, out nSecond);
            Assert.Equal(new[] { 0, 1 }, new[] { nFirst, nSecond });
        }

        [Fact]
        public void RunCommandsGoToTheActiveLink()
        {
            PhoenixExerciserCollectionSetupModel objCollection = StartExerciser();
            // The active link is switched to the second link, so StartTx must reach link 1 only
            // and TxStatus must read running.
            objCollection.ActiveExerciser.ActiveModuleLink = objCollection.ActiveExerciser.ModuleLinks[1];

            objCollection.CmdRun.Execute("StartTx");

            int nFirst, nSecond;
            Manager.GetStatus(objCollection.ActiveExerciser.ModuleLinks[0].LinkHandle, eOperationStatus.STAT_TX_RUNNING_STATE, out nFirst);
            Manager.GetStatus(objCollection.ActiveExerciser.ModuleLinks[1].LinkHandle, eOperationStatus.STAT_TX_RUNNING_STATE, out nSecond);
            Assert.Equal(new[] { 0, 1 }, new[] { nFirst, nSecond });
            Assert.Equal(STR_STATUS_RUNNING, objCollection.TxStatus);
        }

        [Fact]
        public void RunCommandsReachTheDriverAndTheStatusFollows()
        {
            // Cases run in order on one link, and each expects the status that follows from the
            // commands before it. StopTx gives 0 after StartTx. TriggerIn is checked through the
            // PLL state. ReloadFPGA, run after a second StartTx, is expected to leave TX at 0.
            var arrCases = new[]
            {
                ("StartTx", eOperationStatus.STAT_TX_RUNNING_STATE, 1), ("StopTx", eOperationStatus.STAT_TX_RUNNING_STATE, 0),
                ("StartCapture", eOperationStatus.STAT_RX_RUNNING_STATE, 1), ("TriggerIn", eOperationStatus.STAT_PLL_STATE, 1),
                ("StartTx", eOperationStatus.STAT_TX_RUNNING_STATE, 1), ("ReloadFPGA", eOperationStatus.STAT_TX_RUNNING_STATE, 0)
            };
            PhoenixExerciserCollectionSetupModel objCollection = StartExerciser();
            int nLink = objCollection.ActiveExerciser.ActiveModuleLink.LinkHandle;
            foreach (var objCase in arrCases)
            {
                objCollection.CmdRun.Execute(objCase.Item1);
                int nStatus;
                Manager.GetStatus(nLink, objCase.Item2, out nStatus);
                // The command name is the assert message, so a failure names the step.
                Assert.True(objCase.Item3 == nStatus, objCase.Item1);
            }
        }

        [Fact]
        public void SavedConfigurationHoldsEveryExerciserAndLink()
        {
            PhoenixExerciserCollectionSetupModel objCollection = StartExerciser();

            // The saved XML is expected to hold one link settings element for each of the two
            // links, and the serial that InitModule reported.
            XElement xeSaved = objCollection.Serialize(true);

            Assert.Equal(2, xeSaved.Descendants("PhoenixExerciserModuleLinkSettings").Count());
            Assert.Equal("MY54001000", (string)xeSaved.Descendants("PhoenixExerciserSettings").Single().Attribute("SerialNumber"));
        }
    }
}
