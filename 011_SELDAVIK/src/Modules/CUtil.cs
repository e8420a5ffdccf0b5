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
using SELDAVIK.XUpdater.GUI;
using DevComponents.DotNetBar;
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
            string sAppPath = Path.GetDirectoryName(sCodeBase).Replace("file:\\", "");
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

        public static DialogResult ShowMsgBox(string text, string caption, eMsgBoxButtons buttons)
        {
            return frmMsgBox.ShowDialog(text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult ShowMsgBox(string text, string caption, eMsgBoxButtons buttons, MessageBoxIcon icon)
        {
            return frmMsgBox.ShowDialog(text, caption, buttons, icon);
        }

        internal static void setPropertyGrid_SplitterWidth(PropertyGrid propertyGrid, int Width)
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


        internal static int getPropertyGrid_SplitterWidth(PropertyGrid propertyGrid)
        {

            Type propertyGridType;
            if (propertyGrid.GetType() == typeof(PropertyGrid))
                propertyGridType = propertyGrid.GetType();
            else
                propertyGridType = propertyGrid.GetType().BaseType;

            BindingFlags getFieldFlals = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            FieldInfo internalgridViewFieldInfo = propertyGridType.GetField("gridView", getFieldFlals);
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

                    if (mid == high)
                    {
                        finalStartIndex = mid;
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
                            string msg = String.Format(frmDialogScan_Resources.There_are_only_the_following_patterns_allowed, s);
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
