/*
 * Output formats of scanned documents; DocType maps each to its extension text.
 */
namespace DocumentumAPI
{
    public enum eCopyImageFormats
    {
        TIFF4,
        PDF,
        PDFA,
        JPEG,
        WORD,
        EXCEL,
        WORD2007,
        EXCEL2007,
        XPS
    }
}
