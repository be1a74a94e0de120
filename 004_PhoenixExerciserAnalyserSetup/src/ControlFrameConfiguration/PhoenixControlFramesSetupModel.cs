/*
 * Presents the control-frame setup as one view that switches between the main-memory and
 * send-immediate frame configuration child models and also shows a frame template model.
 * GetRepresentationGui uses the tab name to choose which child GUI to show, records which tab is
 * active and recomputes whether Apply is enabled. The active tab and the Tx/SI stopped flags
 * together decide both the Apply state and whether AddFrames forwards to a child or shows an
 * error. Serialization writes the children under a PhoenixSelectedFramesConfiguration element, and
 * reloading reads that same element back.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;
using PhoenixCommonModule.RelayCommand;
using PhoenixExerciserAnalyserSetup.Base;
using PhoenixExerciserAnalyserSetup.ControlFrameConfiguration.FrameConfiguration;
using WindowsMessageBox = System.Windows.MessageBox;
namespace PhoenixExerciserAnalyserSetup.ControlFrameConfiguration
{
   public class PhoenixControlFramesSetupModel : PhoenixExerciserModelBase
   {
      #region[Member Variables]

      PhoenixMainMemoryFrameConfigSetupModel m_objFrmConfigSetupModel = null;
      PhoenixSendImmediateMemoryFrameConfigSetupModel m_objSendImmediateSetupModel = null;
      PhoenixControlFrameTemplatesSetupModel m_objFrameTemplateSetupModel = null;
      String m_strTabHeader = String.Empty;
      Boolean m_bIsControlFrameTabSelected = false;
      Object m_objFrmConfigsetupGui;
      Boolean m_bIsApplyEnabled = false;

      PhoenixControlFrameTemplatesSetupUI m_objFrameTemplateSetupGui = null;
      PhoenixSendImmediateMemoryFrameConfigSetupUI m_objSendImmediateSetupGui = null;

      ICommand m_cmdAddFrames;
      #endregion
      #region[Constructor]

      public PhoenixControlFramesSetupModel(PhoenixExerciserModule p_objExerciserModel)
      {
         // Only the main-memory and send-immediate models are registered through Add; the template
         // model is held in a field only.
         Add(m_objFrmConfigSetupModel = new PhoenixMainMemoryFrameConfigSetupModel(p_objExerciserModel));
         Add(m_objSendImmediateSetupModel = new PhoenixSendImmediateMemoryFrameConfigSetupModel(p_objExerciserModel));
         m_objFrameTemplateSetupModel = new PhoenixControlFrameTemplatesSetupModel();
      }

      #endregion
      #region[Public Methods]

      public override Object GetRepresentationGui(string p_modelName)
      {
         TabHeader = p_modelName;

         // Any name other than the exact text "Control Frames" selects the send-immediate view.
         if (p_modelName == "Control Frames")
         {
            // The as cast yields null if the child returns a GUI of another type.
            FrmConfigsetupGui = m_objFrmConfigSetupModel.GetRepresentationGui() as PhoenixMainMemoryFrameConfigSetupUI;
            m_bIsControlFrameTabSelected = true;
            // Apply is recomputed here because switching tabs changes which stopped flag matters.
            EnableApplyButton();
         }
         else
         {
            FrmConfigsetupGui = m_objSendImmediateSetupModel.GetRepresentationGui() as PhoenixSendImmediateMemoryFrameConfigSetupUI;
            m_bIsControlFrameTabSelected = false;
            EnableApplyButton();
         }

         // A new container UI is built on every call, and UpdateDisplay runs only after TabHeader
         // and both child GUIs are set, so it receives the current values.
         FrameTemplateSetupGui = m_objFrameTemplateSetupModel.GetRepresentationGui() as PhoenixControlFrameTemplatesSetupUI;

         PhoenixControlFramesSetpUI objControlFramesSetupGui = new PhoenixControlFramesSetpUI();
         objControlFramesSetupGui.UpdateDisplay(this);

         return objControlFramesSetupGui;
      }

      public ICommand CmdAddFrames
      {
         get
         {
            if (m_cmdAddFrames == null)
            {
               // Created once on first access. CanAddFrames always returns true, so the command is
               // always executable and the running-state check happens inside AddFrames.
               m_cmdAddFrames = new RelayCommand(param => this.AddFrames(), param => this.CanAddFrames());
            }
            return m_cmdAddFrames;
         }
      }

      #endregion
      #region[Private Methods]

      /// <summary>
      /// The TabHeader value from the last GetRepresentationGui call routes the request: "Control
      /// Frames" needs Tx stopped and any other header needs SI stopped; otherwise an error box is
      /// shown and nothing is added.
      /// </summary>
      private void AddFrames()
      {
         if (TabHeader == "Control Frames")
         {
            if (IsTxStoped == true)
            {
               m_objFrmConfigSetupModel.AddControlFrames();
            }
            else
            {
               WindowsMessageBox.Show("Can't Apply Changes. Tx is Running..", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
         }
         else
         {
            if (IsSIStoped == true)
            {
               m_objSendImmediateSetupModel.AddControlFrames();
            }
            else
            {
               WindowsMessageBox.Show("Can't Apply Changes. SI is Running..", "Error", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
         }
      }

      private Boolean CanAddFrames()
      {
         return true;
      }

      /// <summary>
      /// Apply is disabled only when the selected tab's own engine is running. For example, if the
      /// Control Frames tab is selected with Tx running, Apply is false; if the send-immediate tab
      /// is selected with SI stopped, Apply is true even while Tx runs.
      /// </summary>
      private void EnableApplyButton()
      {
         if (m_bIsControlFrameTabSelected == true && IsTxStoped == false)
         {
            IsApplyEnabled = false;
         }
         else if (m_bIsControlFrameTabSelected == false && IsSIStoped == false)
         {
            IsApplyEnabled = false;
         }
         else
         {
            IsApplyEnabled = true;
         }
      }

      #endregion
      #region[Member Properties]

      public String TabHeader
      {
         get { return m_strTabHeader; }
         set
         {
            m_strTabHeader = value;
            OnPropertyChanged("TabHeader");
         }
      }

      public Object FrmConfigsetupGui
      {
         get { return m_objFrmConfigsetupGui; }
         set
         {
            m_objFrmConfigsetupGui = value;
            OnPropertyChanged("FrmConfigsetupGui");
         }
      }

      public Boolean IsApplyEnabled
      {
         get
         {
            return m_bIsApplyEnabled;
         }
         set
         {
            m_bIsApplyEnabled = value;
            OnPropertyChanged("IsApplyEnabled");
         }
      }

      public override Boolean IsTxStoped
      {
         get
         {
            return base.IsTxStoped;
         }
         set
         {
            // The base value is stored before EnableApplyButton runs, because that method reads
            // IsTxStoped.
            base.IsTxStoped = value;
            EnableApplyButton();
         }
      }

      public override Boolean IsSIStoped
      {
         get
         {
            return base.IsSIStoped;
         }
         set
         {
            // The base value is stored before EnableApplyButton runs, because that method reads
            // IsSIStoped.
            base.IsSIStoped = value;
            EnableApplyButton();
         }
      }

      public PhoenixControlFrameTemplatesSetupUI FrameTemplateSetupGui
      {
         get { return m_objFrameTemplateSetupGui; }
         set
         {
            m_objFrameTemplateSetupGui = value;
            OnPropertyChanged("FrameTemplateSetupGui");
         }
      }

      public PhoenixSendImmediateMemoryFrameConfigSetupUI SendImmediateSetupGui
      {
         get { return m_objSendImmediateSetupGui; }
         set
         {
            m_objSendImmediateSetupGui = value;
            OnPropertyChanged("SendImmediateSetupGui");
         }
      }

      #endregion
      #region[Serialize/ReInitialize XML]

      public override XElement Serialize(Boolean p_bSerializeChildren)
      {
         // The Class attribute records the runtime type name. When p_bSerializeChildren is false,
         // the null content is ignored by XElement and the element holds only that attribute.
         var objSerializeFramesElement = new XElement("PhoenixSelectedFramesConfiguration",
                               new XAttribute("Class", GetType().Name),
                               (p_bSerializeChildren ? SerializeChildren() : null)
                               );
         return objSerializeFramesElement;
      }

      public override void ReInitializeModel(XElement p_xe)
      {
         // The element is looked up as a direct child of p_xe, matching the name written by
         // Serialize.
         XElement xeFramesConfiguration = p_xe.Element("PhoenixSelectedFramesConfiguration");

         if (xeFramesConfiguration != null)
         {
            try
            {
               // Errors while restoring the children are shown in a message box and not rethrown,
               // so a failed reload leaves the model as it stood at the point of failure.
               ReInitializeChildrenModels(this, xeFramesConfiguration);
            }
            catch (Exception e)
            {
               WindowsMessageBox.Show(e.Message);
            }
         }
         else
         {
            WindowsMessageBox.Show("Cant't Reload PhoenixIQData. Did not Find PhoenixDataChannelSetup Element in XML file.");
         }
      }

      #endregion
   }
}
