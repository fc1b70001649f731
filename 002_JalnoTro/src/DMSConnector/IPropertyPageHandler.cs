using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace DMSConnector
{
    /// <summary>
    /// This interface must be implemented by property pages (of the plugin) which are to be
    /// embedded in the desktop office property page framework.
    /// </summary>
    [Guid("0E5B91BB-5816-4843-9446-01B90F80837C"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown),ComImport,TypeIdentifier]
    public interface IPropertyPageHandler
    {
        /// <summary>Create the page window</summary>
        /// <param name="parenthWnd">parent window handle.</param>
        /// <returns>A return value of 0 indicates success.. </returns>
        int Create([In]int parenthWnd);

        /// <summary>
        /// Transfers all required data from the window to the office application.
        /// In case the data is incorrect show an error message and set the focus to the control containig the 
        /// incorrect value.
        /// </summary>
        /// <param name="hWnd">Window handle.</param>
        void CheckData([In]int hWnd);

        /// <summary>
        /// Transfers all required data from the office application to the window.</summary>
        /// <param name="hWnd">Window handle.</param>
        void UpdateData([In]int hWnd);

        /// <summary>
        /// Shows the help for the page.
        /// </summary>
        /// <param name="hWnd">Window handle.</param>
        void ShowHelp([In]int hWnd);
    }
}
