/*
 * Declares DebugValues, a class with four private string fields hidden from debugger views and no
 * members here that read or write them.
 */
using System.Diagnostics;

internal sealed class DebugHolder
{
	public sealed class DebugValues
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string first;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string second;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string third;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private string fourth;
	}
}
