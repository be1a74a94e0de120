using System;
using System.Xml;
using System.Collections;
using Agilent.BRARENIA.SPT.Tools;
using Microsoft.Win32;

namespace Agilent.BRARENIA.SPT.Tools
{
///<summary> 
/// CagModelBase is the fundamental model component of the CAG presentation applications.
/// This implements the Model component of the Subject\Observer pattern and the Model\View\Controller
/// inputs and outputs dialog element for presentation applications built off the CAG 
/// architecture.
///</summary> 
	[Serializable]
	public class CagModelBase : CagSubject, IComparable
	{
		/// <summary>
		/// Internal name for the model type
		/// </summary>
		public string m_strInternalModelName;
		/// <summary>
		/// Array List of children for this model
		/// </summary>
		public  ArrayList m_vector;

		/// <summary>
		/// This store the observing model to this model
		/// </summary>
		public  ArrayList m_myObservingList;
		
		/// <summary>
		/// Keeps track of the parent for this model
		/// </summary>
		private CagModelBase  m_parentModel;

		private	bool  m_hasParent;


		///<summary>Return value is true if write enable is on.</summary> 
		private bool m_PersistEnabled = false;

		///<summary>Lock count; observers are not notified while it is greater than zero.</summary>
		private int m_nLocked = 0;

		
		/// <summary>
		/// Default constructor.
		/// </summary>
		///<summary> 
		/// Default constructor.
		///</summary> 
		public CagModelBase()
		{
			m_strInternalModelName = null;
            m_vector = new ArrayList();
            m_myObservingList = new ArrayList();			
			m_hasParent = false;
		}

		/// <summary>
		/// constructor that construt the object with the model name
		/// </summary>
		/// <param name="strInternalModelName">The model's identifying name.</param>
		///<summary> 
		/// Constructor that construt the object with the model name
		///</summary> 
		public CagModelBase(string strInternalModelName)
		{
            m_strInternalModelName = strInternalModelName;
            m_vector = new ArrayList();
            m_myObservingList = new ArrayList();			
			m_hasParent = false;
		}

        
		/// <summary>
		/// Called by Dispose to handle static disposal of the CagModelBase model.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(m_myObservingList.Count > 0)
				{
					BroadcastStopObservingAnyone();
				}
				UpdateObservers(this, new SagModelBeingDisposed());
			}
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		/// <param name="rhs">CagModelBase object to copy.</param>
		public CagModelBase(CagModelBase rhs)
		{
			m_vector = new ArrayList();
			m_myObservingList = new ArrayList();
			Copy(rhs);
		}

		/// <summary>
		/// This method copies an existing CagModelBase object such that
		/// original and copy are identical, but do not share memory.
		/// </summary>
		/// <param name="rhs">CagModelBase object to copy.</param>
		public void Copy(CagModelBase rhs)
		{
			m_strInternalModelName = rhs.m_strInternalModelName;
			m_PersistEnabled = rhs.m_PersistEnabled;
		}

		/// <param name="lhs">Model to be copied to.</param>
		/// <param name="rhs">Model from be copied from.</param>
		public virtual void ShallowAssignment(CagModelBase lhs, CagModelBase rhs)
		{
			if(lhs != rhs) //make sure there is no self-assignment
			{
				lhs.Copy(rhs);
			}
		}

		public void TreeAssignment(CagModelBase lhs, CagModelBase rhs)
		{
			lhs.ShallowAssignment(lhs, rhs);

			for (int i=0; i <rhs.m_vector.Count; i++)
			{
				for (int j=0; j <lhs.m_vector.Count; j++)
				{
					if(((CagModelBase)lhs.m_vector[j]).m_strInternalModelName == ((CagModelBase)rhs.m_vector[i]).m_strInternalModelName)
						TreeAssignment((CagModelBase)lhs.m_vector[j], (CagModelBase)rhs.m_vector[i]);
				}
			}

		} 

		
		/// <summary>
		/// Adds a specified model as a child to this model.
		/// </summary>
		/// <param name="model">Model of the object to be added as a child.</param>
		public virtual void Add(CagModelBase model)
		{
			m_vector.Add(model);
			model.ParentModel = this;
			model.m_hasParent = true;
		}

