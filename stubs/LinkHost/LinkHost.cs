// Stand-in for the document-link interface header of the scan and capture host program (the
// ZENNEZO types), which can't be had. Only what the Evernote link names is declared.
namespace ZENNEZO
{
    public struct LinkDocumentInfo { }
    public struct LinkEnumerator { }
    public struct CLinkDocFilter { }

    /// <summary>The capabilities a link reports: bit flags the link ORs in.</summary>
    public struct CLinkCaps
    {
        public int Flags;
    }

    /// <summary>The host's resources a link may give an image for (the PDF annotation buttons).</summary>
    public enum RESOURCETYPE_E
    {
        RESOURCE_PDFHIGHLIGHTON,
        RESOURCE_PDFHIGHLIGHTOFF,
        RESOURCE_PDFUNDERLINEON,
        RESOURCE_PDFUNDERLINEOFF,
        RESOURCE_PDFCOMMENTON,
        RESOURCE_PDFCOMMENTOFF,
        RESOURCE_PDFSQUIGGLYON,
        RESOURCE_PDFSQUIGGLYOFF,
        RESOURCE_PDFSTRIKEOUTON,
        RESOURCE_PDFSTRIKEOUTOFF,
        RESOURCE_PDFFOCUSRECTON,
        RESOURCE_PDFFOCUSRECTOFF,
    }

    public enum DOC_INFO_E { }
    public enum DOC_STATE_E { }
}
