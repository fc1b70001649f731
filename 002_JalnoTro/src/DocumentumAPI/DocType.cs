/*
 * Describes a repository document type: its name, its attribute list and the extension-to-format
 * mappings in DefFormats. Two static helpers convert between eCopyImageFormats values and
 * extension strings such as "PDF" or "DOCX". GetDefFormatValue chains the second of these into a
 * DefFormats lookup to find the repository format for a scanned output format. Equality combines
 * the name, the Configured flag and the identity of the two collections.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

#endregion

namespace DocumentumAPI
{
    /// <summary>
    /// Represents the Documentum's(RENRILIO's) document type, used to specify document format 
    /// such as XPS, RTF, PDF and so on. Supports formats supported in FormatRegistry configuration
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    [Guid("7609FAB9-3282-45b1-8D7F-3B50D8096741")]
    public class DocType
    {
        #region Propeties

        /// <summary>
        /// Attribute definitions for this type; the copy constructor gives each copy its own list.
        /// </summary>
        public DocAttributeList Attributes;

        public bool Configured { get; set; }

        /// <summary>
        /// Name of Document Type
        /// &lt;DocType>&lt;Name>&lt;/Name>
        ///     &lt;Description>&lt;/Description>
        /// &lt;/DocType>
        /// </summary>
        public string Name { get; set; }


        public List<FormatMap> DefFormats { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// default ctor
        /// </summary>
        public DocType()
            : this(string.Empty)
        {
        }


        /// <summary>
        /// copy ctor
        /// </summary>
        /// <param name="doctype"></param>
        public DocType(DocType doctype)
        {
            // The new list holds the same FormatMap objects as the source, so editing a mapping
            // changes both types; only adding or removing entries stays separate.
            Configured = doctype.Configured;
            Name = doctype.Name;
            DefFormats = new List<FormatMap>(doctype.DefFormats);
            Attributes = new DocAttributeList();
            Attributes.AddRange(doctype.Attributes);
        }


        public DocType(string name)
        {
            Configured = false;
            Name = name;
            DefFormats = new List<FormatMap>();

            Attributes = new DocAttributeList();
        }

        #endregion

        #region Operators

        /// <summary>
        /// Delegates to the == operator, so Equals and == always agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj is DocType) && (this == (DocType) obj);
        }

        /// <summary>
        /// Equal types always share a Name, so hashing Name alone stays consistent with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public static bool operator ==(DocType docType1, DocType doctype2)
        {
            // Two nulls are equal; a null and a non-null value are not.
            if ((object) docType1 == null || (object) doctype2 == null)
            {
                return (((object) docType1 == null) && ((object) doctype2 == null));
            }

            // DefFormats is compared with List's reference ==, so both types must hold the same
            // list instance.
            return ((docType1.Configured == doctype2.Configured) && (docType1.Name.Equals(doctype2.Name)) &&
                (docType1.Attributes == doctype2.Attributes) && (docType1.DefFormats == doctype2.DefFormats));
        }


        public static bool operator !=(DocType docType1, DocType doctype2)
        {
            return !(docType1 == doctype2);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Matches without regard to case, so "docx" gives WORD2007; any unlisted or null string
        /// falls back to TIFF4.
        /// </summary>
        public static eCopyImageFormats GetECopyImageFormatFromStr(string imageFormatStr)
        {
            if (String.Equals(imageFormatStr, "TIF", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.TIFF4;
            }

            if (String.Equals(imageFormatStr, "PDF", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.PDF;
            }

            if (String.Equals(imageFormatStr, "JPG", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.JPEG;
            }

            if (String.Equals(imageFormatStr, "DOC", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.WORD;
            }

            if (String.Equals(imageFormatStr, "XLS", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.EXCEL;
            }

            if (String.Equals(imageFormatStr, "DOCX", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.WORD2007;
            }

            if (String.Equals(imageFormatStr, "XLSX", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.EXCEL2007;
            }

            if (String.Equals(imageFormatStr, "XPS", StringComparison.InvariantCultureIgnoreCase))
            {
                return eCopyImageFormats.XPS;
            }

            return eCopyImageFormats.TIFF4;
        }


        /// <summary>
        /// Converts the format to its extension text, then returns the Format of the first
        /// DefFormats entry whose Extension matches ignoring case, or null if none does. With an
        /// entry ("doc", "msw8"), WORD becomes "DOC", matches, and yields "msw8".
        /// </summary>
        public string GetDefFormatValue(eCopyImageFormats imageFormat)
        {
            return DefFormats
                .Where(f => String.Equals(GetECopyImageFormatStr(imageFormat), f.Extension, StringComparison.InvariantCultureIgnoreCase))
                .Select(f => f.Format)
                .FirstOrDefault();
        }


        /// <summary>
        /// Starts from "TIF", so TIFF4 and any value without a case map there. PDFA shares "PDF",
        /// which means converting back yields PDF rather than PDFA.
        /// </summary>
        public static string GetECopyImageFormatStr(eCopyImageFormats imageFormat)
        {
            string imageFormatStr = "TIF";
            switch (imageFormat)
            {
                case eCopyImageFormats.PDF:
                case eCopyImageFormats.PDFA:
                    imageFormatStr = "PDF";
                    break;
                case eCopyImageFormats.JPEG:
                    imageFormatStr = "JPG";
                    break;
                case eCopyImageFormats.WORD:
                    imageFormatStr = "DOC";
                    break;
                case eCopyImageFormats.EXCEL:
                    imageFormatStr = "XLS";
                    break;
                case eCopyImageFormats.WORD2007:
                    imageFormatStr = "DOCX";
                    break;
                case eCopyImageFormats.EXCEL2007:
                    imageFormatStr = "XLSX";
                    break;
                case eCopyImageFormats.XPS:
                    imageFormatStr = "XPS";
                    break;
            }
            return imageFormatStr;
        }

        private void AddAttribute(DocAttribute attribute)
        {
            Attributes.Add(attribute);
        }

        /// <summary>
        /// Builds a DocAttribute by name with the required flag set before adding it.
        /// </summary>
        private void AddAttribute(string strName, bool bRequired)
        {
            var da = new DocAttribute(strName) {Required = bRequired};
            Attributes.Add(da);
        }

        #endregion
    }
}
