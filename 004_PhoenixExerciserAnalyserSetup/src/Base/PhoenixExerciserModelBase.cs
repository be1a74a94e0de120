/*
 * Defines the shared base for a tree of configuration models: each node holds a name, traffic
 * start and stop flags and a list of child models, and raises PropertyChanged whenever one of
 * these properties is set. Serialization, reinitialization from XML, hardware reload, traffic
 * control and GUI lookup are virtual hooks that do nothing or return null here, so subclasses
 * supply the real behaviour. The base only supplies the loops that walk child lists and call those
 * hooks on each item. Reload runs in two stages: ReloadHWConfiguration calls
 * ReloadChildModelHWConfiguration on each model in a given list, while ReloadChildFrmHWSettings
 * calls ReloadChildModelsFrmHWSettings on this model's own direct children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using System.Windows;

namespace PhoenixExerciserAnalyserSetup.Base
{
    /// <summary>
    /// Abstract, so only subclasses are created; every model shares the change notification below
    /// so bound views refresh when a property is assigned.
    /// </summary>
    public abstract class PhoenixExerciserModelBase : INotifyPropertyChanged
    {
        #region Data Members & Accessors
        /// <summary>
        /// Every model starts with the same fixed default name until a subclass or caller assigns
        /// another.
        /// </summary>
        private string m_strName = "Jordan";

        /// <summary>
        /// Represent's logical name of test module
        /// </summary>
        public virtual string Name
        {
            get
            {
                return m_strName;
            }
            set
            {
                m_strName = value;
                // The string must match the property name exactly or bound views will not refresh;
                // the event is raised on every set, even when the value is unchanged.
                OnPropertyChanged("Name");
            }
        }

        /// <summary>
        /// Represent's GPIO traffic start or stop status
        /// </summary>
        private bool m_bIsGPIOStart = false;
        /// <summary>
        /// The start flag defaults to false while all stop flags default to true, so a new model
        /// reads as stopped; nothing here keeps the start and stop flags consistent with each
        /// other.
        /// </summary>
        public virtual bool IsGPOIStart
        {
            get
            {
                return m_bIsGPIOStart;
            }
            set
            {
                m_bIsGPIOStart = value;
                // The event name repeats the property's spelling as written, which bindings need
                // in order to match.
                OnPropertyChanged("IsGPOIStart");
            }
        }
        /// <summary>
        /// Represent's GPIO traffic stop status status
        /// </summary>
        private bool m_bIsGPOIStoped = true;
        /// <summary>
        /// Defaults to true, matching the false default of IsGPOIStart, so GPIO traffic begins in
        /// the stopped state.
        /// </summary>
        public virtual bool IsGPOIStoped
        {
            get
            {
                return m_bIsGPOIStoped;
            }
            set
            {
                m_bIsGPOIStoped = value;
                OnPropertyChanged("IsGPOIStoped");
            }
        }
        /// <summary>
        /// Represent's Tx traffic stop or not status
        /// </summary>
        private bool m_bIsTxStoped = true;
        public virtual bool IsTxStoped
        {
            get
            {
                return m_bIsTxStoped;
            }
            set
            {
                m_bIsTxStoped = value;
                OnPropertyChanged("IsTxStoped");
            }
        }
        /// <summary>
        /// Represent's SI traffic stop or not status
        /// </summary>
        private bool m_bIsSIStoped = true;
        public virtual bool IsSIStoped
        {
            get
            {
                return m_bIsSIStoped;
            }
            set
            {
                m_bIsSIStoped = value;
                OnPropertyChanged("IsSIStoped");
            }
        }
        /// <summary>
        /// Represent's Rx traffic stop or not status
        /// </summary>
        private bool m_bIsRxStoped = true;
        public virtual bool IsRxStoped
        {
            get
            {
                return m_bIsRxStoped;
            }
            set
            {
                m_bIsRxStoped = value;
                OnPropertyChanged("IsRxStoped");
            }
        }
        /// <summary>
        /// Contain's all Child Models
        /// </summary>
        private ObservableCollection<PhoenixExerciserModelBase> m_vector = new ObservableCollection<PhoenixExerciserModelBase>();
        /// <summary>
        /// Get-only, so the collection instance is never replaced, but callers receive the live
        /// collection and can add or remove children directly, which raises its own collection
        /// change events.
        /// </summary>
        public ObservableCollection<PhoenixExerciserModelBase> ChildrenModels
        {
            get
            {
                return m_vector;
            }
        }

        /// <summary>
        /// Add's Child Models to teh Module
        /// </summary>
        /// <param name="model_p"></param>
        public virtual void Add(PhoenixExerciserModelBase model_p)
        {
            // No null or duplicate check: the same model can be added twice and is then serialized
            // and reloaded twice.
            m_vector.Add(model_p);
        }

        #endregion Data Members & Accessors

        #region XML Serialize & ReInitialize

        /// <summary>
        /// Reinitialize the model including its chilren model from the passed xml
        /// </summary>
        /// <param name="p_xe"></param>
        public virtual void ReInitializeModel(XElement p_xe)
        {

        }
        /// <summary>
        /// Method which reinitializes the Children Traffic Module Models
        /// </summary>
        /// <param name="p_Model"></param>
        /// <param name="p_xe"></param>
        public virtual void ReInitializeChildrenModels(PhoenixExerciserModelBase p_Model, XElement p_xe)
        {
            try
            {
                // Walks the children of p_Model, not of this instance, and hands every child the
                // same element, so each child's ReInitializeModel must pick out its own part;
                // deeper levels are reached only if a child's override recurses.
                foreach (PhoenixExerciserModelBase item in p_Model.ChildrenModels)
                {
                    item.ReInitializeModel(p_xe);
                }
            }
            catch (Exception ex_p)
            {
                // An exception from any child ends the loop, so later children are left unchanged,
                // and the user sees the message box in place of a rethrown exception.
                MessageBox.Show(ex_p.Message);
            }
        }

        /// <summary>
        /// The base returns null, so a child without an override adds a null entry to the lists
        /// built by SerializeChildren.
        /// </summary>
        public virtual XElement Serialize(bool p_bSerializeChildren)
        {
            return null;
        }

        /// <summary>
        /// Serialize the chilren objects
        /// </summary>
        /// <returns></returns>
        public List<XElement> SerializeChildren()
        {
            List<XElement> Childrens = new List<XElement>();
            // Builds one element per direct child in collection order, passing true so each child
            // also serializes its own children; with no children the result is an empty list.
            for (int i = 0; i < m_vector.Count; i++)
            {
                Childrens.Add(m_vector[i].Serialize(true));
            }
            return Childrens;
        }

        /// <summary>
        /// Serialize the Param Objects
        /// </summary>
        /// <param name="p_lstModels"></param>
        /// <returns></returns>
        public List<XElement> SerializeChildren(ObservableCollection<PhoenixExerciserModule> p_lstModels)
        {
            // This overload and the ones after it repeat the same loop over a caller-supplied
            // collection instead of this model's children; an empty collection gives an empty
            // list.
            List<XElement> Childrens = new List<XElement>();
            for (int i = 0; i < p_lstModels.Count; i++)
            {
                Childrens.Add(p_lstModels[i].Serialize(true));
            }
            return Childrens;
        }
        /// <summary>
        /// Serialize the Param Objects
        /// </summary>
        /// <param name="p_lstModels"></param>
        /// <returns></returns>
        public List<XElement> SerializeChildren(ObservableCollection<PhoenixExerciserModuleLinks> p_lstModels)
        {
            List<XElement> Childrens = new List<XElement>();
            for (int i = 0; i < p_lstModels.Count; i++)
            {
                Childrens.Add(p_lstModels[i].Serialize(true));
            }
            return Childrens;
        }
        /// <summary>
        /// Serialize the Param Objects
        /// </summary> 
        /// <param name="p_lstModels"></param>
        /// <returns></returns>
        public List<XElement> SerializeChildren(List<PhoenixExerciserModuleLinks> p_lstModels)
        {
            List<XElement> Childrens = new List<XElement>();
            for (int i = 0; i < p_lstModels.Count; i++)
            {
                Childrens.Add(p_lstModels[i].Serialize(true));
            }
            return Childrens;
        }
        /// <summary>
        /// Serialize the Param Objects
        /// </summary> 
        /// <param name="p_lstModels"></param>
        /// <returns></returns>
        public List<XElement> SerializeChildren(List<PhoenixExerciserModelBase> p_lstModels)
        {
            List<XElement> Childrens = new List<XElement>();
            for (int i = 0; i < p_lstModels.Count; i++)
            {
                Childrens.Add(p_lstModels[i].Serialize(true));
            }
            return Childrens;
        }

        #endregion XML Serialize & ReInitialize

        #region Related to Start & Stop Traffic

        /// <summary>
        /// The base has no GUI to offer and returns null, so callers must handle a null result from
        /// models that do not override it.
        /// </summary>
        public virtual object GetRepresentationGui()
        {
            return null;
        }
        /// <summary>
        /// Retriving model depending upon the model name.
        /// </summary>
        /// <param name="p_ModelName"></param>
        /// <returns></returns>
        public virtual object GetRepresentationGui(string p_ModelName)
        {
            return null;
        }
        /// <summary>
        /// The base does nothing and does not touch the start or stop flags; any flag changes
        /// belong to the override.
        /// </summary>
        public virtual void StartTraffic()
        {

        }

        /// <summary>
        /// Stop the Traffic for the given Traffic Model.
        /// </summary>
        public virtual void StopTraffic()
        {

        }

        #endregion Related to Start & Stop Traffic

        #region Related to ReloadHW
        /// <summary>
        /// Reload the Hw settings from the Exeriser Module
        /// </summary>
        /// <param name="p_nLinkHandle"></param>
        /// <param name="ExerciserModels"></param>
        public virtual void ReloadHWConfiguration(int p_nLinkHandle, List<PhoenixExerciserModelBase> ExerciserModels)
        {

            // Iterates the list that is passed in, not this model's own children, and calls each
            // model with true as the second argument.
            for (int i = 0; i < ExerciserModels.Count; i++)
            {
                ExerciserModels[i].ReloadChildModelHWConfiguration(p_nLinkHandle, true);
            }
        }

        /// <summary>
        /// The base ignores both the link handle and the flag; overrides decide what the flag
        /// means.
        /// </summary>
        public virtual void ReloadChildModelHWConfiguration(int p_nLinkHandle, bool p)
        {

        }
        /// <summary>
        /// Reload the child Frm the H/w Settings. Called, from the Exeriser Module
        /// </summary>
        /// <param name="p_nLinkHandle"></param>
        public virtual void ReloadChildFrmHWSettings(int p_nLinkHandle)
        {
            // Reaches only direct children and calls ReloadChildModelsFrmHWSettings, whose base
            // body is empty, so grandchildren reload only if a child overrides that method to go
            // deeper.
            for (int i = 0; i < m_vector.Count; i++)
            {
                m_vector[i].ReloadChildModelsFrmHWSettings(p_nLinkHandle);
            }
        }
        /// <summary>
        /// Reload the child Frm the H/w Settings. Called, from the Traffic Modules/Control Frames
        /// </summary>
        /// <param name="p_nLinkHandle"></param>
        public virtual void ReloadChildModelsFrmHWSettings(int p_nLinkHandle)
        {

        }

        #endregion Related to ReloadHW

        #region "Contorl Frame Related Functions"

        /// <summary>
        /// This method will add the Control Frame.
        /// </summary>
        public virtual void AddControlFrames()
        {

        }

        #endregion "Contorl Frame Related Functions"

        #region "INotifyPropertyChanged Members

        /// <summary>
        /// Event which signify's some property in trigger module has been changed in comparison to previous value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Event Sender
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // With no subscribers the event is null and the notification is skipped.
            if (null != PropertyChanged)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Opens the Advanced Options window. Writes the settings to the window.
        /// </summary>
        /// <param name="p_xe"></param>
        /// <param name="p_nLinkHandle"></param>
        public virtual void ApplyModelSettings(XElement p_xe, int p_nLinkHandle)
        {
        }
    }
}
