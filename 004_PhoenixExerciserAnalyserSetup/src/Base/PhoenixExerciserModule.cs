/*
 * Models a multi-link exerciser module as a tree of view models that raise property-change
 * notices: a module owns its links, and each link owns an ordered list of seven setup models. The
 * module constructor stores the module details. GetAllLinksAttached then builds one link per
 * attached link, asks the communication manager for each link's handle and reloads the hardware
 * configuration for it. Choosing the active link by name sets each link's IsActiveLink flag, which
 * in turn recomputes the parent's IsActive. Serialize writes module, link and model settings as
 * nested XML, and ReInitializeModel walks the same tree to restore those settings and apply them
 * through each link handle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using PhoenixCommonModule;
using PhoenixExerciserAnalyserSetup.GeneralSettings;
using System.Collections.ObjectModel;
using Agilent.M9252A.CommunicationMgr;
using Agilent.M9252A.ExerciserAnalyserSetup.ConnectionSetup;

namespace PhoenixExerciserAnalyserSetup.Base
{
    public class PhoenixExerciserModule : PhoenixExerciserModelBase
    {
        /// <summary>
        /// Links are kept in creation order. Index 0 must be the first link, because later links
        /// take their shared GPIO model from ModuleLinks[0].
        /// </summary>
        private ObservableCollection<PhoenixExerciserModuleLinks> m_lstModuleLinks;
        private ObservableCollection<string> m_lstModuleLinksName;
        private PhoenixExerciserModuleLinks m_objActiveModuleLink;
        string m_strActiveLinkName = string.Empty;
        int m_nPortHandle;
        string m_strModuleName = string.Empty;
        PhoenixCommonModule.PhoenixCommonSupport.eModuleType m_strModuleType = PhoenixCommonSupport.eModuleType.SingleLink;
        string m_strChassis = string.Empty;
        string m_strSlotNumber = string.Empty;
        string m_strSerialNumber = string.Empty;
        string m_strStatus = string.Empty;
        bool m_bIsActive = false;
        int m_nLinksAttached;

        /// <summary>
        /// The constructor only stores the values and creates empty link collections, so no links
        /// exist until GetAllLinksAttached runs. LinksAttached sets how many links that call
        /// creates, and PortHandle is later used to look up each link's handle.
        /// </summary>
        public PhoenixExerciserModule(string p_strModuleName, PhoenixCommonModule.PhoenixCommonSupport.eModuleType p_eModuleType, string p_strChassis, string p_strSlotNumber, string p_strSerialNumber, string p_strStatus, int p_nLinkNumber, int p_nInstrumentId)
        {
            ModuleName = p_strModuleName;
            ModuleType = p_eModuleType;
            Chassis = p_strChassis;
            SlotNumber = p_strSlotNumber;
            SerialNumber = p_strSerialNumber;
            Status = p_strStatus;
            LinksAttached = p_nLinkNumber;
            PortHandle = p_nInstrumentId;

            m_lstModuleLinks = new ObservableCollection<PhoenixExerciserModuleLinks>();
            m_lstModuleLinksName = new ObservableCollection<string>();
        }

        /// <summary>
        /// Creates links 0 to LinksAttached-1 in order, so link 0 is in ModuleLinks before link 1
        /// needs its GPIO model. Nothing clears the collections first, so a second call appends a
        /// second set of links and names. With LinksAttached = 2, the names become "Link 0" and
        /// "Link 1".
        /// </summary>
        public void GetAllLinksAttached()
        {
            for (int nIndex = 0; nIndex < LinksAttached; nIndex++)
            {
                PhoenixExerciserModuleLinks objPhoenixExerciserModuleLinks = new PhoenixExerciserModuleLinks(nIndex, this);
                ReloadHWConfiguration(objPhoenixExerciserModuleLinks.LinkHandle,objPhoenixExerciserModuleLinks.ExerciserModels);
                ModuleLinks.Add(objPhoenixExerciserModuleLinks);
                ModuleLinksName.Add(objPhoenixExerciserModuleLinks.Name);
            }
        }
        public ObservableCollection<PhoenixExerciserModuleLinks> ModuleLinks
        {
            get { return m_lstModuleLinks; }
        }
        public ObservableCollection<string> ModuleLinksName
        {
            get { return m_lstModuleLinksName; }
        }
        /// <summary>
        /// Get/Set Active Link Name.
        /// </summary>
        public string ActiveLinkName
        {
            get
            {
                return m_strActiveLinkName;
            }
            set
            {
                m_strActiveLinkName = value;
                OnPropertyChanged("ActiveLinkName");
            }
        }
        /// <summary>
        /// Get/Set Active Exerciser Module Link.
        /// </summary>
        /// <param name="ActiveExerciser"></param>
        public void GetActiveExerciserModuleLink(PhoenixExerciserModule ActiveExerciser)
        {
            foreach (PhoenixExerciserModuleLinks Link in ModuleLinks)
            {
                // If two links share the name, both are flagged active and the later one becomes
                // ActiveModuleLink. If no link matches, ActiveModuleLink keeps its previous value.
                if (ActiveLinkName == Link.Name)
                {
                    Link.IsActiveLink = true;
                    ActiveModuleLink = Link;
                }
                else
                {
                    Link.IsActiveLink = false;
                }
            }
        }
        public PhoenixExerciserModuleLinks ActiveModuleLink
        {
            get
            {
                return m_objActiveModuleLink;
            }
            // Raises the change notice, then reloads the hardware configuration for the new link's
            // handle and its setup models.
            set
            {
                m_objActiveModuleLink = value;
                OnPropertyChanged("ActiveModuleLink");
                ReloadHWConfiguration(ActiveModuleLink.LinkHandle, ActiveModuleLink.ExerciserModels);
            }
        }
        /// <summary>
        /// Get/Set Port Handle.
        /// </summary>
        public int PortHandle
        {
            get
            {
                return m_nPortHandle;
            }
            set
            {
                m_nPortHandle = value;
                OnPropertyChanged("PortHandle");
            }
        }
        /// <summary>
        /// Get /Set ModuleName.
        /// </summary>
        public string ModuleName
        {
            get
            {
                return m_strModuleName;
            }
            set
            {
                m_strModuleName = value;
                OnPropertyChanged("ModuleName");
            }
        }
        /// <summary>
        /// Get /Set ModuleType
        /// </summary>
        public PhoenixCommonModule.PhoenixCommonSupport.eModuleType ModuleType
        {
            get
            {
                return m_strModuleType;
            }
            set
            {
                m_strModuleType = value;
                OnPropertyChanged("ModuleType");
            }
        }
        /// <summary>
        /// Get/Set Chassis.
        /// </summary>
        public string Chassis
        {
            get
            {
                return m_strChassis;
            }
            set
            {
                m_strChassis = value;
                OnPropertyChanged("Chassis");
            }
        }
        /// <summary>
        /// Get/ Set slotnumber.
        /// </summary>
        public string SlotNumber
        {
            get
            {
                return m_strSlotNumber;
            }
            set
            {
                m_strSlotNumber = value;
                OnPropertyChanged("SlotNumber");
            }
        }
        /// <summary>
        /// Get/Set SerialNumber.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                return m_strSerialNumber;
            }
            set
            {
                m_strSerialNumber = value;
                OnPropertyChanged("SerialNumber");
            }
        }
        /// <summary>
        /// Get/Set Status.
        /// </summary>
        public string Status
        {
            get
            {
                return m_strStatus;
            }
            set
            {
                m_strStatus = value;
                OnPropertyChanged("Status");
            }
        }
        public bool IsActive
        {
            get
            {
                return m_bIsActive;
            }
            set
            {
                m_bIsActive = value;
                OnPropertyChanged("IsActive");
            }
        }
        public int LinksAttached
        {
            get
            {
                return m_nLinksAttached;
            }
            set
            {
                m_nLinksAttached = value;
                OnPropertyChanged("LinksAttached");
            }
        }
        /// <summary>
        /// The chassis value is written under the BusNumber attribute. ModuleType is written as its
        /// enum name, and Selected as "True" or "False". When children are not wanted, XElement
        /// ignores the null content and the element carries attributes only.
        /// </summary>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            return new XElement("PhoenixExerciserSettings",
                         new XAttribute("ExerciserName", ModuleName),
                         new XAttribute("BusNumber", Chassis),
                         new XAttribute("SlotNumber", SlotNumber),
                         new XAttribute("SerialNumber", SerialNumber),
                         new XAttribute("Status", Status),
                         new XAttribute("ModuleType", ModuleType),
                         new XAttribute("TotalLinks", LinksAttached),
                         new XAttribute("Selected", IsActive.ToString()),
                         p_bSerializeChildren ? SerializeChildren(ModuleLinks) : null
                         );
        }
        public override void ReInitializeModel(XElement xeConfiguredData)
        {
            // A missing TotalLinks attribute or a non-numeric value throws here, before any check
            // or message box.
            int nTotalLinks = Convert.ToInt32(xeConfiguredData.Attribute("TotalLinks").Value);
            // Saved settings are applied only when the link count matches the current module. For
            // example, a file saved from a two-link module is rejected on a one-link module.
            if (this.LinksAttached == nTotalLinks)
            {
                int nIndex = 0;
                var moduleLinks = xeConfiguredData.Elements("PhoenixExerciserModuleLinkSettings");
                if (moduleLinks != null && moduleLinks.Count()>0)
                {
                    try
                    {
                        // Link elements are matched to links by position. If the file has fewer
                        // elements than there are links, ElementAt throws and the message box
                        // shows the error, while the earlier links stay restored.
                        foreach (PhoenixExerciserModuleLinks objLinks in this.ModuleLinks)
                        {
                            objLinks.ReInitializeModel(moduleLinks.ElementAt(nIndex));
                            nIndex++;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);   
                    }
                }
                else
                {
                    MessageBox.Show("Cant't Reload the Objects. Did not Find PhoenixExerciserModuleLinkSettings Element in XML file.");
                    return;

                }
            }
            else
            {
                MessageBox.Show("Cant't Reload the Objects. No of Available Links are different.");

            }

        }
    }
    /// <summary>
    /// One link of a module. It holds its handle from the communication manager, a back-reference
    /// to its module, and its setup models in the order they are serialized and restored.
    /// </summary>
    public class PhoenixExerciserModuleLinks : PhoenixExerciserModelBase
    {
        private List<PhoenixExerciserModelBase> m_lstExerciserModels;
        PhoenixExerciserModule m_objParent;
        string m_strLinkName = string.Empty;
        int m_nLinkHandle;
        int m_nLinkID;
        bool m_bIsActiveLink;

        public PhoenixExerciserModuleLinks(int p_nLinkNumber)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="p_objLinkInfo"></param>
        /// <param name="p_objPhoenixExerciserModule"></param>

        public PhoenixExerciserModuleLinks(PhoenixExerciserLinkInfo p_objLinkInfo, PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            // Takes the name, ID and handle from an existing link description instead of querying
            // the communication manager.
            Name = p_objLinkInfo.LinkName;
            LinkID = p_objLinkInfo.LinkID;
            LinkHandle = p_objLinkInfo.LinkHandle;

            // The parent must be set before IsActiveLink is ever assigned, because that setter
            // reads the parent's links.
            m_objParent = p_objPhoenixExerciserModule;
            AddAllExerciserModels(p_objPhoenixExerciserModule);
        }

        public PhoenixExerciserModuleLinks(int p_nLinkNumber, PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            // Link numbers start at 0, so names start at "Link 0", and LinkID 0 marks the link
            // that creates the GPIO model.
            Name = "Link " + p_nLinkNumber.ToString();
            LinkID = p_nLinkNumber;
            try
            {
                // If the lookup throws, the error is shown and LinkHandle keeps its default of 0.
                LinkHandle = PhoenixCommunicationMgr.GetInstance().GetLinkHandle(p_nLinkNumber, p_objPhoenixExerciserModule.PortHandle, p_objPhoenixExerciserModule.ModuleType);
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
            m_objParent = p_objPhoenixExerciserModule;
            AddAllExerciserModels(p_objPhoenixExerciserModule);
        }
        /// <summary>
        /// Builds seven models in a fixed order: general, IQ data, control frames, GPIO,
        /// statistics, VSA and frame upload. Serialize and ReInitializeModel visit them in this
        /// order.
        /// </summary>
        private void AddAllExerciserModels(PhoenixExerciserModule p_objPhoenixExerciserModule)
        {
            m_lstExerciserModels = new List<PhoenixExerciserModelBase>();
            ExerciserModels.Add(new PhoenixGeneralSettingsSetupModel(p_objPhoenixExerciserModule));
            ExerciserModels.Add(new PhoenixExerciserAnalyserSetup.IQDataConfig.PhoenixIQDataSetupModel(p_objPhoenixExerciserModule));
            ExerciserModels.Add(new PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.PhoenixControlFramesSetupModel(p_objPhoenixExerciserModule));
            // Only link 0 creates a GPIO model. Every other link reuses the instance at index 3 of
            // link 0, so one GPIO model is shared by all links of the module. This requires link 0
            // to be in the parent's ModuleLinks already.
            if (LinkID == 0)
            {
                ExerciserModels.Add(new PhoenixExerciserAnalyserSetup.GPIOConfiguration.PhoenixGpioSetupModel(p_objPhoenixExerciserModule));
            }
            else ExerciserModels.Add(p_objPhoenixExerciserModule.ModuleLinks[0].ExerciserModels[3]);
            ExerciserModels.Add(new PhoenixExerciserAnalyserSetup.Statistics.PhoenixAnalyzerStatsSetupModel(p_objPhoenixExerciserModule));
            ExerciserModels.Add(new PhoenixExerciserAnalyserSetup.VSASetup.PhoenixVsaSetupModel(p_objPhoenixExerciserModule));
            //Frame upload should appear after VSA settings.
            ExerciserModels.Add(new PhoenixExerciserAnalyserSetup.FrameUpload.FrameUploadModel(p_objPhoenixExerciserModule));
        }

        /// <summary>
        /// Get/Set LinkName.
        /// </summary>
        public string LinkName
        {
            get
            {
                return m_strLinkName;
            }
            set
            {
                m_strLinkName = value;
                OnPropertyChanged("LinkName");
            }
        }
        /// <summary>
        /// Get/Set LinkHandle.
        /// </summary>
        public int LinkHandle
        {
            get
            {
                return m_nLinkHandle;
            }
            set
            {
                m_nLinkHandle = value;
                OnPropertyChanged("LinkHandle");
            }
        }

        /// <summary>
        /// Get/Set LinkID.
        /// </summary>
        public int LinkID
        {
            get
            {
                return m_nLinkID;
            }
            set
            {
                m_nLinkID = value;
            }
        }
        /// <summary>
        /// Get/Set IsActiveLink.
        /// </summary>
        public bool IsActiveLink
        {
            get
            {
                return m_bIsActiveLink;
            }
            set
            {
                m_bIsActiveLink = value;
                // The link's own flag is stored first, so Any already counts this link, and the
                // parent stays active while any link is active. For example, after link 0 is set
                // true and then link 1 is set false, the result is false || Any = true, so the
                // parent stays active.
                m_objParent.IsActive = value || m_objParent.ModuleLinks.Any(l => l.IsActiveLink);
                OnPropertyChanged("IsActiveLink");
            }
        }
        /// <summary>
        /// Get/Set ExerciserModels.
        /// </summary>
        public List<PhoenixExerciserModelBase> ExerciserModels
        {
            get
            {
                return m_lstExerciserModels;
            }
            set
            {
                m_lstExerciserModels = value;
            }
        }

        /// <summary>
        /// Records the concrete class name and the link name. IsActiveLink is written as "True" or
        /// "False".
        /// </summary>
        public override XElement Serialize(bool p_bSerializeChildren)
        {
            return new XElement("PhoenixExerciserModuleLinkSettings",
                         new XAttribute("Class", GetType().Name),
                         new XAttribute("ExerciserModuleLink", Name),
                         new XAttribute("IsActiveLink", IsActiveLink.ToString()),
                         p_bSerializeChildren ? SerializeChildren(ExerciserModels) : null
                         );
        }
        /// <summary>
        /// Every model receives the same link element, is reinitialized from it and is then applied
        /// through this link's handle. As a result, the shared GPIO model is applied once per link.
        /// An exception stops the loop, so later models keep their old settings, and the error is
        /// shown instead of being passed on.
        /// </summary>
        public override void ReInitializeModel(XElement p_xe)
        {
            try
            {
                foreach (PhoenixExerciserModelBase objModel in ExerciserModels)
                {
                        objModel.ReInitializeModel(p_xe);
                        objModel.ApplyModelSettings(p_xe, LinkHandle);
                }
            }
            catch (Exception ex)
            {
                PhoenixCommonSupport.ShowError(ex.Message);
            }
        }
    }
}
