/*
 * Converts XML documents into PDF files through a native library, optionally applying an XSLT
 * stylesheet and opening the result. CreatePdfFromZip reads each .xml entry of an in-memory ZIP
 * archive, decodes it as UTF-8 and hands the text to the four-argument CreatePdf, where every
 * other CreatePdf overload also ends. That method makes the native calls in a fixed order:
 * initialise, load XML, optionally load XSLT, parse, write, then optionally show. Any nonzero
 * status becomes an XpdfException carrying the library's last error text, and the library is shut
 * down in a finally block.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using System.Linq;

namespace DRALARA
{
    public static class XPDF
    {

        #region DLL IMPORTS 

		/// <summary>
		/// Every entry point returns an int status, and CreatePdf treats any nonzero value as
		/// failure.
		/// </summary>
		[DllImport("XPDF.dll", CharSet = CharSet.Ansi)]
		static extern int XPDF_Init_C();
		
		[DllImport("XPDF.dll", CharSet = CharSet.Ansi)]
		static extern int XPDF_Exit_C();
		
		/// <summary>
		/// Called with a pre-sized buffer and its length; GetLastError reads back whatever text
		/// ends up in the buffer.
		/// </summary>
		[DllImport("XPDF.dll", CharSet = CharSet.Ansi)]
		static extern int XPDF_GetLastError(
				 [In, Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder sReason,
				 int lLen);

		[DllImport("XPDF.dll", CharSet = CharSet.Ansi)]
		static extern int XPDF_LoadXML(
				 string sXMLFileName);

		[DllImport("XPDF.dll", CharSet = CharSet.Ansi, SetLastError = true)]
		static extern int XPDF_LoadXMLText(
				 string sXMLText);

		[DllImport("XPDF.dll", CharSet = CharSet.Ansi)]
		static extern int XPDF_LoadXSLT(
				 string sXSLTFileName);

		[DllImport("XPDF.dll", CharSet = CharSet.Ansi)]
		static extern int XPDF_LoadXSLTText(
				 string sXSLTText);

		/// <summary>
		/// Wide-character variant that CreatePdf uses for the stylesheet, so the XSLT text is
		/// marshalled as UTF-16 rather than ANSI.
		/// </summary>
		[DllImport("XPDF.dll", CharSet = CharSet.Unicode)]
		static extern int XPDF_LoadXSLTTextW(
				 string sXSLTText);

		[DllImport("XPDF.dll")]
		static extern int XPDF_ParseXML();

		[DllImport("XPDF.dll", CharSet = CharSet.Ansi)]
		static extern int XPDF_WritePDF(
				 string sPDFFileName,
				 string sDocPWD,
				 string sUserPWD,
				 byte bExportXML);

		[DllImport("XPDF.dll")]
		static extern int XPDF_ShowPDF();	

        #endregion

        #region PRIVATE METHODS
        
        private static string GetLastError(int ordinal)
        {
            // A 10240-character buffer of spaces gives the native call room to write, and the
            // builder's full contents are returned as the message.
            StringBuilder sb = new StringBuilder(new String(' ', 10240));
            XPDF_GetLastError(sb, sb.Length);
            return sb.ToString();
        }

        #endregion

        #region PUBLIC METHODS
        
        /// <summary>
        /// Same as the four-argument overload with an empty stylesheet, so no XSLT is loaded.
        /// </summary>
        public static string[] CreatePdfFromZip(byte[] buffer, string path, bool showPdf)
        {
            return CreatePdfFromZip(buffer, string.Empty, path, showPdf);
        }
        /// <summary>
        /// Returns output paths in archive order; when there are no .xml entries, splitting the
        /// empty string yields a one-element array holding an empty string.
        /// </summary>
        public static string[] CreatePdfFromZip(byte[] buffer, string xslt, string path, bool showPdf)
        {
            StringBuilder fileNames = new StringBuilder();

            using (MemoryStream stream = new MemoryStream(buffer))
            {
                using (ZipArchive zipArchive = new ZipArchive(stream, ZipArchiveMode.Read))
                {
                    // String.Equals is case-sensitive, so an entry named "A.XML" is not converted.
                    foreach (ZipArchiveEntry zae in zipArchive.Entries.Where((ZipArchiveEntry entry) => { return Path.GetExtension(entry.Name).Equals(".xml"); }))
                    {
                        string fileName = zae.Name;
                        if (Path.GetExtension(zae.Name).Equals(".xml"))
                        {
                            // Only the entry's bare name is used, so an entry "docs/a.xml" with
                            // path "out" yields "out" combined with "a.pdf".
                            fileName = Path.Combine(path, Path.ChangeExtension(fileName, ".pdf"));
                            int BlockSize = 4096;
                            byte[] buff = new byte[BlockSize];
                            StringBuilder xml = new StringBuilder();

                            using (Stream ms = zae.Open())
                            {
                                int read;
                                int start = -1;
                                // One decoder spans all reads and keeps partial multibyte
                                // sequences between them, so a character split at a 4096-byte
                                // boundary still decodes correctly.
                                Decoder decoder = Encoding.UTF8.GetDecoder();
                                char[] chars = new char[Encoding.UTF8.GetMaxCharCount(BlockSize)];
                                while ((read = ms.Read(buff, 0, buff.Length)) > 0)
                                {
                                    // start begins at -1 and is reset to 0 after each block, so
                                    // only the first block is checked; a first byte of 239 (0xEF,
                                    // the first byte of the UTF-8 byte-order mark) skips three
                                    // bytes.
                                    if (start != 0 && buff[0] == 239)
                                    {
                                        start = 3;
                                    }
                                    else
                                    {
                                        start = 0;
                                    }
                                    int charCount = decoder.GetChars(buff, start, read - start, chars, 0);
                                    xml.Append(chars, 0, charCount);
                                    start = 0;
                                }
                                // Flushing lets the decoder emit anything it still holds from a
                                // trailing incomplete sequence instead of leaving it buffered.
                                xml.Append(chars, 0, decoder.GetChars(buff, 0, 0, chars, 0, true));
                            }

                            // Every entry uses the same stylesheet and showPdf setting, and each
                            // runs its own native init and exit.
                            CreatePdf(xml.ToString(), xslt, fileName, showPdf);
                            if (fileNames.Length > 0)
                            {
                                fileNames.Append(',');
                            }
                            fileNames.Append(fileName);
                        }
                    }
                }
            }

            return fileNames.ToString().Split(new char[] { ',' });
        }
        /// <summary>
        /// The document is serialised with OuterXml before conversion.
        /// </summary>
        public static void CreatePdf(XmlDocument xml, String fileName, bool showPdf)
        {
            CreatePdf(xml.OuterXml, fileName, showPdf);
        }

        public static void CreatePdf(XmlDocument xml, XmlDocument xslt, String fileName, bool showPdf)
        {
            CreatePdf(xml.OuterXml, xslt.OuterXml, fileName, showPdf);
        }

        public static void CreatePdf(String xml, String fileName, bool showPdf)
        {
            CreatePdf(xml, string.Empty, fileName, showPdf);
        }


        public static void CreatePdf(String xml, String xslt, String fileName, bool showPdf)
        {
            // Null or empty XML returns before the native library is touched.
            if (String.IsNullOrEmpty(xml))
            {
                return;
            }
            // Text without an XML declaration is treated as Base64-encoded UTF-8; Convert throws
            // FormatException if it is not valid Base64.
            if (!xml.Contains("<?xml"))
            {
                xml = Encoding.UTF8.GetString(Convert.FromBase64String(xml));
            }

            if (!string.IsNullOrEmpty(xslt) && !xslt.Contains("<?xml"))
            {
                xslt = Encoding.UTF8.GetString(Convert.FromBase64String(xslt));
            }

            try
            {
                // Each failing step throws at once, so later steps are skipped, but the finally
                // block still runs.
                int iret = XPDF_Init_C();
                if (iret != 0)
                {
                    throw new XpdfException(GetLastError(1));
                }

                iret = XPDF_LoadXMLText(xml);
                if (iret != 0)
                {
                    throw new XpdfException(GetLastError(2));
                }

                // With no stylesheet the XSLT load step is skipped entirely.
                if (!string.IsNullOrEmpty(xslt))
                {
                    iret = XPDF_LoadXSLTTextW(xslt);
                    if (iret != 0)
                    {
                        throw new XpdfException(GetLastError(3));
                    }
                }

                iret = XPDF_ParseXML();
                if (iret != 0)
                {
                    throw new XpdfException(GetLastError(4));
                }

                // A fixed Base64 constant is decoded as ASCII and passed as the document password;
                // the user password is a single NUL character and XML export is off.
                var b = Convert.FromBase64String("UExBQ0VIT0xERVI=");
				iret = XPDF_WritePDF(fileName, Encoding.ASCII.GetString(b, 0, b.Length), "\0", 0);
                if (iret != 0)
                {
                    throw new XpdfException(GetLastError(5));
                }

                // Showing happens only after the write has succeeded.
                if (showPdf)
                {
                    iret = XPDF_ShowPDF();
                    if (iret != 0)
                    {
                        throw new XpdfException(GetLastError(6));
                    }
                }

            }
            finally
            {
                try
                {
                    // Exit runs even if Init failed, and any exception it raises is swallowed so
                    // it cannot replace an XpdfException already in flight.
                    XPDF_Exit_C();
                }
                catch { }
            }
        }

        #endregion 
    }

    /// <summary>
    /// Thrown by XPDF.CreatePdf with the native library's last error text as its message; the four
    /// constructors are the standard set, including the serialization one.
    /// </summary>
    public class XpdfException : ApplicationException
    {
        public XpdfException() : base() { }
        public XpdfException(string message) : base(message) { }
        public XpdfException(string message, Exception innerException) : base(message, innerException) { }
        public XpdfException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
