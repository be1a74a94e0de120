/*
 * Declares per-name timing records (call count, accumulated time, last start time, active flag)
 * and one static sorted list shared by every instance of the class.
 */
using System;
using System.Collections;

namespace Agilent.BRARENIA.SPT.Tools
{
	public class PerformanceProfiling
	{
		#region ProfilingData class

		private class ProfilingData
		{
			public Int64 Counter;
			public TimeSpan TotalTime;
			public DateTime LastStartTime;
			public bool Active;
		}

		#endregion

		#region constructor and destructor

		public PerformanceProfiling()
		{
			
		}

		#endregion

		#region class members

		private static SortedList perfData = new SortedList();

		#endregion
	}
}
