// Runs a C++/CLI exit list: shared by the parts whose start-up code keeps one (001, 004).
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>Calls the functions from end back to begin, then frees the list.</summary>
	static unsafe void RunExitList(delegate*<void>** begin, delegate*<void>** end)
	{
		delegate*<void>* first = (delegate*<void>*)DecodePointer(*begin);
		delegate*<void>* last = (delegate*<void>*)DecodePointer(*end);
		if (first == null)
		{
			return;
		}
		while ((nint)last > (nint)first)
		{
			last = (delegate*<void>*)((nint)last - 4);
			if (*last != null)
			{
				(*last)();
			}
		}
		Marshal.FreeHGlobal(new IntPtr(first));
		*begin = null;
		*end = null;
	}
}
