using System;

namespace Agilent.BRARENIA.SPT.Tools
{
	public interface IagObserver
	{
		void UpdateMVC(object sender, object notifyArgs);
	}
	
	public interface IagObserverEx : IagObserver, IDisposable
	{
		/// <summary>
		/// Detach the observer object from the models, which is publishing the 
		/// events.
		/// </summary>
		void DetachFromModels();

	} //end of interface IagObserverEx
} //end of namespace Agilent.BRARENIA.SPT.Tools
