/*
 * Glue code for a native document-connector plugin that talks to Evernote through the
 * EvernoteSharp client, laid out over raw memory at fixed byte offsets. Managed objects (store
 * factory, note store, notebook, MD5, XmlWriter) are reached from native structs through a
 * GCHandle whose 32-bit value sits in the struct's first int, so each root must get its Init
 * before any Set or Get and its Free once at the end. The connector methods look documents up in a
 * map inside the connector and copy fields out as BSTRs. Other helpers hand-manage a 32-byte
 * MenuItem vector and tree-node field offsets, and supply fixed answers for COM callbacks of an
 * embedded browser site and a property page.
 */
using Evernote.EDAM.NoteStore;
using Evernote.EDAM.Type;
using EvernoteSharp;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Xml;

#pragma warning disable 169
#pragma warning disable 649
internal partial class Module1
{
    /// <summary>
    /// Finds the document by id in the map at byte offset 68 of the connector and returns a new
    /// BSTR copy of the string at offset 12 of the document; the caller owns that copy.
    /// </summary>
    internal static unsafe int get_DocumentTitle(CConnector* i, char* docId, char** title)
    {
        Document* document = FindDocument((DocumentMap*)((byte*)i + 68), docId);
        if (document == null)
        {
            // An unknown docId gives this failing HRESULT, and the out parameter is left
            // unwritten.
            return -2147024809;
        }
        *(int*)title = CopyBstr((ATL.CComBSTR*)((byte*)document + 12));
        return 0;
    }


    /// <summary>
    /// Same lookup as get_DocumentTitle, but copies the BSTR stored at offset 4 of the document.
    /// </summary>
    internal static unsafe int get_DocumentPath(CConnector* i, char* docId, char** localFile)
    {
        Document* document = FindDocument((DocumentMap*)((byte*)i + 68), docId);
        if (document == null)
        {
            return -2147024809;
        }
        *(int*)localFile = CopyBstr((ATL.CComBSTR*)((byte*)document + 4));
        return 0;
    }


    /// <summary>
    /// Same lookup; the open mode is the document's first 32-bit field, copied as is.
    /// </summary>
    internal static unsafe int get_DocumentOpenMode(CConnector* i, char* docId, DMSConnector.OpenMode* mode)
    {
        Document* document = FindDocument((DocumentMap*)((byte*)i + 68), docId);
        if (document == null)
        {
            return -2147024809;
        }
        *(int*)mode = *(int*)document;
        return 0;
    }


    /// <summary>
    /// Sets the flag byte at offset 28 of the found document, the same byte that MarkDocumentDirty
    /// sets.
    /// </summary>
    internal static unsafe int set_DocumentOpenFromSendTo(CConnector* i, char* docId)
    {
        Document* document = FindDocument((DocumentMap*)((byte*)i + 68), docId);
        if (document == null)
        {
            return -2147024809;
        }
        *((byte*)document + 28) = 1;
        return 0;
    }


    /// <summary>
    /// Always returns the same failing HRESULT, whatever the menu item or document id.
    /// </summary>
    internal static unsafe int OnDocCommand(CConnector* i, int menuItemId, char* docId)
    {
        return -2147467263;
    }


    /// <summary>
    /// Always fails with the same HRESULT as OnDocCommand, and *docId is never written.
    /// </summary>
    internal static unsafe int OnGetSaveAsData(CConnector* i, char* localFile, char** docId)
    {
        return -2147467263;
    }