		/// <summary>
		/// Returns a model reference to the root of the tree.
		/// </summary>
		/// <value>Root Model.</value>
		public CagModelBase RootModel
		{
			get
			{
				CagModelBase thisModel = this;

				while(thisModel.m_hasParent && thisModel.ParentModel != null)
					thisModel = thisModel.ParentModel;

				return thisModel;
			}
		}

		/// <summary>
		/// Returns a model reference to the parent of this model.
		/// </summary>
		/// <value>Parent Model.</value>
		public CagModelBase ParentModel
		{
			get
			{
				return m_parentModel;
			}
			set
			{
				m_parentModel = value;
				m_hasParent = true;
			}
		}

		/// <summary>
		/// Disassociates this model with a parent.
		/// NOTE: Use with caution. THIS IS A BAD METHOD. It
		/// doesn't alter the paren's source code, so it's inherently
		/// unstable.
		/// </summary>
		public void ClearParentModel()
		{
			m_parentModel = null; //m_hasParent should get reset when a new parent is added
		}

		/// <summary>
		/// Returns the name of the model as set by the paramterized constructor.    
		/// </summary>
		/// <value>Model Name.</value>
		public string ModelName
		{
			get
			{
				return m_strInternalModelName;
			}
		}

		/// <summary>
		/// Removes the first instance of a child model from this model with a specified name.
		/// </summary>
		/// <param name="strInternalModelName">Name of the child to remove.</param>
		public virtual void Remove(string strInternalModelName)
		{
			for (int i=0; i < m_vector.Count; i++)
			{
				if(((CagModelBase)m_vector[i]).m_strInternalModelName == strInternalModelName)
				{
					m_vector.RemoveAt(i);
					break;
				}
			}
		}

		/// <summary>
		/// Removes a specified child model.
		/// </summary>
		/// <param name="model">The model to remove.</param>
		public virtual void Remove(CagModelBase model)
		{
			for (int i=0; i < m_vector.Count; i++)
			{
				if(m_vector[i] == model)
				{
					model.ClearParentModel();
					m_vector.RemoveAt(i);
					break;
				}
				
			}
		}

		/// <summary>
		/// Removes this model and all of its children.
		/// </summary>
		public virtual void RecursiveRemoveModelTree()
		{
			ClearParentModel();

			for (int i=m_vector.Count-1; i>=0; i--)
			{
				((CagModelBase)m_vector[i]).RecursiveRemoveModelTree();
				m_vector.RemoveAt(i);
			}
		}


		/// <summary>
		/// Removes a specified child model and all of its children.
		/// </summary>
		/// <param name="model">The child model and children to remove.</param>
		public virtual void RemoveModelTree(CagModelBase model)
		{
			for (int i=0; i < m_vector.Count; i++)
			{
				if(m_vector[i] == model)
				{
					model.BroadcastStopObservingAnyone();
					m_vector.RemoveAt(i);
					model.RecursiveRemoveModelTree();
					break;
				}
			}
		}

		/// <summary>
		/// Removes a specified one of may instances of a child model with a specified name.
		/// </summary>
		/// <param name="strInternalModelName">Name of child to remove.</param>
		/// <param name="index">Index of child with same identifying name to instance
		/// to remove.</param>
		public virtual void Remove(string strInternalModelName, int index)
		{
			int n=0;

			for (int i=0; i < m_vector.Count; i++)
			{
				if(((CagModelBase)m_vector[i]).m_strInternalModelName == strInternalModelName)
				{
					if(index == n)
					{
						m_vector.RemoveAt(i);
						break;
					}
					else 
					{
						n++;
					}
				}
			}
		}

		/// <summary>
		/// Removes all children from this model.
		/// </summary>
		public virtual void RemoveAll()
		{
			for (int i=m_vector.Count-1; i>=0; i--)
			{
                m_vector.RemoveAt(i);
			}
		}

		/// <summary>
		/// Removes all instances of a child model with a specified name
		/// from this model.
		/// </summary>
		/// <param name="strInternalModelName">Name of children to remove.</param>
		public virtual void RemoveAll(string strInternalModelName)
		{
			for (int i=m_vector.Count-1; i>=0; i--)
			{
				if(((CagModelBase)m_vector[i]).m_strInternalModelName == strInternalModelName)
				{
                    m_vector.RemoveAt(i);    
				}
			}
		}


