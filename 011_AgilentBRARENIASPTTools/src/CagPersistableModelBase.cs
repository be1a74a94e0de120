using System;
using Agilent.BRARENIA.SPT.Tools;
using Microsoft.Win32;

namespace Agilent.BRARENIA.SPT.Tools
{
	/// <summary>
	/// This class defines a very persistant model, with storage abilities.
	/// </summary>
	public class CagPersistableModelBase : CagModelBase
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public CagPersistableModelBase()
		{
			PersistEnabled = true;
		}

		/// <summary>
		/// Constructor that construt the object with the model name.
		/// </summary>
		/// <param name="strInternalModelName">The model's identifying name.</param>
		public CagPersistableModelBase(string strInternalModelName) : base(strInternalModelName)
		{
			PersistEnabled = true;
		}

		/// <summary>
		/// copy constructor
		/// </summary>
		public CagPersistableModelBase(CagModelBase rhs)
		{
			Copy(rhs);				
		}

		/// <summary>
		/// Returns the path to where this  is located appended to the system's current application parameters path.
		/// </summary>
		public string ApplicationParametersPath
		{
			get
			{
				string strRegPath = "ApplicationParameters/"+AbsoluteModelPath;
				return strRegPath.Replace( @" ", "_" );
			}
		}
	}
}
