using System;
using System.Collections;

namespace Agilent.BRARENIA.SPT.Tools
{
	///<summary>
	/// CagSubject is an implementation of the subject nodes in the Observer design pattern.
	/// CagSubject allows other objects to subscribe as observers in order to receive notification 
	/// of events or changes in state.
	///<summary> 
	[Serializable]
	public abstract class CagSubject
	{
		///<summary>Default constructor available to derived classes only.</summary>
		protected CagSubject()
		{
		}

		/// <summary>
		/// List of observers objects associated with this subject object
		/// </summary>
		private ArrayList m_Observers = new ArrayList();

		private bool m_bNotifyInProgress = false;

		private  ArrayList m_PendingAddObservers = new ArrayList();
		private  ArrayList m_PendingDetachObservers = new ArrayList();

		/// <summary>
		/// Attaches the specified iagObserver object to the list of this subject's observers.
		/// </summary>
		/// <param name="observer">The observer to add to this subject's list of observers.<param>
		public void Attach(IagObserver observer)
		{
			if(m_bNotifyInProgress)
			{
				int idx;
				while ((idx = PendingIndexOf(m_PendingDetachObservers, observer)) != -1)
					m_PendingDetachObservers.RemoveAt(idx);
				m_PendingAddObservers.Add(new WeakReference(observer));
			}
			else
			{
				if(!IsAlreadyObserving(observer))
				{
					m_Observers.Add(new WeakReference(observer));
				}
			}
		}

		/// <summary>
		/// Removes the specified iagObserver object from the list of this subject's observers.
		/// </summary>
		/// <param name="observer">The observer to remove from this subject's list of observers.</param>
		public void Detach(IagObserver observer)
		{
			if (m_bNotifyInProgress)
			{
				m_PendingDetachObservers.Add(new WeakReference(observer));
			}
			else
			{
				for (int i=m_Observers.Count-1; i>=0; i--)
				{
					IagObserver o = ((WeakReference)m_Observers[i]).Target as IagObserver;
					if (o != null) 
					{
						if(o == observer)
						{
							m_Observers.RemoveAt(i);
						}
					}
					else
					{
						m_Observers.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>
		///  chceck to see if the object is already observer to this model
		/// </summary>
		/// <param name="observer"></param>
		/// <returns></returns>
		public bool IsAlreadyObserving(IagObserver observer)
		{
			for (int i=m_Observers.Count-1; i>=0; i--)
			{
				IagObserver o = ((WeakReference)m_Observers[i]).Target as IagObserver;
				if (o != null) 
				{
					if((o == observer)&& (PendingIndexOf(m_PendingDetachObservers, observer)==-1))
						return true;
				}
				else
				{
					m_Observers.RemoveAt(i);
				}
			}
			return false;
		}

		private int PendingIndexOf(ArrayList pending, IagObserver observer)
		{
			for (int i=0; i<pending.Count; i++)
			{
				if (((WeakReference)pending[i]).Target == (object)observer)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// This part of the interface used to register and unregister Observers 
		/// and to notify them of changes in state. 
		/// </summary>
		/// <param name="sender">The object that called this method.</param>
		/// <param name="notifyArgs">An object of calling convention-specific information that is sent to the observer.</param>
		public void Notify(object sender, object notifyArgs)
		{
			m_bNotifyInProgress = true;
			try
			{

			for (int i=m_Observers.Count-1; i>=0; i--)
			{
				IagObserver o = ((WeakReference)m_Observers[i]).Target as IagObserver;
				if (o != null) 
				{
					o.UpdateMVC(sender, notifyArgs);
				}
				else
				{
					m_Observers.RemoveAt(i);
				}
			}
			}
			finally
			{
				m_bNotifyInProgress = false;
			}

			foreach(WeakReference weakRef in m_PendingAddObservers)
			{
				IagObserver o = weakRef.Target as IagObserver;
				if (o != null)
				{
					Attach(o);
				}
			}		
			m_PendingAddObservers.Clear();

			foreach(WeakReference weakRef in m_PendingDetachObservers)
			{
				IagObserver o = weakRef.Target as IagObserver;
				if (o != null)
				{
					Detach(o);
				}
			}		
			m_PendingDetachObservers.Clear();

		}
	}
}
