/*
 * Pairs a file extension with the repository format name it is stored under;
 * DocType.GetDefFormatValue finds Format by matching Extension without regard to case.
 */
#region

using System;
using System.Runtime.InteropServices;

#endregion

namespace DocumentumAPI
{
    [Serializable]
    [ComVisible(true)]
    [Guid("C66CCFC0-20C9-4784-B932-4853B40A3A82")]
    public class FormatMap
    {
        #region Properties

        /// <summary>
        /// file extension for eg: pdf,doc,xls etc. 
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// file format for eg: msw8,msw12,pdf,ascii etc.
        /// </summary>
        public string Format { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Private, so outside code must supply both values; the properties start null.
        /// </summary>
        private FormatMap()
        {
            Extension = null;
            Format = null;
        }

        public FormatMap(string extension, string format)
        {
            Extension = extension;
            Format = format;
        }

        #endregion
    }
}
