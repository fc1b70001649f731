/*
 * Declares COM interfaces for the DFC check-in and cancel-check-out operations and the check-in
 * node. Each is bound by GUID and dispatch IDs so that calls reach the matching DFC members.
 */
using System;
using System.Runtime.InteropServices;

namespace Documentum.Interop.DFC
{
    [ComImport,Guid("BDA7DCA1-4EAB-11D2-B49F-00609798BDB8"),TypeIdentifier]
    public interface IDfCheckinOperation : IDfOperation
    {
        /// <summary>
        /// Returns the node for the added object; IDfCheckinNode below extends that node type with
        /// getNewObjectId.
        /// </summary>
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfOperationNode add([In, MarshalAs(UnmanagedType.IDispatch)] object newObject);

        /// <summary>
        /// Redeclared with new, hiding the inherited execute, so calls through this interface use
        /// dispatch ID 7.
        /// </summary>
        [DispId(7)]
        new bool execute();

        [DispId(72)]
        void setVersionLabels([In, MarshalAs(UnmanagedType.BStr)] string newVersionLabels);

        [DispId(74)]
        void setKeepLocalFile([In] bool keepFile);

        [DispId(76)]
        void setRetainLock([In] bool retainLock);

        [DispId(78)]
        void setCheckinVersion([In] int checkinVersion);
    }

    [ComImport, Guid("BDA7DCA4-4EAB-11D2-B49F-00609798BDB8"), TypeIdentifier]
    public interface IDfCheckinNode : IDfOperationNode
    {
        [DispId(61)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfId getNewObjectId();
    }

    [ComImport, Guid("BDA7DC9F-4EAB-11D2-B49F-00609798BDB8"), TypeIdentifier]
    public interface IDfCancelCheckoutOperation : IDfOperation
    {
        [DispId(1)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IDfOperationNode add([In, MarshalAs(UnmanagedType.IDispatch)] object newObject);

        [DispId(7)]
        new bool execute();

        [DispId(72)]
        void setKeepLocalFile([In] bool keepFile);
    }
}