    /// <summary>
    /// The byte at offset 24 past the critical section records whether it was initialized; it is
    /// cleared before the delete so a second call does nothing.
    /// </summary>
    internal static unsafe void DestroyObjectRootCriticalSection(ATL.CComObjectRootMultiThread* i)
    {
        ATL.CComAutoDeleteCriticalSection* criticalSection = (ATL.CComAutoDeleteCriticalSection*)((byte*)i + 4);
        byte* initialized = (byte*)criticalSection + 24;
        if (*initialized != 0)
        {
            *initialized = 0;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)criticalSection);
        }
    }


    /// <summary>
    /// Unlocks and then destroys the SAFEARRAY whose handle is the first field.
    /// </summary>
    internal static unsafe void DestroySafeArray(ATL.CComSafeArray* i)
    {
        uint safeArray = *(uint*)i;
        // The stored handle is zeroed only when both calls succeed; if either fails the handle
        // stays, and a null handle skips both calls.
        if (safeArray != 0u && SafeArrayUnlock(safeArray) >= 0 && SafeArrayDestroy(*(int*)i) >= 0)
        {
            *(int*)i = 0;
        }
    }


    /// <summary>
    /// Allocates a GCHandle with no target and stores its value in the root's first int;
    /// NoteStoreRootSet later gives it a target.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe NoteStoreRoot* NoteStoreRootInit(NoteStoreRoot* i)
    {
        *(int*)i = ((IntPtr)GCHandle.Alloc(null)).ToInt32();
        return i;
    }


    /// <summary>
    /// Frees the GCHandle and zeroes the slot; the root must not be used again until it is
    /// initialized again.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void NoteStoreRootFree(NoteStoreRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }


    /// <summary>
    /// Casts the handle's target, so it returns null when nothing has been set yet.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe NoteStoreWrapper NoteStoreRootGet(NoteStoreRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        return (NoteStoreWrapper)handle.Target;
    }


    internal static unsafe char* GetNullText()
    {
        return null;
    }


    /// <summary>
    /// With pv null it forwards to CreateInstance; a non-null pv is refused, with a pointer error
    /// when ppv is null and otherwise a no-aggregation HRESULT after clearing *ppv.
    /// </summary>
    internal static unsafe int CreateInstanceWithoutAggregation(void* pv, _GUID* riid, void** ppv)
    {
        int result;
        if (pv == null)
        {
            result = CreateInstance(null, riid, ppv);
        }
        else if (ppv == null)
        {
            result = -2147467261;
        }
        else
        {
            *ppv = null;
            result = -2147221232;
        }
        return result;
    }


    /// <summary>
    /// Creates the critical section with a spin count of 0 and marks it initialized at offset 24,
    /// the flag DestroyObjectRootCriticalSection checks.
    /// </summary>
    internal static unsafe int InitObjectRootCriticalSection(ATL.CComObjectRootMultiThread* i)
    {
        ATL.CComSafeDeleteCriticalSection* criticalSection = (ATL.CComSafeDeleteCriticalSection*)((byte*)i + 4);
        int result = 0;
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)criticalSection, 0u) == 0)
        {
            uint lastError = GetLastError();
            if ((int)lastError <= 0)
            {
                result = (int)lastError;
            }
            else
            {
                // Maps a positive Win32 error into a failing HRESULT by keeping its low 16 bits;
                // for example, error 5 becomes 0x80070005.
                result = (int)(lastError & 0xffff) | -2147024896;
            }
            if (result < 0)
            {
                return result;
            }
        }
        *((byte*)criticalSection + 24) = 1;
        return result;
    }


    /// <summary>
    /// Deletes the node pointer stored at offset 4 of the tree storage.
    /// </summary>
    internal static unsafe void DeleteTreeHead(std.TreeStorage* i)
    {
        delete(*(int*)((byte*)i + 4));
    }


    /// <summary>
    /// Frees the block with delete; the allocator and count are not used.
    /// </summary>
    internal static unsafe void DeallocateMenuItem(std.MenuItemAllocator* i, MenuItem* _Ptr, uint count)
    {
        delete(_Ptr);
    }


    internal static unsafe void DeallocateTreeNode(std.TreeNodeAllocator* i, std.TreeNodes._Node* _Ptr, uint count)
    {
        delete(_Ptr);
    }


    /// <summary>
    /// Plain, non-interlocked increment of the count at offset 4; returns the value after the
    /// increment, so 0 becomes 1.
    /// </summary>
    internal static unsafe uint IncrementLockCount(ATL.LockCounter* i)
    {
        int* lockCount = (int*)((byte*)i + 4);
        *lockCount = *lockCount + 1;
        return (uint)*lockCount;
    }


    /// <summary>
    /// Tree nodes hold left, parent and right pointers at offsets 0, 4 and 8, the value at 12, and
    /// the color and nil bytes at 48 and 49; these accessors return addresses of those fields.
    /// </summary>
    internal static unsafe sbyte* NodeColor(std.TreeNodes._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 48);
    }


    internal static unsafe sbyte* NodeIsNil(std.TreeNodes._Node* _Pnode)
    {
        return (sbyte*)((byte*)_Pnode + 49);
    }


    internal static unsafe std.TreeNodes._Node** LeftNode(std.TreeNodes._Node* _Pnode)
    {
        return (std.TreeNodes._Node**)_Pnode;
    }


    internal static unsafe std.TreeNodes._Node** ParentNode(std.TreeNodes._Node* _Pnode)
    {
        return (std.TreeNodes._Node**)((byte*)_Pnode + 4);
    }


    internal static unsafe std.TreeNodes._Node** RightNode(std.TreeNodes._Node* _Pnode)
    {
        return (std.TreeNodes._Node**)((byte*)_Pnode + 8);
    }


    /// <summary>
    /// Reads the head node pointer at offset 4 of the container and returns the address of the
    /// head's parent slot, which is where the root pointer is kept.
    /// </summary>
    internal static unsafe std.TreeNodes._Node** TreeRoot(std.TreeContainer* i)
    {
        return (std.TreeNodes._Node**)(*(byte**)((byte*)i + 4) + 4);
    }


    internal static unsafe std.TreeValue* NodeValue(std.TreeNodes._Node* _Pnode)
    {
        return (std.TreeValue*)((byte*)_Pnode + 12);
    }


    internal static unsafe void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }


    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe std.TreeValue* AddressOfTreeValue(std.TreeValue* _Val)
    {
        return _Val;
    }


    /// <summary>
    /// Returns how many UTF-16 units into the path the file name starts, just after the last '\',
    /// '/' or ':'; null gives 0.
    /// </summary>
    internal static unsafe uint FileNameOffset(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            // CharNextW steps by whole characters, so a multi-unit character is never split when
            // looking for separators.
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        // For "C:\dir\a.txt" the last separator is at index 6, so the result is 7; a trailing
        // separator gives the index of the terminator.
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// Tears down the browser control as a plain CWnd.
    /// </summary>
    internal static unsafe void DestroyWebBrowser(CWebBrowser2* i)
    {
        DestructWnd((CWnd*)i);
    }


    internal static unsafe CRuntimeClass* GetWebBrowserThisClass()
    {
        return GetWebBrowserRuntimeClass();
    }


    /// <summary>
    /// Same scan as FileNameOffset: offset of the text after the last '\', '/' or ':', 0 for null.
    /// </summary>
    internal static unsafe uint FileNameOffset2(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// Sets the same flag byte at offset 28 that set_DocumentOpenFromSendTo sets.
    /// </summary>
    internal static unsafe void MarkDocumentDirty(Document* i)
    {
        *((byte*)i + 28) = 1;
    }


    /// <summary>
    /// The tracker lives at offset 16 of the document; when the title was not changed, the report
    /// file is deleted before the tracker is destroyed, since its path is taken from the tracker.
    /// </summary>
    internal static unsafe void DestroyDocumentTitleTracker(Document* i)
    {
        ATL.TitleChangeTracker* tracker = (ATL.TitleChangeTracker*)((byte*)i + 16);
        if (!HasTitleBeenChanged(tracker))
        {
            DeleteFileW(GetReportTitleChangesFilePath(tracker));
        }
        DestroyTitleTracker(tracker);
    }


    /// <summary>
    /// Same scan as FileNameOffset: offset of the text after the last '\', '/' or ':', 0 for null.
    /// </summary>
    internal static unsafe uint FileNameOffset3(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// Same scan as FileNameOffset: offset of the text after the last '\', '/' or ':', 0 for null.
    /// </summary>
    internal static unsafe uint FileNameOffset4(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// Looks the extension up exactly as given in the store's map; any miss, including an extension
    /// not in the map, falls back to the generic binary type.
    /// </summary>
    internal static unsafe string mime_by_extension(MimeTypes* i, string ext)
    {
        string mimeType;
        if (GetMimeTypeMap((MimeTypeStore*)i).TryGetValue(ext, out mimeType))
        {
            return mimeType;
        }
        return "application/octet-stream";
    }


    /// <summary>
    /// Adds the offset saved by init_service_configuration, so that call must come first; with
    /// offset 100 and base 5 the label id is 105.
    /// </summary>
    internal static unsafe uint getMenuLabelIDForDocId(CEvernoteWrapper* i, uint baseResID)
    {
        return ResourceOffset + baseResID;
    }


    /// <summary>
    /// Requires the store-factory root at offset 4 to be initialized already, because
    /// StoreFactoryRootSet only retargets an existing handle.
    /// </summary>
    internal static unsafe int init_service_configuration(CEvernoteWrapper* i, uint offset)
    {
        StoreFactoryRootSet((StoreFactoryRoot*)((byte*)i + 4), new StoreFactory(new Uri("https://www.evernote.com/"), "CONSUMER_KEY", "CONSUMER_SECRET"));
        ResourceOffset = offset;
        return 0;
    }


    /// <summary>
    /// Runs the filter once with a maximum of 0 to read TotalNotes, then runs it again asking for
    /// exactly that many notes in ascending order.
    /// </summary>
    internal static unsafe List<Note> getListOfChildNotesForNotebook(CEvernoteWrapper* i, Notebook notebook)
    {
        NoteFilter filter = new NoteFilter();
        filter.NotebookGuid = notebook.Guid;
        NoteStoreRoot* noteStore = (NoteStoreRoot*)((byte*)i + 8);
        NoteList countResult = NoteStoreRootGet(noteStore).FindNotes(filter, 0, 0);
        if (countResult.TotalNotes > 0)
        {
            filter.Ascending = true;
            return NoteStoreRootGet(noteStore).FindNotes(filter, 0, countResult.TotalNotes).Notes;
        }
        // An empty notebook skips the second query and gets a new empty list instead of null.
        return new List<Note>();
    }


    /// <summary>
    /// Creates the note on the service through the note store at offset 8 and returns the note the
    /// service sends back, not the local object.
    /// </summary>
    internal static unsafe Note GetEmptyNoteToAttachAttachmentsWidth(CEvernoteWrapper* i, Notebook notebook, string title)
    {
        Note note = new Note();
        note.NotebookGuid = notebook.Guid;
        note.Title = title;
        return NoteStoreRootGet((NoteStoreRoot*)((byte*)i + 8)).CreateNote(note);
    }


    /// <summary>
    /// A resource with no file name is named by its Guid, the same rule findResourceByFilename
    /// matches against.
    /// </summary>
    internal static unsafe string getDispositionName(CEvernoteWrapper* i, Resource res)
    {
        ResourceAttributes attributes = res.Attributes;
        if (string.IsNullOrEmpty(attributes.FileName))
        {
            return res.Guid;
        }
        return attributes.FileName;
    }


    /// <summary>
    /// Returns the first resource whose name, the file name or the Guid when that is empty, equals
    /// resName ignoring case; null when nothing matches or the note has no resources.
    /// </summary>
    internal static unsafe Resource findResourceByFilename(CEvernoteWrapper* i, Note note, string resName)
    {
        if (note.Resources != null)
        {
            foreach (Resource resource in note.Resources)
            {
                string name;
                ResourceAttributes attributes = resource.Attributes;
                if (string.IsNullOrEmpty(attributes.FileName))
                {
                    name = resource.Guid;
                }
                else
                {
                    name = attributes.FileName;
                }
                if (string.Compare(resName, name, true) == 0)
                {
                    return resource;
                }
            }
        }
        return null;
    }


    /// <summary>
    /// Replaces the target of the handle made by NoteStoreRootInit; the handle must already exist.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe NoteStoreRoot* NoteStoreRootSet(NoteStoreRoot* i, NoteStoreWrapper t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        handle.Target = t;
        return i;
    }


    /// <summary>
    /// Same pattern as NoteStoreRootInit: an empty GCHandle stored in the first int.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe StoreFactoryRoot* StoreFactoryRootInit(StoreFactoryRoot* i)
    {
        *(int*)i = ((IntPtr)GCHandle.Alloc(null)).ToInt32();
        return i;
    }


    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void StoreFactoryRootFree(StoreFactoryRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }


    /// <summary>
    /// Replaces the target of an existing handle; used by init_service_configuration.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe StoreFactoryRoot* StoreFactoryRootSet(StoreFactoryRoot* i, StoreFactory t)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        handle.Target = t;
        return i;
    }


    [SecuritySafeCritical]
    internal static unsafe StoreFactory StoreFactoryRootGet(StoreFactoryRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        return (StoreFactory)handle.Target;
    }


    /// <summary>
    /// Reads the same handle target as StoreFactoryRootGet.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe StoreFactory StoreFactoryRootTarget(StoreFactoryRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        return (StoreFactory)handle.Target;
    }


    /// <summary>
    /// Unlike the Root Init methods, the handle is given its target when it is created.
    /// </summary>
    internal static unsafe msclr.Md5Holder* Md5HolderInit(msclr.Md5Holder* i, MD5CryptoServiceProvider _ptr)
    {
        *(int*)i = ((IntPtr)GCHandle.Alloc(_ptr)).ToInt32();
        return i;
    }


    /// <summary>
    /// Reads the holder as an Md5Root; both keep the handle in their first int.
    /// </summary>
    internal static unsafe MD5CryptoServiceProvider Md5HolderGet(msclr.Md5Holder* i)
    {
        return Md5RootGet((Md5Root*)i);
    }


    /// <summary>
    /// Same pattern as Md5HolderInit, pinning nothing but keeping the writer reachable through the
    /// handle.
    /// </summary>
    internal static unsafe msclr.XmlWriterHolder* XmlWriterHolderInit(msclr.XmlWriterHolder* i, XmlWriter _ptr)
    {
        *(int*)i = ((IntPtr)GCHandle.Alloc(_ptr)).ToInt32();
        return i;
    }


    /// <summary>
    /// Reads the holder as an XmlWriterRoot; both keep the handle in their first int.
    /// </summary>
    internal static unsafe XmlWriter XmlWriterHolderGet(msclr.XmlWriterHolder* i)
    {
        return XmlWriterRootGet((XmlWriterRoot*)i);
    }


    /// <summary>
    /// Frees the handle and zeroes the slot so a later Get finds no handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void Md5RootFree(Md5Root* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }


    [SecuritySafeCritical]
    internal static unsafe MD5CryptoServiceProvider Md5RootGet(Md5Root* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        return (MD5CryptoServiceProvider)handle.Target;
    }


    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void XmlWriterRootFree(XmlWriterRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }


    [SecuritySafeCritical]
    internal static unsafe XmlWriter XmlWriterRootGet(XmlWriterRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        return (XmlWriter)handle.Target;
    }


    /// <summary>
    /// Same scan as FileNameOffset: offset of the text after the last '\', '/' or ':', 0 for null.
    /// </summary>
    internal static unsafe uint FileNameOffset5(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// The list stores begin and end pointers at offsets 0 and 4, and each MenuItem is 32 bytes;
    /// subtraction binds before the shift, so begin 1000 and end 1096 give 96 &gt;&gt; 5 = 3.
    /// </summary>
    internal static unsafe int menu_command_count(MenuItemList* i)
    {
        return *(int*)((byte*)i + 4) - *(int*)i >> 5;
    }


    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool menu_command_get(MenuItemList* i, int index, int* menuItemId, char** text, char** tooltip, short* isPartOfToolbar, DMSConnector.CallbackType* cbType, uint* hIconBig, uint* hIconSmall, short* enabledWithoutDoc)
    {
        // Indexes outside 0 to count-1 return false and write none of the out parameters.
        if (index >= 0 && index < *(int*)((byte*)i + 4) - *(int*)i >> 5)
        {
            // Text and tooltip are returned as new BSTR copies owned by the caller; the other
            // fields are copied by value from their offsets in the 32-byte item.
            MenuItem* itemPointer = MenuItemAt((std.MenuItemVector*)i, (uint)index);
            *menuItemId = *(int*)itemPointer;
            *(int*)text = CopyBstr((ATL.CComBSTR*)((byte*)itemPointer + 4));
            *(int*)tooltip = CopyBstr((ATL.CComBSTR*)((byte*)itemPointer + 8));
            *isPartOfToolbar = *(short*)((byte*)itemPointer + 12);
            *(int*)cbType = *(int*)((byte*)itemPointer + 16);
            *(int*)hIconBig = *(int*)((byte*)itemPointer + 20);
            *(int*)hIconSmall = *(int*)((byte*)itemPointer + 24);
            *enabledWithoutDoc = *(short*)((byte*)itemPointer + 28);
            return true;
        }
        return false;
    }


    /// <summary>
    /// Offsets 0, 4 and 8 of the vector hold begin, end and capacity end; when end equals capacity
    /// end, Reserve is called first.
    /// </summary>
    internal static unsafe void MenuItemVectorPushBack(std.MenuItemVector* i, MenuItem* _Val)
    {
        byte* oldEnd = *(byte**)((byte*)i + 4);
        bool isInsideVector = (byte*)_Val < oldEnd && *(byte**)i <= (byte*)_Val;
        if (isInsideVector)
        {
            // When _Val points into the vector, Reserve may move the storage, so the element's
            // index is saved and the source is found again from the new begin.
            long index = ((byte*)_Val - *(byte**)i) >> 5;
            if (oldEnd == *(byte**)((byte*)i + 8))
            {
                Reserve(i, 1u);
            }
            MenuItem* source = (MenuItem*)(*(byte**)i + index * 32);
            MenuItem* destination = *(MenuItem**)((byte*)i + 4);
            if (destination != null)
            {
                // Copy-constructs into the slot at the current end, then moves end forward by one
                // 32-byte item.
                ConstructMenuItem(destination, source);
            }
            *(byte**)((byte*)i + 4) = *(byte**)((byte*)i + 4) + 32;
        }
        else
        {
            if (oldEnd == *(byte**)((byte*)i + 8))
            {
                Reserve(i, 1u);
            }
            MenuItem* destination = *(MenuItem**)((byte*)i + 4);
            if (destination != null)
            {
                ConstructMenuItem(destination, _Val);
            }
            *(byte**)((byte*)i + 4) = *(byte**)((byte*)i + 4) + 32;
        }
    }


    internal static unsafe void ConstructMenuItemAt(std.MenuItemAllocator* _Alval, MenuItem* _Pdest, MenuItem* _Src)
    {
        if (_Pdest != null)
        {
            ConstructMenuItem(_Pdest, _Src);
        }
    }


    /// <summary>
    /// The allocator sits at offset 12 of the vector.
    /// </summary>
    internal static unsafe MenuItem* UninitializedCopyMenuItems(std.MenuItemVector* i, MenuItem* _First, MenuItem* _Last, MenuItem* _Ptr)
    {
        return UninitializedCopy(_First, _Last, _Ptr, (std.MenuItemAllocator*)((byte*)i + 12), 0, default(std._Nonscalar_ptr_iterator_tag));
    }


    /// <summary>
    /// Assigns into items that already exist, so the BSTR fields go through AssignBstr rather than
    /// raw copies; returns the destination position just past the last item written.
    /// </summary>
    internal static unsafe MenuItem* CopyMenuItems(MenuItem* _First, MenuItem* _Last, MenuItem* _Dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        MenuItem* source = _First;
        while (source != _Last)
        {
            *(int*)_Dest = *(int*)source;
            AssignBstr((ATL.CComBSTR*)((byte*)_Dest + 4), (ATL.CComBSTR*)((byte*)source + 4));
            AssignBstr((ATL.CComBSTR*)((byte*)_Dest + 8), (ATL.CComBSTR*)((byte*)source + 8));
            *(short*)((byte*)_Dest + 12) = *(short*)((byte*)source + 12);
            *(int*)((byte*)_Dest + 16) = *(int*)((byte*)source + 16);
            *(int*)((byte*)_Dest + 20) = *(int*)((byte*)source + 20);
            *(int*)((byte*)_Dest + 24) = *(int*)((byte*)source + 24);
            *(short*)((byte*)_Dest + 28) = *(short*)((byte*)source + 28);
            _Dest = (MenuItem*)((byte*)_Dest + 32);
            source = (MenuItem*)((byte*)source + 32);
        }
        return _Dest;
    }


    internal static unsafe uint FileNameOffset6(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// The thunk data at offset 12 of the thunk is freed only when it is non-zero.
    /// </summary>
    internal static unsafe void ReleaseWindowThunk(ATL.CWindowImplRoot* i)
    {
        ATL.CWndProcThunk* thunk = (ATL.CWndProcThunk*)((byte*)i + 8);
        uint thunkData = *(uint*)((byte*)thunk + 12);
        if (thunkData != 0u)
        {
            FreeThunk(thunkData);
        }
    }


    /// <summary>
    /// Ends the dialog whose handle is at offset 4, using the pressed control's id as the dialog
    /// result.
    /// </summary>
    internal static unsafe int OnCloseCmd(NewNoteDialog* i, ushort wNotifyCode, ushort wID, HWND__* hWndCtl, int* bHandled)
    {
        EndDialog(*(int*)((byte*)i + 4), wID);
        return 0;
    }


    /// <summary>
    /// Frees the handle and zeroes the slot.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void NotebookRootFree(NotebookRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }


    [SecuritySafeCritical]
    internal static unsafe Notebook NotebookRootGet(NotebookRoot* i)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)i);
        return (Notebook)handle.Target;
    }


    internal static unsafe uint FileNameOffset7(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// Sets page flags to 22, marks the message handled and returns 1.
    /// </summary>
    internal static unsafe int OnPropPageMessage(CPropPageDlg* i, uint uMsg, uint wParam, int lParam, int* bHandled)
    {
        SetPageFlags((ATL.CPropertyPageImplBase*)i, 22);
        *bHandled = 1;
        return 1;
    }


    /// <summary>
    /// Always allows leaving the page.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OnPropPageQueryLeave(CPropPageDlg* i)
    {
        return true;
    }


    /// <summary>
    /// Always allows apply.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool OnPropPageQueryApply(CPropPageDlg* i)
    {
        return true;
    }


    internal static unsafe void OnPropPageReset(CPropPageDlg* i)
    {
    }


    /// <summary>
    /// Same scan as FileNameOffset: offset of the text after the last '\', '/' or ':', 0 for null.
    /// </summary>
    internal static unsafe uint FileNameOffset8(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// Frees whatever the variant holds and resets it through VariantClear.
    /// </summary>
    internal static unsafe void ClearVariant(ATL.CComVariant* i)
    {
        VariantClear((tagVARIANT*)i);
    }


    /// <summary>
    /// Same scan as FileNameOffset: offset of the text after the last '\', '/' or ':', 0 for null.
    /// </summary>
    internal static unsafe uint FileNameOffset9(char* lpszPathName)
    {
        if (lpszPathName == null)
        {
            return 0u;
        }
        char* fileName = lpszPathName;
        char* current = lpszPathName;
        while (*current != '\0')
        {
            char* next = CharNextW(current);
            char separator = *current;
            if (separator == '\\' || separator == '/' || separator == ':')
            {
                fileName = next;
            }
            current = next;
        }
        return (uint)(fileName - lpszPathName);
    }


    /// <summary>
    /// Leaves creation to default window processing and returns its result.
    /// </summary>
    internal static unsafe int OnCreateWindow(CWnd* i, tagCREATESTRUCTW* lpCreateStruct)
    {
        return CallDefault(i);
    }


    /// <summary>
    /// Narrows the template id to 16 bits and calls the other CreateDialog overload.
    /// </summary>
    internal static unsafe int CreateDialog(CDialog* i, uint nIDTemplate, CWnd* pParentWnd)
    {
        return CreateDialog(i, (ushort)nIDTemplate, pParentWnd);
    }


    /// <summary>
    /// Compares up to _Count UTF-16 units and returns -1, 0 or 1 at the first difference; a count
    /// of 0 gives 0, and units are compared as unsigned values.
    /// </summary>
    internal static unsafe int CompareChars(char* _First1, char* _First2, uint _Count)
    {
        for (uint remaining = _Count; remaining > 0u; remaining--)
        {
            if (*_First1 != *_First2)
            {
                return *_First1 < *_First2 ? -1 : 1;
            }
            _First1++;
            _First2++;
        }
        return 0;
    }


    /// <summary>
    /// Calls with dispatch id -516 or -518 are dropped, so nothing is invoked and pvRet is not
    /// written.
    /// </summary>
    internal static unsafe void InvokeHelperV(CHtmlControlSite* i, int dwDispID, ushort wFlags, ushort vtRet, void* pvRet, byte* pbParamInfo, sbyte* argList)
    {
        if (dwDispID != -516 && dwDispID != -518)
        {
            BaseInvokeHelperV((COleControlSite*)i, dwDispID, wFlags, vtRet, pvRet, pbParamInfo, argList);
        }
    }


    /// <summary>
    /// The handler callbacks return 1 (S_FALSE) or 0 (S_OK), or a failing HRESULT in
    /// FilterDataObject, without using their arguments or writing out parameters.
    /// </summary>
    internal static unsafe int DocHostUIHandlerGetExternal(CHtmlControlSite.XDocHostUIHandler* i, IDispatch** ppDispatch)
    {
        return 1;
    }


    internal static unsafe int DocHostUIHandlerShowContextMenu(CHtmlControlSite.XDocHostUIHandler* i, uint dwID, tagPOINT* ppt, IUnknown* pcmdtReserved, IDispatch* pdispReserved)
    {
        return 1;
    }


    internal static unsafe int DocHostUIHandlerShowUI(CHtmlControlSite.XDocHostUIHandler* i, uint dwID, IOleInPlaceActiveObject* pActiveObject, IOleCommandTarget* pCommandTarget, IOleInPlaceFrame* pFrame, IOleInPlaceUIWindow* pDoc)
    {
        return 1;
    }


    internal static unsafe int DocHostUIHandlerHideUI(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return 0;
    }


    internal static unsafe int DocHostUIHandlerUpdateUI(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return 0;
    }


    internal static unsafe int DocHostUIHandlerEnableModeless(CHtmlControlSite.XDocHostUIHandler* i, int fEnable)
    {
        return 0;
    }


    internal static unsafe int DocHostUIHandlerOnDocWindowActivate(CHtmlControlSite.XDocHostUIHandler* i, int fActivate)
    {
        return 0;
    }


    internal static unsafe int DocHostUIHandlerOnFrameWindowActivate(CHtmlControlSite.XDocHostUIHandler* i, int fActivate)
    {
        return 0;
    }


    internal static unsafe int DocHostUIHandlerResizeBorder(CHtmlControlSite.XDocHostUIHandler* i, tagRECT* prcBorder, IOleInPlaceUIWindow* pUIWindow, int fFrameWindow)
    {
        return 0;
    }


    internal static unsafe int DocHostUIHandlerTranslateAccelerator(CHtmlControlSite.XDocHostUIHandler* i, tagMSG* lpMsg, _GUID* pguidCmdGroup, uint nCmdID)
    {
        return 1;
    }


    internal static unsafe int DocHostUIHandlerGetOptionKeyPath(CHtmlControlSite.XDocHostUIHandler* i, char** pchKey, uint dwReserved)
    {
        return 1;
    }


    internal static unsafe int DocHostUIHandlerGetDropTarget(CHtmlControlSite.XDocHostUIHandler* i, IDropTarget* pDropTarget, IDropTarget** ppDropTarget)
    {
        return 1;
    }


    internal static unsafe int DocHostUIHandlerTranslateUrl(CHtmlControlSite.XDocHostUIHandler* i, uint dwTranslate, char* pchURLIn, char** ppchURLOut)
    {
        return 1;
    }


    internal static unsafe int DocHostUIHandlerFilterDataObject(CHtmlControlSite.XDocHostUIHandler* i, IDataObject* pDO, IDataObject** ppDORet)
    {
        return -2147467263;
    }


    /// <summary>
    /// The nested interface sits 236 bytes into its owning CCmdTarget; stepping back to the owner
    /// keeps one shared reference count and interface lookup.
    /// </summary>
    internal static unsafe uint DocHostUIHandlerRelease(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return InternalRelease((CCmdTarget*)((byte*)i - 236));
    }


    internal static unsafe uint DocHostUIHandlerAddRef(CHtmlControlSite.XDocHostUIHandler* i)
    {
        return InternalAddRef((CCmdTarget*)((byte*)i - 236));
    }


    internal static unsafe int DocHostUIHandlerQueryInterface(CHtmlControlSite.XDocHostUIHandler* i, _GUID* iid, void** ppvObj)
    {
        return (int)InternalQueryInterface((CCmdTarget*)((byte*)i - 236), iid, ppvObj);
    }


    /// <summary>
    /// This nested interface sits 240 bytes into the same owner, so the same shared count and
    /// lookup are reached through a different offset.
    /// </summary>
    internal static unsafe uint DocHostShowUIRelease(CHtmlControlSite.XDocHostShowUI* i)
    {
        return InternalRelease((CCmdTarget*)((byte*)i - 240));
    }


    internal static unsafe uint DocHostShowUIAddRef(CHtmlControlSite.XDocHostShowUI* i)
    {
        return InternalAddRef((CCmdTarget*)((byte*)i - 240));
    }


    internal static unsafe int DocHostShowUIQueryInterface(CHtmlControlSite.XDocHostShowUI* i, _GUID* iid, void** ppvObj)
    {
        return (int)InternalQueryInterface((CCmdTarget*)((byte*)i - 240), iid, ppvObj);
    }


    /// <summary>
    /// Returns 0 and leaves *plResult unwritten.
    /// </summary>
    internal static unsafe int DocHostShowUIShowMessage(CHtmlControlSite.XDocHostShowUI* i, HWND__* hwnd, char* lpstrText, char* lpstrCaption, uint dwType, char* lpstrHelpFile, uint dwHelpContext, int* plResult)
    {
        return 0;
    }


    /// <summary>
    /// Returns 0 without using any argument.
    /// </summary>
    internal static unsafe int DocHostShowUIShowHelp(CHtmlControlSite.XDocHostShowUI* i, HWND__* hwnd, char* pszHelpFile, uint uCommand, uint dwData, tagPOINT ptMouse, IDispatch* pDispatchObjectHit)
    {
        return 0;
    }


    /// <summary>
    /// Returns the checklist control's runtime class unchanged.
    /// </summary>
    internal static unsafe CRuntimeClass* GetCheckListThisClass()
    {
        return GetCheckListRuntimeClass();
    }


}
