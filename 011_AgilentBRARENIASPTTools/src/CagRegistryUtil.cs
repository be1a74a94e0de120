/*
 * Static helpers that read, write or delete one registry value under a backslash-separated subkey
 * path below a given hive. Each method splits the path and opens the subkeys one level at a time.
 * Readers and the deleter stop at the first missing level and return a default, null or nothing.
 * Writers create missing levels on the way down. Writers also turn null-reference and
 * access-denied failures into plain exceptions.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Agilent.BRARENIA.SPT.Tools
{
	public class CagRegistryUtil
	{

        /// <summary>
        /// The private constructor stops instances from being made; every member is static.
        /// </summary>
        private CagRegistryUtil()
        {
        }

		
		///<summary> 
		/// This function is called to read the value names of a registry key.
		///</summary> 
		/// <returns>array of value names</returns>
        public static string[] GetValueNames(RegistryKey RegHive, string RegPath)
		{
			string[] regPathArray = RegPath.Split('\\');
			// Slot 0 holds the hive and slot i+1 holds the subkey opened for segment i. For
			// example, "A\B" fills three slots: the hive, A, then B.
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			string[] valueNames = null;
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				// Only the first pass can find a null here, when the hive itself is null; later
				// levels are already checked just below.
				if(key[i] == null)
					return valueNames;
				key[i+1] = key[i].OpenSubKey(regPathArray[i]);
				if(key[i+1] == null)
					return valueNames;
				// Value names are read only from the deepest key, after every level has opened.
				if(i == regPathArray.Length-1)
					valueNames = key[i+1].GetValueNames();
			}
			return valueNames;
		}

		///<summary> 
		/// This function is called to write a string value to the registry.
		///</summary> 
        public static void WriteToRegistry( RegistryKey RegHive, string RegPath, string KeyName, string KeyValue)
		{
			string[] regPathArray = RegPath.Split('\\');
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				// The key is opened writable so that SetValue and CreateSubKey can act on it; a
				// missing level is created rather than treated as failure.
				key[i+1] = key[i].OpenSubKey(regPathArray[i], true);
				if(key[i+1] == null)
					key[i+1] = key[i].CreateSubKey(regPathArray[i]);
			}
			try
			{
				key[ regPathArray.Length ].SetValue(KeyName, KeyValue);
			}
			catch(NullReferenceException)
			{
				// The new exception carries only this message, not the original exception.
				throw new Exception("Null Reference");
			}
			catch(System.UnauthorizedAccessException)
			{
				throw new Exception("Unauthorized Access");
			}
		}

		public static void WriteIntToRegistry( RegistryKey RegHive, string RegPath, string KeyName, int KeyValue)
		{
			string[] regPathArray = RegPath.Split('\\');
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				key[i+1] = key[i].OpenSubKey(regPathArray[i], true);
				if(key[i+1] == null)
					key[i+1] = key[i].CreateSubKey(regPathArray[i]);
			}
			try
			{
				// An int passed to SetValue is stored as a DWORD value.
				key[ regPathArray.Length ].SetValue(KeyName, KeyValue);
			}
			catch(NullReferenceException)
			{
				throw new Exception("Null Reference");
			}
			catch(System.UnauthorizedAccessException)
			{
				throw new Exception("Unauthorized Access");
			}
		}

		///<summary> 
		/// This function is called to write an object to the registry.
		///</summary> 
        public static void WriteObjectToRegistry( RegistryKey RegHive, string RegPath, string KeyName, object KeyValue)
		{
			string[] regPathArray = RegPath.Split('\\');
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				key[i+1] = key[i].OpenSubKey(regPathArray[i], true);
				if(key[i+1] == null)
					key[i+1] = key[i].CreateSubKey(regPathArray[i]);
			}
			try
			{
				// The registry value kind is inferred from the runtime type of KeyValue.
				key[ regPathArray.Length ].SetValue(KeyName, KeyValue);
			}
			catch(NullReferenceException)
			{
				throw new Exception("Null Reference");
			}
			catch(System.UnauthorizedAccessException)
			{
				throw new Exception("Unauthorized Access");
			}
		}

		///<summary> 
		/// This function is called to read info from the registry.
		///</summary> 
        public static string ReadFromRegistry(RegistryKey RegHive, string RegPath, string KeyName, string DefaultValue)
		{
			string[] regPathArray = RegPath.Split('\\');
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			string currentValue = "";
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				if(key[i] == null)
					return DefaultValue;
				key[i+1] = key[i].OpenSubKey(regPathArray[i]);
				if(key[i+1] == null)
					return DefaultValue;
				if(i == regPathArray.Length-1)
					currentValue = (string)key[i+1].GetValue(KeyName, DefaultValue);
			}
			return currentValue;
		}

		///<summary> 
		/// This function is called to read info from the registry.
		///</summary> 
        public static int ReadIntFromRegistry(RegistryKey RegHive, string RegPath, string KeyName, int DefaultValue)
		{
			string[] regPathArray = RegPath.Split('\\');
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			int currentValue = DefaultValue;
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				if(key[i] == null)
					return DefaultValue;
				key[i+1] = key[i].OpenSubKey(regPathArray[i]);
				if(key[i+1] == null)
					return DefaultValue;
				if(i == regPathArray.Length-1)
				{
					// The sentinel makes a missing name a non-int result. Any non-int value leaves
					// DefaultValue in place; for example, a string value "5" still returns
					// DefaultValue.
					object readResult = key[i+1].GetValue(KeyName, "notfound");
					if(readResult.GetType() == typeof(int))
						currentValue = (int)readResult;
				}
			}
			return currentValue;
		}

		///<summary> 
		/// This function is called to read an object from the registry.
		///</summary> 
        public static object ReadObjectFromRegistry( RegistryKey RegHive, string RegPath, string KeyName)
		{
			string[] regPathArray = RegPath.Split('\\');
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			object currentValue = null;
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				if(key[i] == null)
					return null;
				key[i+1] = key[i].OpenSubKey(regPathArray[i]);
				if(key[i+1] == null)
					return null;
				// Null comes back when the name does not exist under the deepest key.
				if(i == regPathArray.Length-1)
					currentValue = key[i+1].GetValue(KeyName);
			}
			return currentValue;
		}

		///<summary> 
		/// This function is called to delete a registry value.
		///</summary> 
        public static void DeleteFromRegistry( RegistryKey RegHive, string RegPath, string KeyName)
		{
			string[] regPathArray = RegPath.Split('\\');
			RegistryKey[] key = new RegistryKey[regPathArray.Length + 1];
			key[0] = RegHive;
			for(int i=0; i<regPathArray.Length; i++)
			{
				if(key[i] == null)
					return;
				// Writable access is needed because the last level deletes a value.
				key[i+1] = key[i].OpenSubKey(regPathArray[i], true);
				if(key[i+1] == null)
					return;
				// Passing false means a missing value name is ignored instead of throwing.
				if(i == regPathArray.Length-1)
					key[i+1].DeleteValue( KeyName, false);
			}
		}
	}
}