		/// <summary>
		/// This method is useful for changing the pointer whil maintaining the relationship
		/// with the parents, and my children.
		/// </summary>
		/// <param name="parent">CagModelBase object to set as parent as to my children.</param>
		private void SetParentModelForChildren(CagModelBase parent)
		{
			for (int i=0; i < m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).ParentModel = parent;
			}
		}

		/// <summary>
		/// Replaces a child model within this model.
		/// </summary>
		/// <param name="modelIDString">Name that identifies the child to replace.</param>
		/// <param name="model">The new child which will replace the old one.</param>
		public bool Replace(string modelIDString, CagModelBase model)
		{
			for (int i=0; i < m_vector.Count; i++)
			{
				if(((CagModelBase)m_vector[i]).DoesModelIDStringMatch(modelIDString, true))
				{
					model.ParentModel = ((CagModelBase)m_vector[i]).ParentModel;
					model.m_vector = ((CagModelBase)m_vector[i]).m_vector;
					model.SetParentModelForChildren(model);
					m_vector[i] = model;
					return true;
				}
			}
			return false;
		}


		/// <summary>
		/// Replaces a child model(along with all recursive children)
		/// within this model.
		/// </summary>
		/// <param name="modelIDString">Name that identifies the child to replace.</param>
		/// <param name="model">The new child which will replace the old one.</param>
		public bool ReplaceTree(string modelIDString, CagModelBase model)
		{
			for (int i=0; i < m_vector.Count; i++)
			{
				if(((CagModelBase)m_vector[i]).DoesModelIDStringMatch(modelIDString, true))
				{
					model.ParentModel = ((CagModelBase)m_vector[i]).ParentModel;
					model.SetParentModelForChildren(model);
					m_vector[i] = model;
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sets the internal name of this model.
		/// </summary>
		/// <param name="strInternalModelName">The name by which this model is referred.</param>
		public void SetName(string strInternalModelName)
		{
			m_strInternalModelName = strInternalModelName;
		}

		/// <summary>
		/// This method is called during the cloning process.
		/// A derived class, which requires any preparation before
		/// being cloned, can override this method.
		/// </summary>
		public void PreCloneSharedData()
		{
		}

		/// <summary>
		/// This method is called during the cloning process.
		/// A derived class, which requires any preparation before
		/// being cloned, can override this method.
		/// </summary>
		public void CleanUpPreClonedSharedData()
		{
		}

		public void PreCloneAll()
		{
			PreCloneSharedData();
			for (int i=0; i < m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).PreCloneAll();
			}
		}

		public void CleanUpPreCloneAll()
		{
			CleanUpPreClonedSharedData();
			for (int i=0; i < m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).CleanUpPreCloneAll();
			}
		}

		/// <summary>
		/// Clones this model along with all of its children.
		/// </summary>
		/// <param name="level">Level of recursion by default should be passed as zero.</param>
		/// <returns>A model reference to an exact copy of this model.</returns>
		public CagModelBase RecursiveCloneTree(int level)
		{
			if(level == 0)
			{
				PreCloneAll();
			}

			//clone model
			CagModelBase clonedModel = PolymorphicClone(false); 
		
			//Tell children models to clone themselves, if they have any
			//Add them to the clone model.
			for (int i=0; i < m_vector.Count; i++)
			{
				clonedModel.Add(((CagModelBase)m_vector[i]).RecursiveCloneTree(level+1));
			}

			if(level == 0)
			{
				CleanUpPreCloneAll();
			}

			//return the clone
			return clonedModel;
		}

		/// <summary>
		/// Clones this model along with all of its children and copies model data from this
		/// this model to the clone.
		/// </summary>
		/// <returns>A model reference to an exact copy of this model.</returns>
		public CagModelBase CloneModelTree()
		{
			CagModelBase clonedTree = RecursiveCloneTree(0);

			//copy data from this to the clone
			TreeAssignment(clonedTree, this);
			
			//return the clone tree
			return clonedTree;
		}


		///<summary> 
		/// <p>Clones this model. This is implimented as a copy-constructor-type
		/// functionality.</p>
		/// </summary>
		/// <param name="bCopyModelData">The model data is only copied for derived classes.</param>
		/// <returns>A model reference to a copy of this model.</returns>
		public virtual CagModelBase PolymorphicClone(bool bCopyModelData)
		{
			if(bCopyModelData)
			{
				return new CagModelBase(this);
			}
			else
			{
				return new CagModelBase(m_strInternalModelName);
			}
		}

		///<summary> 
		/// Writes out the model information of this single model
		///</summary> 
		/// <param name="nSpacer">shows the indent of the text</param>
		public void ShowModel(int nSpacer)
		{
			string strIndent = "  ";
			strIndent = strIndent.PadLeft(nSpacer, ' ');
			Console.Write(strIndent);
			Console.Write(m_strInternalModelName);
			Console.Write(":");
			Console.WriteLine(this.ToString());
		}

		///<summary> 
		/// Writes out the model information starting at this single model followed by all
		/// the child models recursively
		///</summary> 
		/// <param name="nSpacer">shows the indent of the text</param>
        public void ShowTree(int nSpacer)
		{
            ShowModel(nSpacer);
			for (int i=0; i < m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).ShowTree(nSpacer+2);
			}
		}

		///<summary> 
		/// Composes a string out the model information starting at this single model followed by all
		/// the child models recursively
		///</summary> 
		/// <param name="nSpacer">shows the indent of the text</param>
		public string GetTreeText(int nSpacer)
		{
            string strAllTreeText = GetModelText(nSpacer);
			for (int i=0; i < m_vector.Count; i++)
			{
				strAllTreeText += ((CagModelBase)m_vector[i]).GetTreeText(nSpacer+2);
			}
			return strAllTreeText;
		}

		///<summary> 
		/// Virtual function that can be overloaded by derived classes to 
		/// show the class specific information to get written out
		///</summary> 
		public virtual void DisplayInformation()
		{
			Console.Write("Model name:   ");
			Console.Write(m_strInternalModelName);
		}

		///<summary> 
		/// Virtual function that can be overloaded by derived classes to 
		/// show the class specific string information to get written out
		///</summary> 
		public virtual string GetInformationText()
		{
			string strInformation = "Model name:   " + m_strInternalModelName + "\n";
			return strInformation;
		}

		///<summary> 
		/// Gets class specific text information of this particular model, but doesn't
		/// include the child models
		///</summary> 
		/// <param name="nSpacer">shows the indent of the text</param>
		public string GetModelText(int nSpacer)
		{
			string strIndent = "  ";
			strIndent = strIndent.PadLeft(nSpacer, ' ');
			string strSingleModelText = strIndent + m_strInternalModelName + ":" + this.ToString()+"\n";
			return strSingleModelText;
		}

		///<summary> 
		/// This function prints out names of it's children 
		///</summary> 
		public void PrintNames()
		{
			for (int i=0; i < m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).DisplayInformation();
			}
		}

		///<summary> 
		/// Virtual function that returns this model's modelIDStr. It's virtual so 
		/// that we can eventually extend this base class to support other strange ID strings
		///</summary> 
		/// <param name="modelIDStr">An identifying name.</param>
		/// <param name="bAssertCheck">Set to false to indicate that defensed failure to
		/// find or access is ok and error should not be logged. Otherwise set true to
		/// indicate failure to find or access is a real problem and should be logged.</param>
		public bool DoesModelIDStringMatch(string modelIDStr, bool bAssertCheck)
		{
			bool    bShouldIdsMatch = true;
			bool	bMatch				= false;

			bMatch = ( m_strInternalModelName == modelIDStr );

			if(bAssertCheck)
			{
				if( !bMatch )
					ASSERT( bMatch == bShouldIdsMatch );
			}

			return   bMatch;
		}


        ///<summary> 
		/// This function is called on a non-fatal failure.
		///</summary> 
        public void ASSERT(bool val)
        {
        }


		///<summary> 
		/// This function will use the self object - this if applicable to
		/// find the child of specified type. If needed it recurssively descends
		/// into it's children to find the child of specified type.
		///</summary> 
		/// <param name="type">Model type to find.</param>
		/// <param name="bAssertCheck">Set to false to indicate that defensed failure to
		/// find or access is ok and error should not be logged. Otherwise set true to
		/// indicate failure to find or access is a real problem and should be logged.</param>
		public CagModelBase AccessChild(Type type, bool bAssertCheck)
		{
			CagModelBase result = null;

			foreach (CagModelBase model in m_vector)
			{
				if(model.GetType() == type)
				{
					return model;
				}
			}
			if(bAssertCheck)
			{
				if(result == null)
					ASSERT( result != null );
			}
			return result;
		}

		///<summary> 
		/// This function will use the self object - this if applicable to
		/// find the child of specified type. If needed it recurssively descends
		/// into it's children to find the child of specified type.
		///</summary> 
		/// <param name="modelIDString">Model name to find.</param>
		/// <param name="bAssertCheck">Set to false to indicate that defensed failure to
		/// find or access is ok and error should not be logged. Otherwise set true to
		/// indicate failure to find or access is a real problem and should be logged.</param>
		public CagModelBase AccessChild(string modelIDString, bool bAssertCheck)
		{
			CagModelBase model = null;

			for (int i=0; i < m_vector.Count; i++)
			{
				if(((CagModelBase)m_vector[i]).DoesModelIDStringMatch(modelIDString, true))
				{
					model =  (CagModelBase)m_vector[i];
					return model;
				}
			}
			if(bAssertCheck)
			{
				if(model == null)
					ASSERT( model != null );
			}
			return model;
		}

		///<summary> 
		/// This function will return the number of children that match the model name.
		///</summary> 
		/// <param name="modelIDString">Model name</param>
		public int ChildCount(string modelIDString)
		{
			int count=0;
			for (int i=0; i < m_vector.Count; i++)
			{
				if(((CagModelBase)m_vector[i]).DoesModelIDStringMatch(modelIDString, true))
				{
					count++;
				}
			}
			return count;
		}

		
		///<summary> 
		/// This function will use the self object - this if applicable to
		/// find the child of specified type. If needed it recurssively descends
		/// into it's children to find the child of specified type.
		///</summary> 
		/// <param name="modelIDString">Model name to find.</param>
		/// <param name="index">For multiple instance of the same type of model, 
		/// this provides a way to access them. It is recommended that if don't care to give
		/// zero as the value.</param>
		/// <param name="bAssertCheck">Set to false to indicate that defensed failure to
		/// find or access is ok and error should not be logged. Otherwise set true to
		/// indicate failure to find or access is a real problem and should be logged.</param>
		public CagModelBase AccessChild(string modelIDString, int index, bool bAssertCheck)
		{
			CagModelBase model = null;
			int count=0;
			for (int i=0; i < m_vector.Count; i++)
			{
				if(((CagModelBase)m_vector[i]).DoesModelIDStringMatch(modelIDString, true))
				{
					if(index == count)
					{
						model =  (CagModelBase)m_vector[i];
						return model;
					}
					else
					{
						count++;
					}
				}
			}
			if(bAssertCheck)
			{
				if(model == null)
					ASSERT( model != null );
			}
			return model;
		}


		///<summary> 
		///Queries using the string formatting similar to the DOS directory format where,
		///child models are the directories and '/' is the slash. This method
		///doesn't traverse into child models where the string pointer is pointed to the child
		///without a '/' and '..' continues next string. For access ways
		///where the expression is fixed use the AccessChild method.
		///</summary><param name="str">String that formats a child model to access.</param>
		///<param name="bAssertCheck">Set to false to indicate that defensed failure to
		/// find or access is ok and error should not be logged. Otherwise set true to
		/// indicate failure to find or access is a real problem and should be logged.</param>
		public CagModelBase Access(string str, bool bAssertCheck)
		{
			CagModelBase currentModel = this;
			int colonIndex; //the index of the colon, which order is not significant

			if( (colonIndex = str.LastIndexOf(':')) != -1) //may or may not have an order, but has a child modelIDstr
			{
				ASSERT( colonIndex > 0 );
			}
			ASSERT( str.IndexOf(':') == -1 );

			if(str.IndexOf('/') == 0)
			{
				currentModel = currentModel.RootModel;
				str = str.Remove(0,1);
			}
			if(str.LastIndexOf('/') != str.Length-1)
				str = str+'/';
				
			foreach(string token in str.Split('/'))
			{
				if(token.Length<1)
					break;
				if(currentModel == null)
					break;
				if(token == "..")
				{
					currentModel = currentModel.ParentModel;
				}
				else	
					currentModel = currentModel.AccessChild(token, bAssertCheck);
			}
			return currentModel;
		}


		
		///<summary>Uses strinbg formatting similar to directory format where,
		/// each model name is predicated by a '/' and appended by the name of the
		/// child model it instantiates. This only refers to the path to this object,
		/// not ending in a separator.</summary>
		public string AbsoluteModelPath
		{
			get
			{
				string strModelPath =  m_strInternalModelName;
				if(ParentModel != null)
				{
					strModelPath = ParentModel.AbsoluteModelPath + "/"+ strModelPath;
				}
				return strModelPath;
			}
		}

		///<summary>Returns a true if this  contains the specified model.</summary> 
		public bool ContainsThisModel(CagModelBase model)
		{
			if(m_vector.IndexOf(model) == -1)
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		///<summary> 
		///Returns an CagModelBase pointer to the array list of child 
		///models this contains.
		///</summary>
		public ArrayList ChildrenModels
		{
			get
			{
				return m_vector;
			}
		}

		///<summary>Returns the number of children this model contains. </summary>
		public int NumChildrenModels
		{
			get
			{
				return m_vector.Count;
			}
		}


		//______________ start file / registery access ____________________
		/// <summary>
		/// BroadcastCreateIndependentModelData
		/// </summary>
		public void BroadcastCreateIndependentModelData()
		{
			CreateIndependentModelData();
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastCreateIndependentModelData();
			}			
		}

		public virtual void CreateIndependentModelData()
		{

		}

		public void BroadcastCreateDependentModelData()
		{
			CreateDependentModelData();
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastCreateDependentModelData();
			}			
		}

		public virtual void CreateDependentModelData()
		{
		}

		public void BroadcastSelfTest()
		{
			SelfTest();

			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastSelfTest();
			}			
		}

		public virtual void SelfTest()
		{
		}


		public void BroadcastPersistWithXML(XmlTextWriter xmlWriter)
		{
			xmlWriter.WriteStartElement(ModelName.Replace(" ", "_"));
			if(PersistEnabled)
			{
				PersistWithXML(xmlWriter);
				for (int i=0; i<m_vector.Count; i++)
				{
					((CagModelBase)m_vector[i]).BroadcastPersistWithXML(xmlWriter);
				}			
			}
			else
			{
				xmlWriter.WriteElementString("Status", "Disabled");
			}
			xmlWriter.WriteEndElement();
		}

		public virtual void PersistWithXML(XmlTextWriter xmlWriter)
		{
		}

		public void BroadcastReadFromXML(XmlReader reader)
		{
			reader.ReadStartElement(ModelName.Replace(" ", "_"));
			if(PersistEnabled)
			{		
				ReadFromXML(reader);
				for (int i=0; i<m_vector.Count; i++)
				{				
					((CagModelBase)m_vector[i]).BroadcastReadFromXML(reader);
				}			
			}
			else
			{
				reader.ReadElementString("Status");
			}
			reader.ReadEndElement();
		}

		public virtual void ReadFromXML(XmlReader reader)
		{
		}

		public void BroadcastReadFromXML(string ApplicationParameters)
		{
			if(PersistEnabled)
			{		
				ReadFromXML(ApplicationParameters);
				for (int i=0; i<m_vector.Count; i++)
				{				
					((CagModelBase)m_vector[i]).BroadcastReadFromXML(ApplicationParameters);
				}			
			}
		}

		public virtual void ReadFromXML(string ApplicationParameters)
		{
		}

        public bool PersistEnabled
        {
            get
            {
                return m_PersistEnabled;
            }
            set
            {
                m_PersistEnabled = value;
            }
        }

		/// <summary>
		/// BroadcastSaveToIsolatedStorage
		/// </summary>
		public void BroadcastSaveToIsolatedStorage()
		{
			SaveToIsolatedStorage();
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastSaveToIsolatedStorage();
			}				
		}

		public virtual void SaveToIsolatedStorage()
		{
		}

		public void BroadcastLinkModelObservers()
		{
			LinkModelObservers();
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastLinkModelObservers();
			}				
		}

		public virtual void LinkModelObservers()
		{
		}

		public virtual void DelinkEventHandlers()
		{
		}

		public void BroadcastDelinkEventHandlers()
		{
			DelinkEventHandlers();
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastDelinkEventHandlers();
			}				
		}


		public void BroadcastStopObservingAnyone()
		{
			StopObservingAnyone();
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastStopObservingAnyone();
			}				
		}

		public virtual void StopObservingAnyone()
		{
			IagObserver thisObserver = this as IagObserver;
			//hopefully the model will call it's own implementaton of StopObservingAnyone
			if(thisObserver == null)
				return;
			foreach(CagObservingInfo info in m_myObservingList)
			{
				if(info.Model != null )
				{
					info.Model.DetachObserver(thisObserver);
				}
			}
			m_myObservingList.Clear();
		}

		private  void AttachObserverToAllModels(IagObserver Observer)
		{
			AttachObserver(Observer);
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).AttachObserverToAllModels(Observer);
			}
		}

		private  void DetachObserverFromAllModels(IagObserver Observer)
		{
			DetachObserver(Observer);
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).DetachObserverFromAllModels(Observer);
			}
		}

		public bool StartObserving(string str, bool bAssertCheck)
		{
			CagModelBase model = Access(str, bAssertCheck);
			return StartObserving(model);
		}

		public bool StartObserving(CagModelBase model)
		{
			IagObserver observer = this as IagObserver;
			if( model != null && observer != null)
			{
				m_myObservingList.Add(new CagObservingInfo(model));
				model.AttachObserver(observer);
				return true;
			}
			else
			{
				return false;
			}
		}

		public bool StopObserving(string str, bool bAssertCheck)
		{
			CagModelBase model = Access(str, bAssertCheck);
			return StopObserving(model);
		}

		public bool StopObserving(CagModelBase model)
		{
			IagObserver observer = this as IagObserver;
			if( model != null && observer != null)
			{
				for (int i=m_myObservingList.Count-1; i>=0; i--)
				{
					if(((CagObservingInfo)m_myObservingList[i]).Model == null)
						m_myObservingList.RemoveAt(i);
				}
				foreach(CagObservingInfo info in m_myObservingList)
				{
					if(model == info.Model)
					{
						m_myObservingList.Remove(info);
						model.DetachObserver(observer);
						return true;
					}
				}
				return false;
			}
			else
			{
				return false;
			}
		}

		public void AttachObserver(IagObserver observer)
		{
			Attach(observer);//This does the actual trick
			m_nLocked++;	//The new observer might update and send notification to notify,
							//therefore m_nLocked should be incremented.
			observer.UpdateMVC(this, new SagModelBeingAttached());
			m_nLocked--;
		}

		public void DetachObserver(IagObserver observer)
		{
			//one thing no t sure about - the state of m_nLocked, we can't reset it to
			//zero because there might be prior observers waiting in the queue
			Detach(observer);

		}

		public void UpdateObservers(object sender, object notifyArgs)
		{
			
			if(m_nLocked >0) //indicates that notify method is currently executing
			{
				return;
			}
			m_nLocked++;
			Notify(sender, notifyArgs); //symbolic function, this function is located in CAGSubject
			m_nLocked--;
		}

		/// <summary>
		/// BroadcastUpdateObservers
		/// </summary>
		public void BroadcastUpdateObservers(object sender, object notifyArgs)
		{
			UpdateObservers(this, notifyArgs);
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).BroadcastUpdateObservers(sender, notifyArgs);
			}			
		}

		private void AddLock()
		{
			m_nLocked++;
		}

		private void RemoveLock()
		{
			m_nLocked--;
		}

		private void AddLockRecursive()
		{
			AddLock();
			for (int i=0; i < m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).AddLockRecursive();
			}
		}

		private void RemoveLockRecursive()
		{
			RemoveLock();
			for (int i=0; i<m_vector.Count; i++)
			{
				((CagModelBase)m_vector[i]).RemoveLockRecursive();
			}
		}

        public virtual void SortChildrenModels()
        {
            m_vector.Sort();
        }

        public virtual int CompareTo(object obj)
        {
            if(obj.GetType() != this.GetType())
                throw new ArgumentException ("object of different types not supported to be compared.");

            return m_strInternalModelName.CompareTo(((CagModelBase)obj).m_strInternalModelName);
        }
	}
}
