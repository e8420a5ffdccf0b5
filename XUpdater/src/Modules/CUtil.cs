#region Using directives
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Collections.Specialized;
using System.Management;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO.Compression;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using SELDAVIK.GUI;
using SELDAVIK.XUpdater.GUI;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using AdvTree = DevComponents.AdvTree.AdvTree;
using Node = DevComponents.AdvTree.Node;
using NodeCollection = DevComponents.AdvTree.NodeCollection;
using Cell = DevComponents.AdvTree.Cell;
using FpSpread = FarPoint.Win.Spread.FpSpread;
using SheetView = FarPoint.Win.Spread.SheetView;
using Row = FarPoint.Win.Spread.Row;
using CellRange = FarPoint.Win.Spread.Model.CellRange;
using IRenderer = FarPoint.Win.Spread.CellType.IRenderer;
using ScrollBarPolicy = FarPoint.Win.Spread.ScrollBarPolicy;
using SelectionPolicy = FarPoint.Win.Spread.Model.SelectionPolicy;
using OperationMode = FarPoint.Win.Spread.OperationMode;
#endregion

namespace SELDAVIK.Modules
{
    /// <summary>
    /// Summary description for Global.
    /// </summary>
    public static class CUtil
    {

        #region Variables

        public static CultureInfo English = new CultureInfo("en");

        #endregion

        #region Attribute

        /// <summary>This delegate is used when a function shall be called dynamically, by using reflection.</summary>
        /// <keyword>KI_MEAS_UI_OVERV</keyword>
        private delegate string GetTextDelegate(System.Enum value);

        #endregion


        #region interop defines

        /* GWL_EXSTYLE */
        private const int GWL_EXSTYLE = -20;
        /* WS_EX_LAYERED can be used for UpdateLayeredWindow to support alpha,
         * some color key, or both. Use SetLayeredWindowAttributes to add a color
         * key only. */
        private const int WS_EX_LAYERED = 0x80000;
        /* Input transparent window */
        private const int WS_EX_TRANSPARENT = 0x20;
        /* Use the bAlpha parameter in SetLayeredWindowAttributes */
        private const int LWA_ALPHA = 0x2;
        /* Use the crKey parameter in SetLayeredWindowAttributes */
        private const int LWA_COLORKEY = 0x1;

        /// <summary>
        /// Extended styles fit in 32 bits, so the 32-bit GetWindowLong serves GWL_EXSTYLE in a
        /// 64-bit process too.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        private static extern uint GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        private static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr dwNewLong);

        [DllImport("user32.dll", EntryPoint = "SetLayeredWindowAttributes")]
        private static extern bool SetLayeredWindowAttributes(IntPtr hwnd,
         UInt32 crKey, byte bAlpha, UInt32 dwFlags);

        /// <summary>
        /// Reading form.Handle creates the window handle if it does not exist yet.
        /// </summary>
        public static void MakeTransparentClickThrough(Form form){
            // Reading the current style first keeps the existing extended bits; the OR only adds.
            uint wl = CUtil.GetWindowLong(form.Handle, CUtil.GWL_EXSTYLE);
            // WS_EX_TRANSPARENT passes mouse input through to windows below. WS_EX_LAYERED is
            // required by SetLayeredWindowAttributes before alpha or a color key apply.
            CUtil.SetWindowLong(form.Handle, CUtil.GWL_EXSTYLE, (IntPtr)(wl | CUtil.WS_EX_LAYERED | CUtil.WS_EX_TRANSPARENT));
        }
        #endregion


        /// <summary>This static function measures the width of a string with a specific font without StringFormat.GenericTypographic.</summary>
        /// <keyword>KI_MEAS_FW_HELP</keyword>
        public static int MeasureDisplayStringWidth(Graphics graphics, string text, Font font)
        {
            StringFormat format = new StringFormat();
            // The 1000 x 1000 layout box bounds the measurement, and wider text wraps inside it.
            RectangleF rect = new RectangleF(0, 0, 1000, 1000);
            CharacterRange[] ranges ={
				new CharacterRange(0, text.Length)
			                         };
            Region[] regions = new Region[1];

            format.SetMeasurableCharacterRanges(ranges);

            regions = graphics.MeasureCharacterRanges(text, font, rect, format);
            rect = regions[0].GetBounds(graphics);

            // Adding 1 before truncating rounds a fractional right edge up, so 57.3 gives 58.
            return (int)(rect.Right + 1.0f);
        }
        /* MeasureString cannot be used because it doesn't return an exact value (use character ranges instead) */
        /* CharacterRanges are buggy for spaces at the end of the string! */


        /// <keyword>KI_MEAS_CODE_CONVENTION</keyword>
        public static string ReplaceAny(string text, string characters, char replacement)
        {
            // Every character in characters becomes replacement, so ReplaceAny("a/b:c", "/:", '_')
            // gives "a_b_c". An empty set returns text unchanged.
            foreach (char ch in characters.ToCharArray())
                if (text.IndexOf(ch) >= 0)
                    text = text.Replace(ch, replacement);
            return text;
        }

        /// <summary>This static function rearranges and formats a given xml string.</summary>
        /// <keyword>KI_MEAS_UI_MEAS_LIST</keyword>
        public static string GetNicelyFormattedXmlString(string xmlString)
        {
            //Store cursor state and set cursor to wait cursor
            bool bWaitCursor = (Cursor.Current == Cursors.WaitCursor);
            // Only a cursor this method set is reset at the end, so a caller's wait cursor stays.
            if (!bWaitCursor)
                Cursor.Current = Cursors.WaitCursor;

            UTF8Encoding enc = new UTF8Encoding();

            //First load the unformatted string into an XmlDocument-Reader
            Byte[] data = enc.GetBytes(xmlString);
            MemoryStream memStream = new MemoryStream(data);
            XmlTextReader xmlReader = new XmlTextReader(memStream);
            // With no resolver, external DTDs and entities are not fetched while reading.
            xmlReader.XmlResolver = null;
            // Dropping existing whitespace lets Indented formatting lay out the text from scratch
            // instead of mixing with old line breaks.
            xmlReader.WhitespaceHandling = WhitespaceHandling.None;

            //Than do a write operation to create the formatted file
            MemoryStream writerStream = new MemoryStream();
            // Encoding.UTF8 makes the writer emit a byte-order mark first, and GetString below
            // keeps it as a leading U+FEFF in the returned text.
            XmlTextWriter xmlWriter = new XmlTextWriter(writerStream, Encoding.UTF8);
            xmlWriter.Formatting = System.Xml.Formatting.Indented;
            // Each WriteNode copies one top-level node with its subtree and advances the reader.
            // The loop therefore also carries the declaration, comments and processing
            // instructions around the root. Malformed input throws XmlException here.
            while (!xmlReader.EOF)
                xmlWriter.WriteNode(xmlReader, true);
            // Flush pushes buffered output into the MemoryStream before its length is read.
            xmlWriter.Flush();

            //close streams
            xmlReader.Close();

            xmlWriter.BaseStream.Position = 0;
            data = new byte[xmlWriter.BaseStream.Length];
            xmlWriter.BaseStream.Read(data, 0, (int)xmlWriter.BaseStream.Length);
            // Closing the writer also closes writerStream, so the bytes are copied out first.
            xmlWriter.Close();

            //after closing the writer stream, convert it to a string
            string formattedText = enc.GetString(data);

            //convert from wait cursor to default cursor
            if (!bWaitCursor)
                Cursor.Current = Cursors.Default;


            return formattedText;
        }

        /// <summary>This static function sets the culture of a form. It sets the thread UICulture and localizes all resources.</summary>
        /// <keyword>KI_MEAS_UI_FORM_MAIN</keyword>
        public static void ApplyCulture(CultureInfo culture, System.Windows.Forms.Form form)
        {
            StringCollection keys = null;

            // An empty name is the invariant culture; it is replaced by the culture of the current
            // input language.
            if (culture.Name == String.Empty)
                culture = new CultureInfo(Application.CurrentInputLanguage.Culture.Name);
            // The UI culture must be set before ApplyResources below, which looks up resources for
            // CurrentUICulture.
            Thread.CurrentThread.CurrentUICulture = culture;
            // CreateSpecificCulture turns a neutral culture such as "de" into a specific one such
            // as "de-DE", so number and date formatting has a region.
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture.Name);

            //Apply resources for this Form (any type of Component with ComponentResourceManager)
            ComponentResourceManager resources = new ComponentResourceManager(form.GetType());
            // GetFields returns all private members of myMainForm. If not used, public members must be listed as well.
            FieldInfo[] fields = form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            // DeclaredOnly skips fields declared in base form classes, so their components are not
            // localized by this call.
            for (int index = 0; index < fields.Length; index++)
            {
                // IsSubclassOf is strict, so a field typed exactly as Component is not matched.
                if (fields[index].FieldType.IsSubclassOf(typeof(System.ComponentModel.Component)) || fields[index].FieldType.IsSubclassOf(typeof(BaseItem)))
                {
                    // Failures are swallowed per field so one bad resource does not stop the
                    // remaining components from being localized.
                    try
                    {
                        if (fields[index].GetValue(form) != null)
                        {
                            //StackOverFlow exceptions with ImageLists... don't know why but works
                            if (fields[index].GetValue(form) is ImageList)
                                keys = (fields[index].GetValue(form) as ImageList).Images.Keys;
                            // Resource keys are the field name plus a property, for example
                            // "btnOk.Text", so a renamed field loses its localized values.
                            resources.ApplyResources(fields[index].GetValue(form), fields[index].Name);
                            if (fields[index].GetValue(form) is ImageList)
                            {
                                // Key names saved before ApplyResources are written back by index,
                                // so lookups by key keep working after the list is reloaded. The
                                // reloaded list must hold at least as many images as saved keys.
                                int s = 0;
                                ImageList i = fields[index].GetValue(form) as ImageList;
                                foreach (string k in keys)
                                    i.Images.SetKeyName(s++, k);
                            }
                            if (keys != null)
                                keys = null;
                        }
                    }
                    catch { /* just continue */ }
                }
            }
        }


        #region Localization

