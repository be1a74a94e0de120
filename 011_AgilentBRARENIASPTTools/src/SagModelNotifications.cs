using System;

namespace Agilent.BRARENIA.SPT.Tools
{
	/// <summary>
	/// Notification passed to <see cref="IagObserver.UpdateMVC"/> when an observer has just been attached to a model.
	/// </summary>
	[Serializable]
	public class SagModelBeingAttached
	{
	}

	/// <summary>
	/// Notification passed to <see cref="IagObserver.UpdateMVC"/> when the observed model is being disposed.
	/// </summary>
	[Serializable]
	public class SagModelBeingDisposed
	{
	}
} //end of namespace Agilent.BRARENIA.SPT.Tools
