/*
 * Fetches the Windows shell's large icon for a file path through SHGetFileInfo and returns it as a
 * managed Bitmap. Win32 holds the native declarations and flag values, and SHFILEINFO mirrors the
 * structure the call fills.
 */
using System.Drawing;
using System.Runtime.InteropServices;     // DLL support
using System.Security.Permissions;

namespace SELDAVIK.Modules
{
    public static class SELDAVIKFileInfo
    {
        static class Win32
        {
            public const uint SHGFI_ICON = 0x000000100;     // get icon
            /// <summary>
            /// The large-icon flag is 0, so it only names the default size when it is combined with
            /// SHGFI_ICON.
            /// </summary>
            public const uint SHGFI_LARGEICON = 0x000000000;     // get large icon
            public const uint SHGFI_SMALLICON = 0x000000001;     // get small icon

            [DllImport("user32.dll")]
            [return: MarshalAs(UnmanagedType.Bool)]
            public static extern bool DestroyIcon(nint hIcon);

            [DllImport("shell32.dll")]
            public static extern nint SHGetFileInfo(string pszPath,
                                        uint dwFileAttributes,
                                        ref SHFILEINFO psfi,
                                        uint cbSizeFileInfo,
                                        uint uFlags);
        }

        /// <summary>
        /// Field order and the fixed string lengths must match the native layout, because the
        /// struct is passed by reference and its marshaled size is given as cbSizeFileInfo.
        /// </summary>
        struct SHFILEINFO
        {
            public nint hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        };

        /// <summary>
        /// LinkDemand requires the immediate caller to hold permission to call unmanaged code.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        public static Image GetImage(string fileName)
        {
            SHFILEINFO shfi = new SHFILEINFO();
            Win32.SHGetFileInfo(fileName,
                                0,
                                ref shfi,
                                (uint)Marshal.SizeOf<SHFILEINFO>(shfi),
                                Win32.SHGFI_ICON | Win32.SHGFI_LARGEICON);

            // The icon handle from SHGetFileInfo is given back with DestroyIcon once the
            // bitmap has been made from it.
            Image image = Icon.FromHandle(shfi.hIcon).ToBitmap();
            Win32.DestroyIcon(shfi.hIcon);
            return image;
        }
    }
}
