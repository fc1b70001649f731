// The members the rest of Module1 calls: the connector's own managed ones, written from their
// callers, and the native functions of Windows, the C runtime and the plug-in's native half
// (MFC, ATL and C++ standard library code), which are declared and cannot run here.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>The resource ID offset the host gives init_service_configuration.</summary>
    internal static uint ResourceOffset;

    /// <summary>
    /// Looks a document up in the connector's document map, a std::map from the document id (a
    /// std::wstring) to Document*. A node's value holds the id's characters at 4 (in place while
    /// its capacity at 24 is below 8, else through a pointer there), its length at 20 and the
    /// Document* at 32. An id that is not in the map gives null.
    /// </summary>
    internal static unsafe Document* FindDocument(DocumentMap* i, char* docId)
    {
        // docId must be NUL-terminated; the loop counts its characters, so an empty id gives a
        // length of 0.
        uint length = 0u;
        while (docId[length] != '\0')
        {
            length++;
        }
        // The search starts at the tree's root and stops at the nil node, which stands for a
        // missing child.
        std.TreeNodes._Node* node = *TreeRoot((std.TreeContainer*)i);
        while (*NodeIsNil(node) == 0)
        {
            byte* key = (byte*)NodeValue(node);
            uint keyLength = *(uint*)(key + 20);
            // A capacity below 8 means the characters sit inline at offset 4; otherwise offset 4
            // holds a pointer to them.
            char* keyChars = *(uint*)(key + 24) < 8u ? (char*)(key + 4) : *(char**)(key + 4);
            // Only as many characters as the shorter of the two ids holds are compared here, so
            // neither id needs to be read past its length.
            int order = CompareChars(keyChars, docId, keyLength < length ? keyLength : length);
            if (order == 0)
            {
                // When one id is a prefix of the other, the shorter one sorts first. For example,
                // key "ab" against docId "abc" gives -1, so the search goes right.
                order = keyLength < length ? -1 : keyLength > length ? 1 : 0;
            }
            if (order == 0)
            {
                return *(Document**)(key + 32);
            }
            // A key below docId sends the search to the right subtree and a key above it to the
            // left, which is the map's ascending order.
            node = order < 0 ? *RightNode(node) : *LeftNode(node);
        }
        return null;
    }

    /// <summary>A new BSTR copied from the CComBSTR, or 0 when it holds none.</summary>
    internal static unsafe int CopyBstr(ATL.CComBSTR* i)
    {
        char* str = *(char**)i;
        // A CComBSTR that holds no string yields 0 without allocating anything.
        if (str == null)
        {
            return 0;
        }
        // Copying by byte length keeps the whole string, embedded null characters included. The
        // caller owns the new BSTR.
        return (int)SysAllocStringByteLen((sbyte*)str, SysStringByteLen(str));
    }

    /// <summary>The extension to MIME type map the store keeps behind a GC handle.</summary>
    [SecuritySafeCritical]
    internal static unsafe Dictionary<string, string> GetMimeTypeMap(MimeTypeStore* i)
    {
        // The store's first 4 bytes hold the handle's value; converting a zero value throws
        // InvalidOperationException.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        // Returns the same dictionary the store holds, not a copy, so changes made through it are
        // seen by the store.
        return (Dictionary<string, string>)handle.Target;
    }

    /// <summary>The menu item at index; each item takes 32 bytes from the vector's begin.</summary>
    internal static unsafe MenuItem* MenuItemAt(std.MenuItemVector* i, uint index)
    {
        // There is no bounds check: index 3 gives begin + 96 bytes, so callers must keep the index
        // below the vector's size.
        return (MenuItem*)(*(byte**)i + index * 32u);
    }

    // Windows, OLE and the C runtime.
    [DllImport("KERNEL32.dll")]
    internal static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* lpCriticalSection);
    /// <summary>
    /// Returns nonzero on success; the section must later be passed to DeleteCriticalSection.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    internal static extern unsafe int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* lpCriticalSection, uint dwSpinCount);
    [DllImport("KERNEL32.dll")]
    internal static extern uint GetLastError();
    /// <summary>
    /// Returns nonzero when the file was deleted.
    /// </summary>
    [DllImport("KERNEL32.dll")]
    internal static extern unsafe int DeleteFileW(char* lpFileName);
    /// <summary>
    /// At the terminating null, CharNextW returns the same pointer, which is how a walk over the
    /// string ends.
    /// </summary>
    [DllImport("USER32.dll")]
    internal static extern unsafe char* CharNextW(char* lpsz);
    [DllImport("USER32.dll")]
    internal static extern int EndDialog(int hDlg, int nResult);
    /// <summary>
    /// SafeArrayDestroy fails while the array is still locked, so the unlock must come first.
    /// </summary>
    [DllImport("OLEAUT32.dll")]
    internal static extern int SafeArrayUnlock(uint psa);
    [DllImport("OLEAUT32.dll")]
    internal static extern int SafeArrayDestroy(int psa);
    /// <summary>
    /// Frees whatever the variant owns and leaves it empty.
    /// </summary>
    [DllImport("OLEAUT32.dll")]
    internal static extern unsafe int VariantClear(tagVARIANT* pvarg);
    [DllImport("OLEAUT32.dll")]
    internal static extern unsafe char* SysAllocStringByteLen(sbyte* psz, uint len);
    [DllImport("OLEAUT32.dll")]
    internal static extern unsafe uint SysStringByteLen(char* bstr);
    /// <summary>
    /// Both overloads bind the same entry point, so a block can be released through a pointer or
    /// through an address held in an int.
    /// </summary>
    [DllImport("MSVCR100.dll", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl)]
    internal static extern unsafe void delete(void* p);
    [DllImport("MSVCR100.dll", EntryPoint = "??3@YAXPAX@Z", CallingConvention = CallingConvention.Cdecl)]
    internal static extern void delete(int p);

    // The plug-in's native half, compiled into its own mixed-mode image.
    const string NativeHalf = "EvernoteConnector.dll";

    [DllImport(NativeHalf, CallingConvention = CallingConvention.StdCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CreateInstance(void* pv, _GUID* riid, void** ppv);
    /// <summary>
    /// ThisCall passes the first argument as the C++ this pointer, so each such declaration takes
    /// the object it acts on as its first parameter.
    /// </summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestructWnd(CWnd* i);
    /// <summary>
    /// Both return an MFC CRuntimeClass, the descriptor MFC uses for its run-time class checks and
    /// for dynamic creation.
    /// </summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* GetWebBrowserRuntimeClass();
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe CRuntimeClass* GetCheckListRuntimeClass();
    /// <summary>
    /// The native function returns a one-byte bool; U1 makes the marshaller read one byte instead
    /// of a four-byte BOOL.
    /// </summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static extern unsafe bool HasTitleBeenChanged(ATL.TitleChangeTracker* i);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe char* GetReportTitleChangesFilePath(ATL.TitleChangeTracker* i);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void DestroyTitleTracker(ATL.TitleChangeTracker* i);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void Reserve(std.MenuItemVector* i, uint count);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MenuItem* ConstructMenuItem(MenuItem* i, MenuItem* source);
    /// <summary>
    /// Constructs copies of the items from first up to last in uninitialized memory at dest and
    /// returns the end of the copies. The tag selects element-by-element construction.
    /// </summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe MenuItem* UninitializedCopy(MenuItem* first, MenuItem* last, MenuItem* dest, std.MenuItemAllocator* al, int unused, std._Nonscalar_ptr_iterator_tag tag);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe ATL.CComBSTR* AssignBstr(ATL.CComBSTR* i, ATL.CComBSTR* source);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.Cdecl, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern void FreeThunk(uint thunk);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void SetPageFlags(ATL.CPropertyPageImplBase* i, int flags);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CallDefault(CWnd* i);
    /// <summary>
    /// The dialog template is named by its numeric resource ID rather than by a string.
    /// </summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe int CreateDialog(CDialog* i, ushort lpszTemplateName, CWnd* pParentWnd);
    /// <summary>
    /// This is MFC's InvokeHelperV: pbParamInfo describes the argument types and argList holds the
    /// arguments themselves.
    /// </summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe void BaseInvokeHelperV(COleControlSite* i, int dwDispID, ushort wFlags, ushort vtRet, void* pvRet, byte* pbParamInfo, sbyte* argList);
    /// <summary>
    /// Each InternalAddRef needs a matching InternalRelease; each call returns the new reference
    /// count.
    /// </summary>
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint InternalAddRef(CCmdTarget* i);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint InternalRelease(CCmdTarget* i);
    [DllImport(NativeHalf, CallingConvention = CallingConvention.ThisCall, SetLastError = true), MethodImpl(MethodImplOptions.Unmanaged), SuppressUnmanagedCodeSecurity]
    internal static extern unsafe uint InternalQueryInterface(CCmdTarget* i, void* iid, void** ppvObj);
}