        /// <summary>
        /// Gets the describing text for an enum value.
        /// </summary>
        /// <param name="value">Enum value</param>
        /// <returns></returns>
        public static string GetLocalizedEnumText(System.Enum value)
        {
            //First, check TypeConverter Attribute
            string textValue = value.ToString();

            TypeConverterAttribute[] attributes;
            // Only a TypeConverter attribute on the enum type itself counts (inherit is false).
            // Without one, or when conversion fails or yields null, the member name from ToString
            // is used.
            attributes = (TypeConverterAttribute[])value.GetType().GetCustomAttributes(typeof(TypeConverterAttribute), false);
            if (attributes.Length > 0)
            {
                TypeConverter myTypeConverter = TypeDescriptor.GetConverter(value.GetType());

                if (myTypeConverter != null)
                {
                    try
                    {
                        textValue = myTypeConverter.ConvertToString(value);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            if (textValue == null)
                textValue = value.ToString();

            return textValue;
        }

        /// <summary>
        /// Gets the describing texts of all values of the enum type.
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static string[] GetLocalizedEnumTexts(System.Type enumType)
        {
            if (!enumType.IsEnum)
                return null;

            // The names array is reused as the result buffer. Its length equals the number of
            // public static fields, and the texts follow the order GetFields returns.
            string[] strings = System.Enum.GetNames(enumType);
            FieldInfo[] fieldInfos = enumType.GetFields(BindingFlags.Static | BindingFlags.Public);



            int i = 0;
            // Members sharing a value parse to the same value and so get the same text.
            foreach (FieldInfo fi in fieldInfos)
                strings[i++] = GetLocalizedEnumText((System.Enum)System.Enum.Parse(enumType, fi.Name));
            return strings;
        }

        /// <summary>
        /// Finds the enum value formed by using a describing text.
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="localizedText"></param>
        /// <returns></returns>
        public static System.Enum GetEnumFromLocalizedText(System.Type enumType, string localizedText)
        {
            if (!enumType.IsEnum)
                return null;

            TypeConverterAttribute[] attributes;
            attributes = (TypeConverterAttribute[])enumType.GetCustomAttributes(typeof(TypeConverterAttribute), false);
            // The type's converter is tried first. If it throws, Enum.Parse takes a case-sensitive
            // member name, which also accepts numeric text such as "3". Null means neither matched
            // or enumType is not an enum.
            if (attributes.Length > 0)
            {
                TypeConverter myTypeConverter = TypeDescriptor.GetConverter(enumType);

                if (myTypeConverter != null)
                {
                    try
                    {
                        // A converter returning null ends the search here with null, without
                        // trying Enum.Parse.
                        return (System.Enum)myTypeConverter.ConvertFromString(localizedText);
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            try
            {
                System.Enum result;
                result = (System.Enum)System.Enum.Parse(enumType, localizedText);
                return result;
            }
            catch { }

            return null;
        }


        /// <summary>
        /// Enum value of a describing text (as above); a text that names no member gives the value
        /// -1, which callers take as "unknown".
        /// </summary>
        public static T GetEnumFromLocalizedText<T>(string localizedText) where T : struct
        {
            System.Enum value = GetEnumFromLocalizedText(typeof(T), localizedText ?? string.Empty);
            return value != null ? (T)(object)value : (T)System.Enum.ToObject(typeof(T), -1);
        }

        #endregion



        #region Exception handling

        /// <summary>
        /// Formats a given exception chain for user output.
        /// </summary>
        /// <param name="exception">Exception</param>
        /// <returns>A string containing all exception information.</returns>
        public static string BuildExceptionString(Exception exception)
        {
            string strException = string.Empty;

            // exception must not be null. A null StackTrace, as for an exception never thrown,
            // adds nothing.
            strException = strException + exception.Message + Environment.NewLine + exception.StackTrace;

            // The parameter itself walks the chain, and each inner exception adds a block headed "
            // InnerException ". Two nested levels therefore give the outer text plus two blocks.
            for (; exception.InnerException != null; exception = exception.InnerException)
            {
                strException += BuildInnerExceptionString(exception.InnerException);
            }
            return strException;
        }

        private static string BuildInnerExceptionString(Exception innerException)
        {
            string strException = string.Empty;
            strException = strException + Environment.NewLine + " InnerException ";
            strException = strException + Environment.NewLine + innerException.Message + Environment.NewLine + innerException.StackTrace;
            return strException;
        }
        #endregion


        #region help function to show a Background image

        /// <summary>
        /// Finds a safe location for the form to be fully visible. It checks for multi monitor systems and the given size of the MainForm.
        /// </summary>
        public static Point GetSafeLocationInScreen(Rectangle formRect)
        {
            Point location = Point.Empty;
            Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
            // With several screens the area becomes the bounding box of all working areas, which
            // can include regions no screen shows.
            if (Screen.AllScreens.Length > 1)
            {
                //find a safe location between the given screens
                int left = workingArea.Left;
                int top = workingArea.Top;
                int right = workingArea.Right;
                int bottom = workingArea.Bottom;
                foreach (Screen s in Screen.AllScreens)
                {
                    if (!s.Primary)
                    {
                        if (left > s.WorkingArea.Left) left = s.WorkingArea.Left;
                        if (top > s.WorkingArea.Top) top = s.WorkingArea.Top;
                        if (right < s.WorkingArea.Right) right = s.WorkingArea.Right;
                        if (bottom < s.WorkingArea.Bottom) bottom = s.WorkingArea.Bottom;
                    }
                }
                workingArea = Rectangle.FromLTRB(left, top, right, bottom);
            }
            // The inner area shrinks 150 px on each side, moves down by the form height and keeps
            // 50 px spare at the bottom. For example, a 0,0,1920,1040 area and an 800x600 form
            // give x 150..1770 and y 600..990.
            workingArea.Inflate(-150, 0);
            workingArea.Y += formRect.Height;
            workingArea.Height -= (formRect.Height + 50);

            // Point.Empty is returned when the form already overlaps that inner area. A clamped
            // location is computed only otherwise.
            if (!formRect.IntersectsWith(workingArea))
            {
                // Growing the area left and up by the form size lets a clamped top-left still
                // touch the inner area. With the numbers above, x may range from -650 to 1770, and
                // at -650 the right edge lands at 150.
                workingArea.X -= formRect.Width;
                workingArea.Width += formRect.Width;
                workingArea.Y -= formRect.Height;
                workingArea.Height += formRect.Height;
                location = formRect.Location;

                if (location.X < workingArea.Left)
                    location.X = workingArea.Left;
                else if (location.X > workingArea.Right)
                    location.X = workingArea.Right;

                if (location.Y < workingArea.Top)
                    location.Y = workingArea.Top;
                else if (location.Y > workingArea.Bottom)
                    location.Y = workingArea.Bottom;
            }
            return location;
        }

        #endregion


        #region path functions

        public static string GetAppPath()
        {
            string sCodeBase = System.Reflection.Assembly.GetExecutingAssembly().CodeBase;
            string sAppPath = Path.GetDirectoryName(new Uri(sCodeBase).LocalPath);
            // The trailing backslash lets callers append a file name directly.
            sAppPath += @"\";
            return sAppPath;
        }


        #endregion

        /// <summary>
        /// Sets Width and Height of the given control so the displayed text will be shown in a new row. This function call
        /// is NEEDED after changing the text at design-time for the PCB or the panelID. The text must be shown completely
        /// because the container is flexible. The panel or database ID can be final after the container is delivered.
        /// </summary>
        /// <param name="ctrl"></param>
        public static void FitControlToText(Control ctrl)
        {
            Font font = ctrl.Font;
            if (font == null)
                font = ctrl.Parent.Font;

            // SingleLine keeps the text on one row; the factors below then add room, so a 100x13
            // measurement becomes 110x18.
            Size size = TextRenderer.MeasureText(ctrl.Text, font, new Size(1024, 768), TextFormatFlags.SingleLine);
            size.Height = (int)(size.Height * 1.385); //muss in einem Label fehlen
            size.Width = (int)(size.Width * 1.1); //muss in einem Label fehlen
            ctrl.Size = size;
        }

        /// <summary>
        /// Shows the MessageBox with the "Old" MessageBox-Style.
        /// </summary>
        public static DialogResult ShowMsgBox(string text, string caption)
        {
            // Defaults to an OK button and no icon.
            return frmMsgBox.ShowDialog(text, caption, eMsgBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult ShowMsgBox(string text, string caption, MessageBoxIcon icon)
        {
            return frmMsgBox.ShowDialog(text, caption, eMsgBoxButtons.OK, icon);
        }

        public static DialogResult ShowMsgBox(string text, string caption, eMsgBoxButtons buttons)
        {
            return frmMsgBox.ShowDialog(text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult ShowMsgBox(string text, string caption, eMsgBoxButtons buttons, MessageBoxIcon icon)
        {
            return frmMsgBox.ShowDialog(text, caption, buttons, icon);
        }

        public static void setPropertyGrid_SplitterWidth(PropertyGrid propertyGrid, int Width)
        {

            Type propertyGridType;
            // Only PropertyGrid or a direct subclass is handled, because the private field is
            // looked up on the type or its immediate base.
            if (propertyGrid.GetType() == typeof(PropertyGrid))
                propertyGridType = propertyGrid.GetType();
            else
                propertyGridType = propertyGrid.GetType().BaseType;

            BindingFlags getFieldFlals = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            // This relies on the framework's private gridView field and its MoveSplitterTo method.
            // A missing member gives null here and an exception on use.
            FieldInfo internalgridViewFieldInfo = propertyGridType.GetField("gridView", getFieldFlals);
            if (internalgridViewFieldInfo == null)
                return; // a PropertyGrid without that field (Mono's): the splitter stays where it is
            object gridView = internalgridViewFieldInfo.GetValue(propertyGrid);
            propertyGridType = gridView.GetType();
            MethodInfo internalMoveSplitter = propertyGridType.GetMethod("MoveSplitterTo", getFieldFlals);
            // A width of -1 asks for an automatic width: the display name with the most characters
            // is measured and 20 px added, so 143 px becomes 163. SelectedObject must be set.
            if (Width == -1)
            {
                string longestVisibleString = "";
                foreach (PropertyInfo pInfo in propertyGrid.SelectedObject.GetType().GetProperties())
                {
                    foreach (Attribute attribute in pInfo.GetCustomAttributes(typeof(DisplayNameAttribute), false))
                    {
                        // GetCustomAttributes also returns derived types; only
                        // DisplayNameAttribute itself and LocalizedDisplayNameAttribute are
                        // counted.
                        if (attribute.GetType() == typeof(DisplayNameAttribute) || attribute.GetType() == typeof(LocalizedDisplayNameAttribute))
                        {
                            DisplayNameAttribute displayAttribute;

                            displayAttribute = (DisplayNameAttribute)attribute;
                            if (displayAttribute.DisplayName.Length > longestVisibleString.Length)
                            {
                                longestVisibleString = displayAttribute.DisplayName;

                            }
                        }
                    }
                }

                Size size = TextRenderer.MeasureText(longestVisibleString, propertyGrid.Font, new Size(1024, 768));
                // With no display names the measured width is 0 and the splitter is left where it
                // is.
                if (size.Width == 0)
                    return;

                Width = size.Width + 20;
            }

            internalMoveSplitter.Invoke(gridView, new object[] { Width });
        }


        public static int getPropertyGrid_SplitterWidth(PropertyGrid propertyGrid)
        {

            Type propertyGridType;
            if (propertyGrid.GetType() == typeof(PropertyGrid))
                propertyGridType = propertyGrid.GetType();
            else
                propertyGridType = propertyGrid.GetType().BaseType;

            BindingFlags getFieldFlals = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo internalgridViewFieldInfo = propertyGridType.GetField("gridView", getFieldFlals);
            if (internalgridViewFieldInfo == null)
                return -1; // a PropertyGrid without that field (Mono's): -1 asks the setter for the automatic width
            object gridView = internalgridViewFieldInfo.GetValue(propertyGrid);

            propertyGridType = gridView.GetType();
            // InternalLabelWidth is a private property of the internal grid view holding the label
            // column width.
            PropertyInfo internalPropInfo = propertyGridType.GetProperty("InternalLabelWidth", getFieldFlals);

            // read the property "InternalLabelWidth"
            Object tmp = internalPropInfo.GetValue(gridView, BindingFlags.GetProperty, null, null, null);
            int positiion = (int)tmp;
            return positiion;
        }

        /// <summary>
        /// Gets the demanded text start to display in the given control
        /// </summary>
        /// <param name="charIndex">Index of the character which has to be visible</param>
        /// <param name="ctrl">Control where the text has to be displayed</param>
        /// <returns></returns>
        public static string getVisibleText(int charIndex, Control ctrl)
        {

            // A control with no area has nothing visible, so null is returned instead of a string.
            if (ctrl.Width == 0 || ctrl.Height == 0)
                return null;

            Graphics g = Graphics.FromHwnd(ctrl.Handle);
            string strToDraw = ctrl.Text;
            // charIndex must lie within the text; an empty text or an index past the end throws in
            // Substring.
            int start = charIndex,
                end = strToDraw.Length - 1,
                low, high, mid, finalStartIndex = start;
            SizeF tmpSize = g.MeasureString(strToDraw.Substring(start, end - start + 1), ctrl.Font);
            int strWidth = (int)tmpSize.Width;

            // Measure the string in binary search method until the perfectly fit string is arrived
            while (true)
            {
                low = start;
                high = strToDraw.Length - 1;
                // Ten halvings cover a span of about 1024 characters. On a longer tail the loop
                // can end before the bounds meet, and finalStartIndex then stays at charIndex.
                for (int i = 0; i < 10; i++)
                {
                    mid = (low + high) / 2;
                    tmpSize = g.MeasureString(strToDraw.Substring(mid, end - mid + 1), ctrl.Font);
                    int tmp = (int)tmpSize.Width;

                    // A tail narrower than the control means an earlier start may still fit, so
                    // the upper bound moves down; otherwise the search moves later.
                    if (tmp < ctrl.Width)
                        high = mid;
                    else
                        low = mid;

                    // When the whole tail from charIndex fits, or the bounds meet, low is the
                    // earliest start that fits.
                    if (low == high || strWidth < ctrl.Width)
                    {
                        finalStartIndex = low;
                        break;
                    }
                    // Once the bounds are adjacent, high is the earliest start known to fit.
                    if (high - low <= 1)
                    {
                        finalStartIndex = high;
                        break;
                    }
                }
                break;
            }

            string visibleBufText = strToDraw.Substring(finalStartIndex);
            return visibleBufText;
        }
        #region Logging

        /// <summary>
        /// Kind of a log entry. The callers of the suite use several spellings for the same level, so
        /// each spelling is a member of its own and maps onto one TraceEventType (see ToEventType).
        /// </summary>
        public enum eTraceType
        {
            Critical, Fatal, FATAL,
            Error, ERROR, eError, kError, Exception,
            Warning, eWarning, cWarning, Exclamation,
            Info, Information, Informational, kInfo, INFSTOR, Success, DEFAULT, DELETED, UI, User1, ValueChanged,
            Verbose, Debug, DEBUG, Debug_Print, Trace, DETAILS, cAppFlow, eFunctionIn
        }

        /// <summary>
        /// Event id ranges of the log; WriteLog takes them as (int) ids.
        /// </summary>
        public enum eTraceCategory
        {
            General = 0,
            XDevicesUserInput = 1000
        }

        /// <summary>
        /// The program's log. Null until BeginLog runs (or a host hands its own source in), and then
        /// WriteLog writes nothing.
        /// </summary>
        public static TraceSource m_TraceSource;

        /// <summary>
        /// Raised after TraceSource got another value, so add-ins can take over the host's log.
        /// </summary>
        public static event EventHandler TraceSourceChanged;

        private static TextWriterTraceListener m_LogListener;
        private static string m_LogFileName;
        private const int c_LogBackupCount = 5;

        public static TraceSource TraceSource
        {
            get { return m_TraceSource; }
            set
            {
                if (m_TraceSource == value)
                    return;
                m_TraceSource = value;
                TraceSourceChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Maps a spelling of eTraceType onto the level the log file shows.
        /// </summary>
        public static TraceEventType ToEventType(eTraceType type)
        {
            switch (type)
            {
                case eTraceType.Critical:
                case eTraceType.Fatal:
                case eTraceType.FATAL:
                    return TraceEventType.Critical;
                case eTraceType.Error:
                case eTraceType.ERROR:
                case eTraceType.eError:
                case eTraceType.kError:
                case eTraceType.Exception:
                    return TraceEventType.Error;
                case eTraceType.Warning:
                case eTraceType.eWarning:
                case eTraceType.cWarning:
                case eTraceType.Exclamation:
                    return TraceEventType.Warning;
                case eTraceType.Verbose:
                case eTraceType.Debug:
                case eTraceType.DEBUG:
                case eTraceType.Debug_Print:
                case eTraceType.Trace:
                case eTraceType.DETAILS:
                case eTraceType.cAppFlow:
                case eTraceType.eFunctionIn:
                    return TraceEventType.Verbose;
                default:
                    return TraceEventType.Information;
            }
        }

        /// <summary>
        /// Writes one entry into the log: "&lt;source&gt; &lt;Level&gt;: &lt;id&gt; : &lt;text&gt;" followed by a
        /// "DateTime=" line (the layout the log window parses). The text is formatted with args when
        /// there are any; a text that does not fit its arguments is written as it is.
        /// </summary>
        public static void WriteLog(eTraceType type, int id, string format, params object[] args)
        {
            TraceSource traceSource = m_TraceSource;
            if (traceSource == null)
                return;

            string text = format ?? string.Empty;
            if (args != null && args.Length > 0)
            {
                try
                {
                    text = string.Format(CultureInfo.InvariantCulture, text, args);
                }
                catch (FormatException)
                {
                    text = text + " " + string.Join(" ", args);
                }
            }

            lock (traceSource)
            {
                // a log closed for reading (FlushAndCloseLog) is opened again by the next entry
                if (m_LogFileName != null && m_LogListener == null)
                    OpenLogListener(traceSource);
                traceSource.TraceEvent(ToEventType(type), id, text);
                traceSource.Flush();
            }
        }

        /// <summary>
        /// Folder of the log files (and of other files the program keeps for the user), created if
        /// missing: &lt;local application data&gt;/&lt;product name&gt;/Log.
        /// </summary>
        public static string GetLogPath()
        {
            string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), GetProductFolderName(), "Log");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Full name of the current log file.
        /// </summary>
        public static string GetLogFileName()
        {
            return Path.Combine(GetLogPath(), GetProductFolderName() + ".log");
        }

        /// <summary>
        /// Starts the log at the given level. With deleteLogOnStartup the last log is kept as the
        /// backup "_bak1" (older backups move up by one, five are kept) and a new file is begun;
        /// otherwise the new session is appended. Each session starts with a "- start -" line.
        /// </summary>
        public static void BeginLog(bool deleteLogOnStartup, SourceLevels level)
        {
            EndLog();

            m_LogFileName = GetLogFileName();
            if (deleteLogOnStartup && File.Exists(m_LogFileName))
                ShiftLogBackups(m_LogFileName);

            TraceSource traceSource = new TraceSource(GetProductFolderName(), level);
            traceSource.Listeners.Remove("Default");
            OpenLogListener(traceSource);
            m_LogListener.WriteLine(string.Format(CultureInfo.InvariantCulture, "- start - {0:yyyy-MM-dd HH:mm:ss} {1} {2}",
                DateTime.Now, GetProductFolderName(), GetProductVersionString()));
            m_LogListener.Flush();

            TraceSource = traceSource;
        }

        /// <summary>
        /// Ends the log: writes the "- end -" line and closes the file.
        /// </summary>
        public static void EndLog()
        {
            TraceSource traceSource = m_TraceSource;
            if (traceSource != null)
            {
                lock (traceSource)
                {
                    if (m_LogFileName != null && m_LogListener == null)
                        OpenLogListener(traceSource);
                    if (m_LogListener != null)
                        m_LogListener.WriteLine(string.Format(CultureInfo.InvariantCulture, "- end - {0:yyyy-MM-dd HH:mm:ss}", DateTime.Now));
                    CloseLogListener(traceSource);
                    m_LogFileName = null;
                }
            }
            TraceSource = null;
        }

        /// <summary>
        /// Empties the current log file; logging goes on at the same level.
        /// </summary>
        public static void ClearLog()
        {
            SourceLevels level = m_TraceSource != null ? m_TraceSource.Switch.Level : SourceLevels.Information;
            bool isLogging = m_TraceSource != null;
            EndLog();
            string fileName = GetLogFileName();
            if (File.Exists(fileName))
                File.Delete(fileName);
            if (isLogging)
                BeginLog(false, level);
        }

        /// <summary>
        /// Flushes and closes the log file so it can be read; the next entry opens it again.
        /// </summary>
        public static void FlushAndCloseLog()
        {
            TraceSource traceSource = m_TraceSource;
            if (traceSource == null)
                return;
            lock (traceSource)
                CloseLogListener(traceSource);
        }

        /// <summary>
        /// Packs the log file and its backups into a zip file and returns its name (null when there
        /// is nothing to export or the user cancels). Without isSilent the user picks the file;
        /// silently the zip goes into the standard export folder.
        /// </summary>
        public static string ExportLogs(bool isSilent)
        {
            FlushAndCloseLog();
            string logFileName = GetLogFileName();
            List<string> files = new List<string>();
            if (File.Exists(logFileName))
                files.Add(logFileName);
            for (int i = 1; i <= c_LogBackupCount; i++)
            {
                string backup = GetLogBackupName(logFileName, i);
                if (File.Exists(backup))
                    files.Add(backup);
            }
            if (files.Count == 0)
                return null;

            string zipName = string.Format(CultureInfo.InvariantCulture, "{0}_Log_{1}.zip", GetProductFolderName(), DateTime.Now.ToString(UniversalTimeFormat, CultureInfo.InvariantCulture));
            string dirName = StandardExportDir;
            InitializeDirectory(ref dirName);
            string target = Path.Combine(dirName, zipName);
            if (!isSilent)
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.InitialDirectory = dirName;
                    sfd.FileName = zipName;
                    sfd.Filter = "Zip (*.zip)|*.zip";
                    if (sfd.ShowDialog() != DialogResult.OK)
                        return null;
                    target = sfd.FileName;
                }
            }

            if (File.Exists(target))
                File.Delete(target);
            using (ZipArchive zip = ZipFile.Open(target, ZipArchiveMode.Create))
            {
                foreach (string file in files)
                    zip.CreateEntryFromFile(file, Path.GetFileName(file));
            }
            return target;
        }

        private static void OpenLogListener(TraceSource traceSource)
        {
            StreamWriter writer = new StreamWriter(new FileStream(m_LogFileName, FileMode.Append, FileAccess.Write, FileShare.ReadWrite), Encoding.UTF8);
            m_LogListener = new TextWriterTraceListener(writer, "SELDAVIKLog");
            m_LogListener.TraceOutputOptions = TraceOptions.DateTime;
            traceSource.Listeners.Add(m_LogListener);
        }

        private static void CloseLogListener(TraceSource traceSource)
        {
            if (m_LogListener == null)
                return;
            traceSource.Listeners.Remove(m_LogListener);
            m_LogListener.Flush();
            m_LogListener.Close();
            m_LogListener = null;
        }

        private static void ShiftLogBackups(string logFileName)
        {
            string oldest = GetLogBackupName(logFileName, c_LogBackupCount);
            if (File.Exists(oldest))
                File.Delete(oldest);
            for (int i = c_LogBackupCount - 1; i >= 1; i--)
            {
                string backup = GetLogBackupName(logFileName, i);
                if (File.Exists(backup))
                    File.Move(backup, GetLogBackupName(logFileName, i + 1));
            }
            File.Move(logFileName, GetLogBackupName(logFileName, 1));
        }

        /// <summary>
        /// "x.log" gives "x_bak1.log" for number 1 (the layout the log window walks through).
        /// </summary>
        private static string GetLogBackupName(string logFileName, int number)
        {
            return Path.Combine(Path.GetDirectoryName(logFileName),
                Path.GetFileNameWithoutExtension(logFileName) + "_bak" + number + Path.GetExtension(logFileName));
        }

        private static string GetProductFolderName()
        {
            string name = Application.ProductName;
            if (string.IsNullOrEmpty(name))
                name = "SELDAVIK";
            return ReplaceAny(name, new string(Path.GetInvalidFileNameChars()), '_');
        }

        /// <summary>
        /// Name of the calling method (for log texts).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentMethod()
        {
            StackFrame frame = new StackFrame(1, false);
            MethodBase method = frame.GetMethod();
            return method != null ? method.Name : string.Empty;
        }

        #endregion

        #region Versions and files

        /// <summary>Date layout of file names.</summary>
        public const string DateFormat = "yyyy-MM-dd";
        /// <summary>Sortable time stamp of file names, e.g. 2024-05-01_13-45-10.</summary>
        public const string UniversalTimeFormat = "yyyy-MM-dd_HH-mm-ss";
        /// <summary>Short sortable time stamp of file names, e.g. 20240501_1345.</summary>
        public const string UniversShortTimeFormat = "yyyyMMdd_HHmm";
        /// <summary>Key of the export folder (see SetActualPath of the main window).</summary>
        public const string ExportPathPropertyName = "ExportPath";

        /// <summary>
        /// Folder the program exports to: &lt;documents&gt;/&lt;product name&gt;.
        /// </summary>
        public static string StandardExportDir
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), GetProductFolderName()); }
        }

        /// <summary>
        /// Makes sure the folder exists; an empty name or one that can't be created becomes the
        /// standard export folder.
        /// </summary>
        public static void InitializeDirectory(ref string dirName)
        {
            if (string.IsNullOrEmpty(dirName))
                dirName = StandardExportDir;
            try
            {
                Directory.CreateDirectory(dirName);
            }
            catch (Exception)
            {
                dirName = StandardExportDir;
                Directory.CreateDirectory(dirName);
            }
        }

        /// <summary>
        /// The given file path when its folder exists, else the same file name in the standard export
        /// folder.
        /// </summary>
        public static string GetActualPath(string filePath)
        {
            string fileName = string.IsNullOrEmpty(filePath) ? string.Empty : Path.GetFileName(filePath);
            string dirName = string.IsNullOrEmpty(filePath) ? null : Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(dirName) || !Directory.Exists(dirName))
                dirName = StandardExportDir;
            return Path.Combine(dirName, fileName);
        }

        /// <summary>
        /// Deletes the files; files that can't be deleted (in use, gone) are left.
        /// </summary>
        public static void DeleteFiles(IEnumerable<string> fileNames)
        {
            if (fileNames == null)
                return;
            foreach (string fileName in fileNames)
            {
                try
                {
                    if (File.Exists(fileName))
                        File.Delete(fileName);
                }
                catch (Exception ex)
                {
                    WriteLog(eTraceType.Warning, 0, "Unable to delete {0}: {1}", fileName, ex.Message);
                }
            }
        }

        /// <summary>
        /// Opens the file in the program the desktop associates with it.
        /// </summary>
        public static void ViewFileInStandardApp(string fileName)
        {
            try
            {
                Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                WriteLog(eTraceType.Error, 0, "Unable to open {0}: {1}", fileName, ex.Message);
                ShowMsgBox(ex.Message, Path.GetFileName(fileName), eMsgBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Full path of a library beside the program: the name itself, or under Mono its native form
        /// lib&lt;name&gt;.so. Empty when neither is there.
        /// </summary>
        public static string GetDllPath(string dllName)
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            string path = Path.Combine(dir, dllName);
            if (File.Exists(path))
                return path;
            path = Path.Combine(dir, "lib" + Path.GetFileNameWithoutExtension(dllName) + ".so");
            return File.Exists(path) ? path : string.Empty;
        }

        /// <summary>
        /// File version of a library beside the program; empty when it isn't there or has none.
        /// </summary>
        public static string GetFileVersion(string dllName)
        {
            string path = GetDllPath(dllName);
            if (string.IsNullOrEmpty(path))
                return string.Empty;
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(path);
            return info.FileVersion ?? string.Empty;
        }

        /// <summary>
        /// Version of the assembly that holds the type; without a type, the file version of dllName.
        /// </summary>
        public static string GetAssemblyVersion(string dllName, Type type)
        {
            if (type == null)
                return GetFileVersion(dllName);
            return type.Assembly.GetName().Version.ToString();
        }

        /// <summary>
        /// Version of the program (entry assembly), e.g. "1.2.3.4".
        /// </summary>
        public static string GetProductVersionString()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString();
        }

        public static void GetProductNameAndVersion(out string productName, out string productVersion)
        {
            productName = Application.ProductName;
            productVersion = GetProductVersionString();
        }

        /// <summary>
        /// Version text of the program: the given label text (a format with {0} for the version, or
        /// a plain prefix), then the versions of the loaded SELDAVIK libraries, one a line.
        /// </summary>
        public static string FillVersionInformation(string versionText)
        {
            StringBuilder sb = new StringBuilder();
            string version = GetProductVersionString();
            if (!string.IsNullOrEmpty(versionText) && versionText.Contains("{0}"))
                sb.AppendFormat(versionText, version);
            else
                sb.Append(string.IsNullOrEmpty(versionText) ? version : versionText + " " + version);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                AssemblyName name = assembly.GetName();
                if (name.Name.StartsWith("SELDAVIK", StringComparison.OrdinalIgnoreCase) && assembly != Assembly.GetEntryAssembly())
                    sb.Append(Environment.NewLine).Append(name.Name).Append(' ').Append(name.Version);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Version from a text such as "4.12.3.15982" or "V3.1 (build 7)": the first run of up to
        /// four dot-separated numbers, missing parts 0. Unreadable text gives 0.0.0.0 (IsEmptyVersion).
        /// </summary>
        public static Version ParseVersion(string text)
        {
            if (!string.IsNullOrEmpty(text))
            {
                Match match = Regex.Match(text, @"\d+(\.\d+){0,3}");
                if (match.Success)
                {
                    int[] parts = new int[4];
                    string[] numbers = match.Value.Split('.');
                    for (int i = 0; i < numbers.Length; i++)
                        if (!int.TryParse(numbers[i], out parts[i]))
                            return new Version(0, 0, 0, 0);
                    return new Version(parts[0], parts[1], parts[2], parts[3]);
                }
            }
            return new Version(0, 0, 0, 0);
        }

        public static bool IsEmptyVersion(Version version)
        {
            return version == null || version == new Version(0, 0, 0, 0);
        }

        /// <summary>
        /// Processor, memory and system of this computer (for reports).
        /// </summary>
        public static class SystemInformation
        {
            public static string CPU
            {
                get { return ReadWmi("Win32_Processor", "Name") ?? Environment.ProcessorCount + " x " + (Environment.Is64BitOperatingSystem ? "64 bit" : "32 bit"); }
            }

            public static string RAM
            {
                get
                {
                    string bytes = ReadWmi("Win32_ComputerSystem", "TotalPhysicalMemory");
                    long value;
                    if (bytes == null || !long.TryParse(bytes, out value))
                        value = ReadMemInfo();
                    return value > 0 ? string.Format(CultureInfo.InvariantCulture, "{0} MB", value / (1024 * 1024)) : string.Empty;
                }
            }

            public static string OS
            {
                get { return Environment.OSVersion.VersionString + (Environment.Is64BitOperatingSystem ? " (64 bit)" : " (32 bit)"); }
            }

            private static string ReadWmi(string className, string propertyName)
            {
                try
                {
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT " + propertyName + " FROM " + className))
                        foreach (ManagementBaseObject mo in searcher.Get())
                            return Convert.ToString(mo[propertyName], CultureInfo.InvariantCulture).Trim();
                }
                catch (Exception) { }
                return null;
            }

            /// <summary>Total memory in bytes from /proc/meminfo (where there is no WMI).</summary>
            private static long ReadMemInfo()
            {
                try
                {
                    foreach (string line in File.ReadAllLines("/proc/meminfo"))
                    {
                        Match m = Regex.Match(line, @"^MemTotal:\s+(\d+)\s+kB");
                        if (m.Success)
                            return long.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture) * 1024;
                    }
                }
                catch (Exception) { }
                return 0;
            }
        }

        #endregion

        #region Texts, numbers and addresses

        /// <summary>
        /// Sets the UI culture of this thread and gives back the one it had.
        /// </summary>
        public static CultureInfo SetUICulture(CultureInfo culture)
        {
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = culture;
            return old;
        }

        /// <summary>
        /// Keeps the first maxLines lines of the text and ends it with "..." when lines were cut.
        /// </summary>
        public static string CutLineCount(string text, int maxLines)
        {
            if (string.IsNullOrEmpty(text) || maxLines <= 0)
                return text;
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            if (lines.Length <= maxLines)
                return text;
            return string.Join(Environment.NewLine, lines, 0, maxLines) + Environment.NewLine + "...";
        }

        /// <summary>
        /// Signal name as an identifier of the A2L/XCP files: characters other than letters, digits
        /// and '_' become '_', and a name starting with a digit gets a leading '_'. Null gives "".
        /// </summary>
        public static string GetAdaptedSignalName(string signalName)
        {
            if (string.IsNullOrEmpty(signalName))
                return signalName;
            StringBuilder sb = new StringBuilder(signalName.Length + 1);
            foreach (char c in signalName)
                sb.Append((c < 128 && char.IsLetterOrDigit(c)) || c == '_' ? c : '_');
            if (char.IsDigit(sb[0]))
                sb.Insert(0, '_');
            return sb.ToString();
        }

        /// <summary>
        /// UUID of a module reference: a reference that holds a UUID (ulong, or its hex text with or
        /// without "0x" or "UUID=") gives it; none (null, 0, empty) gives the given module's own UUID.
        /// </summary>
        public static ulong GetUuid(object moduleReference, ulong ownUuid)
        {
            if (moduleReference == null)
                return ownUuid;
            if (moduleReference is ulong)
                return (ulong)moduleReference == 0 ? ownUuid : (ulong)moduleReference;
            string text = Convert.ToString(moduleReference, CultureInfo.InvariantCulture).Trim();
            if (text.StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(5);
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(2);
            ulong uuid;
            if (text.Length > 0 && ulong.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uuid) && uuid != 0)
                return uuid;
            return ownUuid;
        }

        /// <summary>
        /// True for a dotted IPv4 address (four numbers 0..255).
        /// </summary>
        public static bool IsIpValid(string ip)
        {
            if (string.IsNullOrEmpty(ip))
                return false;
            return Regex.IsMatch(ip.Trim(), @"^(?:(?:25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])\.){3}(?:25[0-5]|2[0-4][0-9]|1[0-9][0-9]|[1-9]?[0-9])$");
        }

        /// <summary>
        /// True for a valid IPv4 subnet mask: a dotted address whose bits are ones followed by zeros
        /// (255.255.255.0 is one, 255.0.255.0 is not).
        /// </summary>
        public static bool IsSubnetMaskValid(string mask)
        {
            if (!IsIpValid(mask))
                return false;
            uint bits = 0;
            foreach (string part in mask.Trim().Split('.'))
                bits = (bits << 8) | uint.Parse(part, CultureInfo.InvariantCulture);
            uint inverted = ~bits;
            // ones then zeros: the inverted mask plus one is a power of two
            return (inverted & (inverted + 1)) == 0;
        }

        /// <summary>
        /// IPv4 address of this computer's network adapter that reaches the module: the adapter with
        /// the given MAC address (12 hex digits) when there is one, else the adapter whose subnet holds
        /// the module's address. Empty when none fits.
        /// </summary>
        public static string GetNetworAdapterIp(string macAddress, string moduleIp, string subnetMask)
        {
            IPAddress module;
            IPAddress.TryParse(moduleIp ?? string.Empty, out module);
            string sameSubnet = string.Empty;
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                string mac = nic.GetPhysicalAddress().ToString();
                foreach (UnicastIPAddressInformation ua in nic.GetIPProperties().UnicastAddresses)
                {
                    if (ua.Address.AddressFamily != AddressFamily.InterNetwork)
                        continue;
                    if (!string.IsNullOrEmpty(macAddress) && string.Equals(mac, macAddress, StringComparison.OrdinalIgnoreCase))
                        return ua.Address.ToString();
                    if (module != null && sameSubnet.Length == 0)
                    {
                        IPAddress mask = ua.IPv4Mask;
                        IPAddress moduleMask;
                        if ((mask == null || mask.Equals(IPAddress.Any)) && IPAddress.TryParse(subnetMask ?? string.Empty, out moduleMask))
                            mask = moduleMask;
                        if (mask != null && IsInSameSubnet(ua.Address, module, mask))
                            sameSubnet = ua.Address.ToString();
                    }
                }
            }
            return sameSubnet;
        }

        private static bool IsInSameSubnet(IPAddress a, IPAddress b, IPAddress mask)
        {
            byte[] ab = a.GetAddressBytes(), bb = b.GetAddressBytes(), mb = mask.GetAddressBytes();
            if (ab.Length != bb.Length || ab.Length != mb.Length)
                return false;
            for (int i = 0; i < ab.Length; i++)
                if ((ab[i] & mb[i]) != (bb[i] & mb[i]))
                    return false;
            return true;
        }

        /// <summary>
        /// CAN bit rate text as the lists show it: "500 kBit/s", "1 MBit/s", "33.333 kBit/s".
        /// </summary>
        public static string GetBitRateText(double bitRate)
        {
            if (bitRate >= 1000000 && bitRate % 1000000 == 0)
                return string.Format(CultureInfo.InvariantCulture, "{0} MBit/s", bitRate / 1000000);
            if (bitRate >= 1000)
                return string.Format(CultureInfo.InvariantCulture, "{0:0.###} kBit/s", bitRate / 1000);
            return string.Format(CultureInfo.InvariantCulture, "{0:0.###} Bit/s", bitRate);
        }

        /// <summary>
        /// Reads a bit rate typed as "500k", "500 kBit/s", "1M", "1 MBit/s" or a plain number of bit/s
        /// (a plain number below 10000 counts as kBit/s). False for other text or a rate not above 0.
        /// </summary>
        public static bool TryParseBitRate(string text, out int bitRate)
        {
            bitRate = 0;
            if (string.IsNullOrEmpty(text))
                return false;
            Match m = Regex.Match(text.Trim(), @"^(?<v>\d+(?:[.,]\d+)?)\s*(?<u>[kKmM])?\s*(?:bit/s|Bit/s|BIT/S|bps|Bit|bit)?$");
            if (!m.Success)
                return false;
            double value = double.Parse(m.Groups["v"].Value.Replace(',', '.'), CultureInfo.InvariantCulture);
            string unit = m.Groups["u"].Value.ToLowerInvariant();
            if (unit == "m")
                value *= 1000000;
            else if (unit == "k" || value < 10000)
                value *= 1000;
            if (value <= 0 || value > int.MaxValue)
                return false;
            bitRate = (int)Math.Round(value);
            return true;
        }

        /// <summary>
        /// Reads the column widths stored as text ("120;80.5;40", also with ',' between numbers in an
        /// invariant layout). Unreadable entries become 0.
        /// </summary>
        public static float[] GetColWidthsArray(string widths)
        {
            if (string.IsNullOrEmpty(widths))
                return new float[0];
            string[] parts = widths.Split(new char[] { ';', '|' }, StringSplitOptions.RemoveEmptyEntries);
            float[] result = new float[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                float.TryParse(parts[i].Trim().Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out result[i]);
            return result;
        }

        /// <summary>
        /// Signal names from the clipboard text, one a line (cells of a copied column). True when the
        /// text is a single column (no tab in any line); names is never null.
        /// </summary>
        public static bool GetSignalNamesFromClipboard(out string[] names)
        {
            names = new string[0];
            string text = null;
            try
            {
                if (Clipboard.ContainsText())
                    text = Clipboard.GetText();
            }
            catch (Exception) { }
            if (string.IsNullOrEmpty(text))
                return false;
            List<string> lines = new List<string>(text.Replace("\r\n", "\n").Split('\n'));
            // the copied block ends with a line break
            if (lines.Count > 1 && lines[lines.Count - 1].Length == 0)
                lines.RemoveAt(lines.Count - 1);
            bool isSingleColumn = lines.TrueForAll(l => !l.Contains("\t"));
            names = lines.ConvertAll(l => l.Split('\t')[0].Trim()).ToArray();
            return isSingleColumn;
        }

        /// <summary>
        /// Pads tab-separated columns with tabs so the columns line up in a list box of the given
        /// font (list boxes show tabs at fixed stops).
        /// </summary>
        public static string[] FitTabSizes(string[] items, Graphics graphics, Font font)
        {
            if (items == null || items.Length == 0)
                return new string[0];
            float tabWidth = Math.Max(1f, graphics.MeasureString("\t", font).Width);
            if (tabWidth < 2f)
                tabWidth = TextRenderer.MeasureText(new string(' ', 8), font).Width;
            List<string[]> rows = new List<string[]>();
            int columns = 0;
            foreach (string item in items)
            {
                string[] cells = (item ?? string.Empty).Split('\t');
                rows.Add(cells);
                columns = Math.Max(columns, cells.Length);
            }
            float[] widths = new float[columns];
            foreach (string[] cells in rows)
                for (int c = 0; c < cells.Length - 1; c++)
                    widths[c] = Math.Max(widths[c], graphics.MeasureString(cells[c], font).Width);

            string[] result = new string[items.Length];
            for (int r = 0; r < rows.Count; r++)
            {
                StringBuilder sb = new StringBuilder();
                string[] cells = rows[r];
                for (int c = 0; c < cells.Length; c++)
                {
                    sb.Append(cells[c]);
                    if (c == cells.Length - 1)
                        break;
                    int stopsNeeded = (int)(widths[c] / tabWidth) + 1;
                    int stopsUsed = (int)(graphics.MeasureString(cells[c], font).Width / tabWidth);
                    sb.Append('\t', Math.Max(1, stopsNeeded - stopsUsed));
                }
                result[r] = sb.ToString();
            }
            return result;
        }

        #endregion

        #region Reflection and enums

        /// <summary>
        /// Writes a field that has no public setter (instance fields of the object's type or its
        /// bases).
        /// </summary>
        public static void SetPrivateFieldValue(object obj, string fieldName, object value)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo fi = type.GetField(fieldName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (fi != null)
                {
                    fi.SetValue(obj, value);
                    return;
                }
            }
            throw new ArgumentException(string.Format("Field {0} not found in {1}", fieldName, obj.GetType()), "fieldName");
        }

        /// <summary>
        /// Writes a property through its non-public (internal, private) setter.
        /// </summary>
        public static void SetInternalPropertyValue(object obj, string propertyName, object value)
        {
            if (obj == null)
                throw new ArgumentNullException("obj");
            for (Type type = obj.GetType(); type != null; type = type.BaseType)
            {
                PropertyInfo pi = type.GetProperty(propertyName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                MethodInfo setter = pi?.GetSetMethod(true);
                if (setter != null)
                {
                    setter.Invoke(obj, new object[] { value });
                    return;
                }
            }
            throw new ArgumentException(string.Format("Property {0} has no setter in {1}", propertyName, obj.GetType()), "propertyName");
        }

        public static bool IsNullableEnum(Type type)
        {
            Type underlying = type == null ? null : Nullable.GetUnderlyingType(type);
            return underlying != null && underlying.IsEnum;
        }

        /// <summary>
        /// First member of the enum that is not marked [Browsable(false)] (null for no enum).
        /// </summary>
        public static object GetFirstBrowsableEnumValue(Type enumType)
        {
            if (enumType == null || !enumType.IsEnum)
                return null;
            foreach (FieldInfo fi in enumType.GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                BrowsableAttribute browsable = (BrowsableAttribute)Attribute.GetCustomAttribute(fi, typeof(BrowsableAttribute));
                if (browsable == null || browsable.Browsable)
                    return fi.GetValue(null);
            }
            return null;
        }

        /// <summary>
        /// Display name of a property (its [DisplayName]/[LocalizedDisplayName], else its name).
        /// </summary>
        public static string GetLocalizedDisplayName(PropertyInfo property)
        {
            DisplayNameAttribute attribute = (DisplayNameAttribute)Attribute.GetCustomAttribute(property, typeof(DisplayNameAttribute), true);
            return attribute != null && !string.IsNullOrEmpty(attribute.DisplayName) ? attribute.DisplayName : property.Name;
        }

        public static string GetLocalizedDisplayName(PropertyDescriptor property)
        {
            return string.IsNullOrEmpty(property.DisplayName) ? property.Name : property.DisplayName;
        }

        public static string GetLocalizedPropertyDisplayName(Type type, string propertyName)
        {
            PropertyInfo property = type.GetProperty(propertyName);
            return property == null ? propertyName : GetLocalizedDisplayName(property);
        }

        #endregion

        #region Cursors, windows and power

        public static bool IsWaitCursor(this Control control)
        {
            return control != null ? control.Cursor == Cursors.WaitCursor || Cursor.Current == Cursors.WaitCursor : Cursor.Current == Cursors.WaitCursor;
        }

        public static void SetWaitCursor(this Control control)
        {
            Cursor.Current = Cursors.WaitCursor;
            if (control != null && !control.IsDisposed)
                control.Cursor = Cursors.WaitCursor;
        }

        public static void SetDefaultCursor(this Control control)
        {
            Cursor.Current = Cursors.Default;
            if (control != null && !control.IsDisposed)
                control.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Distance between the form's outer corner and its client area (frame and title bar), so
        /// client points can be turned into window points.
        /// </summary>
        public static Point GetClientOffset(Form form)
        {
            Point client = form.PointToScreen(Point.Empty);
            return new Point(client.X - form.Left, client.Y - form.Top);
        }

        /// <summary>
        /// Makes the control as wide as its text needs (at least its current width is kept when the
        /// text is short), keeping its height.
        /// </summary>
        public static void FitControlWidthToText(Control ctrl)
        {
            if (ctrl == null)
                return;
            Font font = ctrl.Font ?? ctrl.Parent?.Font ?? Control.DefaultFont;
            int width = TextRenderer.MeasureText(ctrl.Text ?? string.Empty, font).Width + 20;
            if (ctrl is ButtonX && ((ButtonX)ctrl).Image != null)
                width += ((ButtonX)ctrl).Image.Width + 4;
            ctrl.Width = Math.Max(ctrl.MinimumSize.Width > 0 ? ctrl.MinimumSize.Width : 75, width);
        }

        /// <summary>
        /// Sets the control's minimum size to the size it has, so a layout can't squeeze it.
        /// </summary>
        public static void SetMinimumSize(Control ctrl)
        {
            if (ctrl == null)
                return;
            RibbonBar bar = ctrl as RibbonBar;
            int width = bar != null ? Math.Max(ctrl.Width, bar.GetAutoSizeWidth()) : ctrl.Width;
            ctrl.MinimumSize = new Size(width, ctrl.Height);
        }

        /// <summary>
        /// Asks the system to stay awake (and keep the display on) while isRequired is true, so a
        /// running measurement isn't interrupted by power management.
        /// </summary>
        public static void ResetPowerManagementIdleTimer(bool isRequired)
        {
            if (!isRequired || Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;
            try
            {
                SetThreadExecutionState(ES_SYSTEM_REQUIRED | ES_DISPLAY_REQUIRED);
            }
            catch (Exception) { /* no power management here */ }
        }

        private const uint ES_SYSTEM_REQUIRED = 0x00000001;
        private const uint ES_DISPLAY_REQUIRED = 0x00000002;

        [DllImport("kernel32.dll")]
        private static extern uint SetThreadExecutionState(uint esFlags);

        /// <summary>
        /// Shows a short message as a balloon tip beside the control (closes itself).
        /// </summary>
        public static void ShowSmallMessage(Control owner, string text, eMessageType type)
        {
            ToolTip tip = new ToolTip();
            tip.IsBalloon = true;
            tip.ToolTipTitle = type.ToString();
            tip.ToolTipIcon = type == eMessageType.Error ? ToolTipIcon.Error : type == eMessageType.Warning ? ToolTipIcon.Warning : ToolTipIcon.Info;
            if (owner == null || owner.IsDisposed)
            {
                ShowMsgBox(text, type.ToString(), eMsgBoxButtons.OK, type == eMessageType.Error ? MessageBoxIcon.Error : MessageBoxIcon.Information);
                return;
            }
            tip.Show(text, owner, owner.Width / 3, owner.Height / 3, 5000);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 5500 };
            timer.Tick += (s, e) => { timer.Dispose(); tip.Dispose(); };
            timer.Start();
        }

        /// <summary>
        /// Shows a super tooltip for the control right away, below the mouse. width is the tooltip
        /// width (0: automatic).
        /// </summary>
        public static void ShowSuperTooltip(SuperTooltip superTooltip, Control control, string header, string body, string footer = null, int width = 0, Image image = null)
        {
            if (superTooltip == null || control == null)
                return;
            SuperTooltipInfo info = new SuperTooltipInfo(header, footer, body, image, null, eTooltipColor.Default);
            info.HeaderVisible = !string.IsNullOrEmpty(header);
            info.FooterVisible = !string.IsNullOrEmpty(footer);
            if (width > 0)
                info.CustomSize = new Size(width, 0);
            superTooltip.SetSuperTooltip(control, info);
            superTooltip.ShowTooltip(control, Control.MousePosition);
        }

        /// <summary>
        /// Colours a property grid like the menus of the current colour scheme.
        /// </summary>
        public static void SetPropertyGridColors(PropertyGrid propertyGrid, Office2007Renderer renderer)
        {
            if (propertyGrid == null || renderer == null)
                return;
            propertyGrid.BackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            propertyGrid.HelpBackColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            propertyGrid.ViewBackColor = renderer.ColorTable.Menu.FileColumnOneBackground;
            propertyGrid.LineColor = renderer.ColorTable.Menu.FileColumnTwoBackground;
            propertyGrid.CategoryForeColor = renderer.ColorTable.Form.Active.CaptionText;
        }

        /// <summary>
        /// True when the item or control (sender of a menu or click event), or one of its parents, is
        /// disabled, so the action must not run.
        /// </summary>
        public static bool IsOneParentDisabled(object sender)
        {
            BaseItem item = sender as BaseItem;
            while (item != null)
            {
                if (!item.Enabled)
                    return true;
                if (item.ContainerControl is Control && !((Control)item.ContainerControl).Enabled)
                    return true;
                item = item.Parent;
            }
            for (Control ctrl = sender as Control; ctrl != null; ctrl = ctrl.Parent)
                if (!ctrl.Enabled)
                    return true;
            return false;
        }

        /// <summary>
        /// Copies the tabs' shortcut items into the menu, so the tabs' keys also work through it: each
        /// tab with a shortcut gets a hidden menu entry that selects the tab.
        /// </summary>
        public static void DNBHackCopyShortcutItems(SubItemsCollection tabs, SubItemsCollection menuItems, SuperTabControl tabControl)
        {
            foreach (BaseItem tab in tabs)
            {
                if (tab.Shortcuts == null || tab.Shortcuts.Count == 0)
                    continue;
                ButtonItem shortcutItem = new ButtonItem("shortcut_" + tab.Name, tab.Text);
                shortcutItem.Visible = false;
                foreach (eShortcut shortcut in tab.Shortcuts)
                    shortcutItem.Shortcuts.Add(shortcut);
                BaseItem target = tab;
                shortcutItem.Click += (s, e) =>
                {
                    if (target is SuperTabItem)
                        tabControl.SelectedTab = (SuperTabItem)target;
                    else
                        target.RaiseClick();
                };
                menuItems.Add(shortcutItem);
            }
        }

        /// <summary>
        /// Adds a language entry after the English one for each known culture with a satellite folder
        /// beside the program (two-letter folder, as "de"). Each entry is a copy of the English entry
        /// with the culture name as Tag, and it clicks like the English entry.
        /// </summary>
        public static void CreateAdditionalLanguageEntries(ButtonItem englishItem, string[] knownCultureNames)
        {
            if (englishItem == null || englishItem.Parent == null || knownCultureNames == null)
                return;
            SubItemsCollection items = englishItem.Parent.SubItems;
            int index = items.IndexOf(englishItem);
            foreach (string cultureName in knownCultureNames)
            {
                CultureInfo ci;
                try
                {
                    ci = CultureInfo.GetCultureInfo(cultureName.Trim());
                }
                catch (Exception)
                {
                    continue;
                }
                if (ci.TwoLetterISOLanguageName == "en" || !Directory.Exists(Path.Combine(Application.StartupPath, ci.TwoLetterISOLanguageName)))
                    continue;
                ButtonItem item = (ButtonItem)englishItem.Clone();
                item.Name = "bi" + ci.Name.Replace("-", string.Empty);
                item.BeginGroup = false;
                item.Tag = ci.Name;
                int cut = ci.NativeName.IndexOf(" (", StringComparison.Ordinal);
                item.Text = cut > 0 ? ci.NativeName.Substring(0, cut) : ci.NativeName;
                CopyClickHandlers(englishItem, item);
                items.Insert(++index, item);
            }
        }

        /// <summary>
        /// Checks the language entry whose Tag is the culture name (the English entry when none fits).
        /// </summary>
        public static void MarkCurrentLanguage(SubItemsCollection items, string cultureName)
        {
            ButtonItem english = null;
            bool isFound = false;
            foreach (BaseItem item in items)
            {
                ButtonItem bi = item as ButtonItem;
                if (bi == null)
                    continue;
                bool isCurrent = !string.IsNullOrEmpty(cultureName) && string.Equals(bi.Tag as string, cultureName, StringComparison.OrdinalIgnoreCase);
                bi.Checked = isCurrent;
                isFound |= isCurrent;
                if (bi.Name == "biEnglish")
                    english = bi;
            }
            if (!isFound && english != null && !string.IsNullOrEmpty(cultureName) && cultureName.StartsWith("en", StringComparison.OrdinalIgnoreCase))
                english.Checked = true;
        }

        private static void CopyClickHandlers(BaseItem from, BaseItem to)
        {
            FieldInfo field = typeof(BaseItem).GetField("Click", BindingFlags.Instance | BindingFlags.NonPublic);
            EventHandler handlers = field?.GetValue(from) as EventHandler;
            if (handlers != null)
                to.Click += handlers;
        }

        #endregion

        #region Key press handlers

        /// <summary>
        /// KeyPress handler of integer inputs: lets digits, control keys and a leading '-' through.
        /// </summary>
        public static void HandleKeyPressIntegerValue(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
                return;
            if (e.KeyChar == '-' && GetSelectionStart(sender) == 0 && !GetText(sender).Contains("-"))
                return;
            e.Handled = true;
        }

        /// <summary>
        /// KeyPress handler of percentages: digits and control keys only (no sign).
        /// </summary>
        public static void HandleKeyPressIntegerPercentageValue(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
                return;
            e.Handled = true;
        }

        /// <summary>
        /// KeyPress handler of floating-point inputs: digits, control keys, one decimal separator of
        /// the current culture (a typed '.' or ',' becomes it), a leading '-' and an exponent 'e'/'E'.
        /// </summary>
        public static void HandleKeyPressDoubleValue(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
                return;
            string text = GetText(sender);
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            if ((e.KeyChar == '.' || e.KeyChar == ',') && separator.Length == 1)
            {
                if (!text.Contains(separator))
                {
                    e.KeyChar = separator[0];
                    return;
                }
            }
            else if (e.KeyChar == '-')
            {
                int pos = GetSelectionStart(sender);
                if (pos == 0 || (pos > 0 && pos <= text.Length && char.ToUpperInvariant(text[pos - 1]) == 'E'))
                    return;
            }
            else if ((e.KeyChar == 'e' || e.KeyChar == 'E') && text.Length > 0 && text.IndexOfAny(new[] { 'e', 'E' }) < 0)
                return;
            e.Handled = true;
        }

        private static string GetText(object sender)
        {
            if (sender is TextBoxItem)
                return ((TextBoxItem)sender).ControlText ?? string.Empty;
            if (sender is Control)
                return ((Control)sender).Text ?? string.Empty;
            if (sender is BaseItem)
                return ((BaseItem)sender).Text ?? string.Empty;
            return string.Empty;
        }

        private static int GetSelectionStart(object sender)
        {
            if (sender is TextBoxItem)
                return ((TextBoxItem)sender).TextBox.SelectionStart;
            if (sender is TextBoxBase)
                return ((TextBoxBase)sender).SelectionStart;
            return GetText(sender).Length;
        }

        #endregion

        #region Trees

        /// <summary>
        /// True when the collection has a checked node at any depth.
        /// </summary>
        public static bool HasCheckedNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
                if (node.Checked || HasCheckedNodes(node.Nodes))
                    return true;
            return false;
        }

        /// <summary>
        /// True when every node of the collection (its first level) is checked.
        /// </summary>
        public static bool AreAllFirstLevelNodesChecked(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
                if (!node.Checked)
                    return false;
            return nodes.Count > 0;
        }

        /// <summary>
        /// All checked nodes at any depth, in tree order.
        /// </summary>
        public static List<TreeNode> GetAllCheckedNodes(TreeNodeCollection nodes)
        {
            List<TreeNode> result = new List<TreeNode>();
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                    result.Add(node);
                result.AddRange(GetAllCheckedNodes(node.Nodes));
            }
            return result;
        }

        /// <summary>
        /// Unchecks the checked nodes in tree order, at most maxCount of them (the ones that were
        /// used); returns how many were unchecked.
        /// </summary>
        public static uint UnCheckNodes(TreeNodeCollection nodes, uint maxCount)
        {
            uint count = 0;
            foreach (TreeNode node in GetAllCheckedNodes(nodes))
            {
                if (count >= maxCount)
                    break;
                node.Checked = false;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Scrolls the selected node into view, in the middle of the tree when it was out of view.
        /// </summary>
        public static void EnsureNodeVisibleOrCentered(TreeView tv)
        {
            TreeNode node = tv?.SelectedNode;
            if (node == null)
                return;
            Rectangle bounds = node.Bounds;
            if (bounds.Top >= 0 && bounds.Bottom <= tv.ClientSize.Height)
                return;
            int visible = Math.Max(1, tv.ClientSize.Height / Math.Max(1, tv.ItemHeight));
            TreeNode top = node;
            for (int i = 0; i < visible / 2 && top.PrevVisibleNode != null; i++)
                top = top.PrevVisibleNode;
            tv.TopNode = top;
            node.EnsureVisible();
        }

        public static void ExpandAllTreeNodes(AdvTree tree)
        {
            if (tree == null)
                return;
            tree.BeginUpdate();
            foreach (Node node in tree.Nodes)
                node.ExpandAll();
            tree.EndUpdate();
        }

        /// <summary>
        /// Expands the tree but keeps the lowest level (nodes whose children have no children)
        /// collapsed, so the list shows the groups and not every leaf.
        /// </summary>
        public static void CollapseAllBottomLevelTreeNodes(AdvTree tree)
        {
            if (tree == null)
                return;
            tree.BeginUpdate();
            foreach (Node node in tree.Nodes)
                CollapseBottomLevel(node);
            tree.EndUpdate();
        }

        private static void CollapseBottomLevel(Node node)
        {
            bool hasGrandChildren = false;
            foreach (Node child in node.Nodes)
                hasGrandChildren |= child.Nodes.Count > 0;
            if (!hasGrandChildren)
            {
                node.Collapse();
                return;
            }
            node.Expand();
            foreach (Node child in node.Nodes)
                CollapseBottomLevel(child);
        }

        /// <summary>
        /// Selects the first node named nodeName (searching the whole tree) and scrolls it into view.
        /// False when there is none.
        /// </summary>
        public static bool SelectNodeAndEnsureVisible(AdvTree tree, string nodeName)
        {
            if (tree == null || string.IsNullOrEmpty(nodeName))
                return false;
            Node node = FindNodeByName(tree.Nodes, nodeName);
            if (node == null)
                return false;
            tree.SelectedNode = node;
            node.EnsureVisible();
            return true;
        }

        private static Node FindNodeByName(NodeCollection nodes, string name)
        {
            foreach (Node node in nodes)
            {
                if (node.Name == name)
                    return node;
                Node found = FindNodeByName(node.Nodes, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// True when the mouse x position lies on the node's check box.
        /// </summary>
        public static bool IsMouseOverCheckBox(Node node, int mouseX)
        {
            if (node == null || !node.CheckBoxVisible)
                return false;
            Rectangle box = node.CheckBoxBounds;
            return mouseX >= box.Left && mouseX <= box.Right;
        }

        /// <summary>
        /// Takes the hosted controls off the nodes (all depths) and disposes them, so the tree can be
        /// cleared without keeping them alive.
        /// </summary>
        public static void RemoveControlHosting(NodeCollection nodes)
        {
            foreach (Node node in nodes)
            {
                RemoveControlHosting(node.Nodes);
                foreach (Cell cell in node.Cells)
                {
                    Control hosted = cell.HostedControl;
                    if (hosted != null)
                    {
                        cell.HostedControl = null;
                        hosted.Dispose();
                    }
                }
                if (node.HostedControl != null)
                {
                    Control hosted = node.HostedControl;
                    node.HostedControl = null;
                    hosted.Dispose();
                }
            }
        }

        #endregion

        #region Grid

        /// <summary>
        /// Creates a grid with one sheet, named name, docked (Fill) into parent when there is one;
        /// the two delegates then set its properties and hook its events.
        /// </summary>
        public static FpSpread CreateGrid(string name, Control parent, Action<FpSpread> setGridProperties, Action<FpSpread> setGridEvents)
        {
            FpSpread grid = new FpSpread();
            ((ISupportInitialize)grid).BeginInit();
            grid.Name = name;
            grid.Dock = DockStyle.Fill;
            grid.BorderStyle = BorderStyle.None;
            grid.HorizontalScrollBarPolicy = ScrollBarPolicy.AsNeeded;
            grid.VerticalScrollBarPolicy = ScrollBarPolicy.AsNeeded;
            if (grid.Sheets.Count == 0)
                grid.Sheets.Add(new SheetView());
            if (parent != null)
                parent.Controls.Add(grid);
            setGridProperties?.Invoke(grid);
            setGridEvents?.Invoke(grid);
            ((ISupportInitialize)grid).EndInit();
            return grid;
        }

        /// <summary>
        /// Prepares a sheet: columnCount columns and rowCount rows, no row header, the header renderer
        /// on the column header; then initSheetView sets the rest.
        /// </summary>
        public static void InitSheetView(SheetView sheetView, IRenderer headerRenderer, int columnCount, int rowCount, Action<SheetView> initSheetView)
        {
            sheetView.Reset();
            sheetView.ColumnCount = columnCount;
            sheetView.RowCount = rowCount;
            sheetView.RowHeader.Visible = false;
            sheetView.ColumnHeader.Visible = true;
            if (headerRenderer != null)
            {
                sheetView.ColumnHeader.DefaultStyle.Renderer = headerRenderer;
                sheetView.SheetCornerStyle.Renderer = headerRenderer;
            }
            sheetView.SelectionPolicy = SelectionPolicy.MultiRange;
            sheetView.OperationMode = OperationMode.Normal;
            initSheetView?.Invoke(sheetView);
        }

        /// <summary>
        /// Colours the grid like the forms of the current scheme (none: system colours).
        /// </summary>
        public static void SetGridColor(FpSpread grid, Office2007Renderer renderer)
        {
            if (grid == null)
                return;
            Color back = renderer != null ? renderer.ColorTable.Form.BackColor : SystemColors.Control;
            Color header = renderer != null ? renderer.ColorTable.Menu.FileColumnTwoBackground : SystemColors.Control;
            grid.BackColor = back;
            foreach (SheetView sheet in grid.Sheets)
            {
                sheet.GrayAreaBackColor = back;
                sheet.ColumnHeader.DefaultStyle.BackColor = header;
                sheet.SheetCornerStyle.BackColor = header;
                sheet.SelectionBackColor = renderer != null ? renderer.ColorTable.AdvTree.Selection.FullRowSelect.Fill.Color1 : SystemColors.Highlight;
            }
        }

        /// <summary>
        /// Width the column needs for its widest cell (header included) plus margin.
        /// </summary>
        public static float GetAlignedColumnWidth(FpSpread grid, SheetView sheetView, int column, int margin = 10)
        {
            float width = sheetView.GetPreferredColumnWidth(column);
            return Math.Max(width, 0) + margin;
        }

        /// <summary>
        /// Cell ranges of all selections; the active cell when nothing is selected. Whole rows or
        /// columns (-1 in the selection) are spelled out to the sheet's size.
        /// </summary>
        public static CellRange[] GetAllSelectedCellRanges(this SheetView sheetView)
        {
            List<CellRange> ranges = new List<CellRange>();
            foreach (CellRange cr in sheetView.GetSelections())
            {
                int row = cr.Row < 0 ? 0 : cr.Row;
                int rowCount = cr.Row < 0 ? sheetView.RowCount : cr.RowCount;
                int column = cr.Column < 0 ? 0 : cr.Column;
                int columnCount = cr.Column < 0 ? sheetView.ColumnCount : cr.ColumnCount;
                ranges.Add(new CellRange(row, column, rowCount, columnCount));
            }
            if (ranges.Count == 0 && sheetView.ActiveRowIndex >= 0)
                ranges.Add(new CellRange(sheetView.ActiveRowIndex, Math.Max(0, sheetView.ActiveColumnIndex), 1, 1));
            return ranges.ToArray();
        }

        /// <summary>
        /// The visible rows touched by a selection (the active row when nothing is selected), each
        /// once, top down. With more than one row, multipleSettingsBegin runs first (batch edit).
        /// </summary>
        public static IEnumerable<Row> GetAllSelectedRows(this SheetView sheetView, Action multipleSettingsBegin = null)
        {
            return GetRowsOfRanges(sheetView, GetAllSelectedCellRanges(sheetView), multipleSettingsBegin);
        }

        /// <summary>
        /// The visible rows touched by the given ranges (of GetAllSelectedCellRanges; null: the
        /// selection), each once, top down; with more than one row multipleSettingsBegin runs first.
        /// (Generic only so that a null second argument means the overload above.)
        /// </summary>
        public static IEnumerable<Row> GetAllSelectedRows<TRange>(this SheetView sheetView, TRange[] ranges, Action multipleSettingsBegin = null) where TRange : CellRange
        {
            return GetRowsOfRanges(sheetView, ranges ?? GetAllSelectedCellRanges(sheetView), multipleSettingsBegin);
        }

        private static IEnumerable<Row> GetRowsOfRanges(SheetView sheetView, CellRange[] ranges, Action multipleSettingsBegin)
        {
            SortedSet<int> rowNumbers = new SortedSet<int>();
            foreach (CellRange cr in ranges)
                for (int r = cr.Row; r < cr.Row + cr.RowCount && r < sheetView.RowCount; r++)
                    if (sheetView.Rows[r].Visible)
                        rowNumbers.Add(r);
            List<Row> rows = new List<Row>();
            foreach (int r in rowNumbers)
                rows.Add(sheetView.Rows[r]);
            if (rows.Count > 1)
                multipleSettingsBegin?.Invoke();
            return rows;
        }

        /// <summary>
        /// Lowest row number of all selections (-1 when nothing is selected).
        /// </summary>
        public static int GetTopmostRowNoOfAllSelections(SheetView sheetView)
        {
            int top = -1;
            foreach (CellRange cr in GetAllSelectedCellRanges(sheetView))
                if (top < 0 || cr.Row < top)
                    top = cr.Row;
            return top;
        }

        /// <summary>
        /// True when exactly one whole row is selected (and nothing else).
        /// </summary>
        public static bool IsOneSingleFullRowSelected(SheetView sheetView)
        {
            CellRange[] selections = sheetView.GetSelections();
            if (selections.Length != 1)
                return false;
            CellRange cr = selections[0];
            bool isWholeRow = cr.Column < 0 || (cr.Column == 0 && cr.ColumnCount >= sheetView.ColumnCount);
            return isWholeRow && cr.Row >= 0 && cr.RowCount == 1;
        }

        /// <summary>
        /// Repaints the cells of the column in the rows shown now.
        /// </summary>
        public static void InvalidateVisibleCellsOfColumn(FpSpread grid, int column)
        {
            if (grid == null || grid.IsDisposed || column < 0 || column >= grid.ActiveSheet.ColumnCount)
                return;
            grid.Invalidate();
        }

        #endregion

        /// <summary>
        /// Program that started the main program (command line); changes what is saved or asked on
        /// closing.
        /// </summary>
        public enum eCaller
        {
            None,
            Matrix,
            eSensEdit
        }

        /// <summary>
        /// Adds command-line specific attributes to this class during runtime.
        /// </summary>
        public static class CommandLineArgs
        {

            public static string UUIDs = string.Empty;
            static string m_IPs = string.Empty;
            public static string CustomDirForFirmwareFiles = string.Empty;
            public static bool ShowTime = false;
            public static bool ShowAdvancedOptions = false;

            public static bool CheckControllerVersion = true;
            public static bool withFPGA = false;
            public static bool ScanAllDevices = false;
            public static bool PPC_IndividuallyUdate = false;

            /// <summary>
            /// Starts at 1, the lowest value the RepeatDownload setter allows.
            /// </summary>
            static uint m_RepeatDownload = 1;

            public static bool AutoStart = false;
            public static bool forceupdate = false; // 20191120
            public static string forceCultureSetting = null; // 20200603

            // switches of the main program (010) and its add-ins
            /// <summary>Do not scan for modules at start.</summary>
            public static bool DontScan = false;
            /// <summary>No measured values in the channel table (only the scope measures).</summary>
            public static bool NoTableDAQ = false;
            /// <summary>Development options (extra menu entries and log levels).</summary>
            public static bool SELDAVIKRnD = false;
            /// <summary>Shows the MX460 and connector-source options that are hidden otherwise.</summary>
            public static bool IXVIVAN = false;
            /// <summary>Offers the connector type "off".</summary>
            public static bool AllowOff = false;
            /// <summary>Scope time axis in absolute time.</summary>
            public static bool AbsScopeTime = false;
            /// <summary>Hides the sample-rate-domain property.</summary>
            public static bool HideSampleRateDomain = false;
            /// <summary>The rigging add-in stores each written TEDS as a file (in the log folder).</summary>
            public static bool StoreTedFile = false;
            /// <summary>File the module settings are offered to be saved in on closing (empty: none).</summary>
            public static string StoreOnCloseName = string.Empty;
            /// <summary>Program that started this one.</summary>
            public static eCaller Caller = eCaller.None;

            /// <summary>
            /// Gets or sets IP addresses of client-devices which can be seperated by a ";".
            /// </summary>
            public static string IPs
            {
                get { return CommandLineArgs.m_IPs; }
                set
                {
                    // Null or empty input is ignored and keeps the previous list.
                    if (String.IsNullOrEmpty(value))
                        return;

                    string[] ips = value.Replace(" ", String.Empty).Split(';');
                    string regExpPattern1 = @"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$",
                           regExpPattern2 = @"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)-(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)|)$",
                           regExpPattern3 = @"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}\*$";

                    foreach (string s in ips)
                    {
                        if (Regex.IsMatch(s, regExpPattern1) || // all static ip addresses
                           Regex.IsMatch(s, regExpPattern2) || // ip range
                           Regex.IsMatch(s, regExpPattern3) || // wild card ip address 'xxx.*'
                           s.Equals("localhost")               // localhost
                       )
                            continue;
                        else
                        {
                            // The resource text takes the rejected entry as its first format
                            // argument.
                            string msg = String.Format(Common_Resources.There_are_only_the_following_patterns_allowed, s);
                            throw new ArgumentException(msg);
                        }
                    }
                    CommandLineArgs.m_IPs = String.Join(";", ips);// prevents empty elements in the string 
                }
            }

            private static string m_FirmwareZipFiles;
            public static string FirmwareZipFile
            {
                get { return m_FirmwareZipFiles; }
                set { m_FirmwareZipFiles = value; }
            }


            public static uint RepeatDownload
            {
                get { return m_RepeatDownload; }
                set
                {
                    // Being unsigned, only 0 falls below the minimum and is raised to 1.
                    if (value < 1)  // lowest allowed value: 1
                        value = 1;
                    m_RepeatDownload = value;
                }
            }
        }
    }
}
