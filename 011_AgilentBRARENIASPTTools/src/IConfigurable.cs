using System;

namespace Agilent.BRARENIA.SPT.Tools
{
	/// <summary>
	/// Designates that the skin supports changable configurations such
	/// as colors, fonts, etc. This interface
	/// is used mainly for top-level skins. Examples are the main
	/// window of a program, a dialog, etc.
	/// </summary>
	public interface IConfigurable
	{
		/// <summary>
		/// Query and set the XML string which contains the cached
		/// configuration data.
		/// </summary>
		string Configuration {get; set;}

		/// <summary>
		/// The event raised when the configuration changed.
		/// </summary>
		event System.EventHandler ConfigurationChangedEvent;
	}
}
