using System;
using System.Diagnostics;

namespace VelnoVel
{
	internal static partial class Program
	{
		/// <summary>
		/// How long the data a run fetched at start stays in use.
		/// </summary>
		private const double ValidHours = 24.0;

		/// <summary>
		/// True while this run is within its period of use; false once it has run longer, when the
		/// account window asks for a restart.
		/// </summary>
		public static bool IsProcessTimeOut()
		{
			// Example: a process started 25 hours ago gives 25 < 24, which is false.
			return (DateTime.Now - Process.GetCurrentProcess().StartTime).TotalHours < ValidHours;
		}
	}
}
