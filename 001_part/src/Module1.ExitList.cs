// Keeps and runs the C++/CLI exit lists and their lock: shared by the parts whose start-up code keeps one (001, 004).
using System;
using System.Runtime.InteropServices;
using System.Security;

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

	// The lock of the exit lists: a GC handle of its object kept in LockHandle.
	[SecurityCritical]
	internal static unsafe void SetLockHandleTarget(object value)
	{
		if (LockHandle == null)
		{
			LockHandle = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
		}
		else
		{
			GCHandle handle = GCHandle.FromIntPtr(new IntPtr(LockHandle));
			handle.Target = value;
		}
	}

	[SecuritySafeCritical]
	internal static unsafe object GetLockObject()
	{
		return LockHandle == null ? null : GCHandle.FromIntPtr(new IntPtr(LockHandle)).Target;
	}

	[SecurityCritical]
	internal static unsafe void FreeLockHandle()
	{
		if (LockHandle != null)
		{
			GCHandle.FromIntPtr(new IntPtr(LockHandle)).Free();
			LockHandle = null;
		}
	}

	/// <summary>Registers func on the per-process exit list.</summary>
	[SecurityCritical]
	internal static unsafe int _atexit_m(delegate*<void> func)
	{
		fixed (uint* size = &__exit_list_size)
		fixed (delegate*<void>** end = &__onexitend_m)
		fixed (delegate*<void>** begin = &__onexitbegin_m)
		{
			return _atexit_helper(func, size, end, begin);
		}
	}

	/// <summary>Runs the application domain's exit list, last registered first.</summary>
	[SecurityCritical]
	internal static unsafe void _app_exit_callback()
	{
		fixed (delegate*<void>** begin = &__onexitbegin_app_domain)
		fixed (delegate*<void>** end = &__onexitend_app_domain)
		{
			RunExitList(begin, end);
		}
	}

	/// <summary>Runs the process's exit list, last registered first.</summary>
	[SecurityCritical]
	internal static unsafe void _exit_callback()
	{
		fixed (delegate*<void>** begin = &__onexitbegin_m)
		fixed (delegate*<void>** end = &__onexitend_m)
		{
			RunExitList(begin, end);
		}
	}
}
