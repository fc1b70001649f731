// The examples' shared help with the native half: memory for native objects, and running a call
// that reaches native code.
using System;
using System.Runtime.InteropServices;

unsafe partial class Program
{
    // Runs a call that reaches native code and names where it stopped.
    static string Stops(Action call)
    {
        try
        {
            call();
            return "ran";
        }
        catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
        {
            return "stops at native code (" + e.GetType().Name + ": " + e.Message.Split('\n')[0] + ")";
        }
    }

    static void* Alloc(int size)
    {
        // A gcroot's constructor stores a whole pointer, so every block has at least a pointer's room.
        IntPtr memory = Marshal.AllocHGlobal(Math.Max(size, IntPtr.Size));
        for (int offset = 0; offset < Math.Max(size, IntPtr.Size); offset++)
        {
            Marshal.WriteByte(memory, offset, 0);
        }
        return (void*)memory;
    }
}
