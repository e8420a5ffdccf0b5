/*
 * A DotNetBar list item made of an entry button, showing a 32-pixel image and a name with an
 * optional grey second line, and a pin button beside it. Clicking the entry raises Click; clicking
 * the pin toggles IsPinned, which swaps the pin image and raises PinnedStateChanged. Text and
 * Text2 feed SetText, which also builds the tooltip; ToString returns that tooltip, and equality,
 * hashing and string conversion all go through it. The ordering operators compare the base text
 * instead.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;

using Drawing = System.Drawing;
using DrawingImaging = System.Drawing.Imaging;

namespace SELDAVIK.Modules
{
    public class PinnedEntry : ItemContainer
    {
        /// <summary>
        /// {0} is Text and {1} is Text2, placed on a smaller grey second line through DotNetBar
        /// text markup.
        /// </summary>
        private const string c_TextFormat = "{0}<br/>\r\n<font size=\"-1\" color=\"#6F6F6F\">{1}</font>";

        public event EventHandler Click;
        public event EventHandler PinnedStateChanged;

        /// <summary>
        /// Re-entrancy guard: a nested call while biEntry is being resized returns at once.
        /// </summary>
        private bool m_IsExternalSizeChanging = false;
        private bool m_IsPinned = false;
        private string m_Text2;

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Drawing.Image imgPinned;
        private Drawing.Image imgUnpinned;
        private ButtonItem biEntry;
        private ButtonItem biPin;

        #region Public stuff

        /// <summary>
        /// Setting Image to null draws an empty transparent bitmap, so entries without an icon keep
        /// the same text indent.
        /// </summary>
        public PinnedEntry()
            : base()
        {
            InitializeComponent();

            this.Image = null;
            this.biPin.Image = imgUnpinned;
        }

        /// <summary>
        /// The getter returns the composed padded bitmap, not the image that was assigned.
        /// </summary>
        public Drawing.Image Image
        {
            get { return this.biEntry.Image; }
            set
            {
                Drawing.Image imgEntry = value;
                DrawScaledCenteredEntryImage(imgEntry);
            }
        }

        public bool IsPinned
        {
            get { return m_IsPinned; }
            set
            {
                // Assigning the current value changes nothing and raises no event.
                if (m_IsPinned != value)
                {
                    m_IsPinned = value;
                    this.biPin.Image = value ? imgPinned : imgUnpinned;
                    OnPinnedStateChanged();
                }
            }
        }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                SetText();
            }
        }

        public string Text2
        {
            get { return m_Text2; }
            set
            {
                m_Text2 = value;
                SetText();
            }
        }

        #endregion

        #region Comparison and inequality operators

        public static bool operator ==(PinnedEntry entry, object obj)
        {
            // Equality with any object goes through Equals, so it compares tooltip text; a null
            // entry equals only null.
            if ((object)entry != null)
                return entry.Equals(obj);
            return obj == null;
        }

        public static bool operator !=(PinnedEntry entry, object obj)
        {
            if ((object)entry != null)
                return !entry.Equals(obj);
            return obj != null;
        }

        /// <summary>
        /// Greater than operator
        /// </summary>
        public static bool operator >(PinnedEntry entry, object obj)
        {
            // Orders by the base text with culture-sensitive String.CompareTo; other objects are
            // compared by ToString. A null right operand counts as smaller than any entry, and a
            // null left operand makes < and <= true and > and >= false.
            if ((object)entry != null)
            {
                if (obj is PinnedEntry)
                    return entry.m_Text.CompareTo((obj as PinnedEntry).m_Text) > 0;
                else if (obj == null)
                    return true;
                else
                    return entry.m_Text.CompareTo(obj.ToString()) > 0;
            }
            return false;
        }

        /// <summary>
        /// Greater than or equal operator
        /// </summary>
        public static bool operator >=(PinnedEntry entry, object obj)
        {
            if ((object)entry != null)
            {
                if (obj is PinnedEntry)
                    return entry.m_Text.CompareTo((obj as PinnedEntry).m_Text) >= 0;
                else if (obj == null)
                    return true;
                else
                    return entry.m_Text.CompareTo(obj.ToString()) >= 0;
            }
            return false;
        }

        /// <summary>
        /// Less than operator
        /// </summary>
        public static bool operator <(PinnedEntry entry, object obj)
        {
            if ((object)entry != null)
            {
                if (obj is PinnedEntry)
                    return entry.m_Text.CompareTo((obj as PinnedEntry).m_Text) < 0;
                else if (obj == null)
                    return false;
                else
                    return entry.m_Text.CompareTo(obj.ToString()) < 0;
            }
            return true;
        }

        /// <summary>
        /// Less than or equal operator
        /// </summary>
        public static bool operator <=(PinnedEntry entry, object obj)
        {
            if ((object)entry != null)
            {
                if (obj is PinnedEntry)
                    return entry.m_Text.CompareTo((obj as PinnedEntry).m_Text) <= 0;
                else if (obj == null)
                    return false;
                else
                    return entry.m_Text.CompareTo(obj.ToString()) <= 0;
            }
            return true;
        }

        /// <summary>
        /// Gives the tooltip text: the plain name, or the path built from Text2 and Text.
        /// </summary>
        public static implicit operator string(PinnedEntry entry)
        {
            return entry.ToString();
        }

        #endregion

        #region Event handlers

        protected override void OnExternalSizeChange()
        {
            if (m_IsExternalSizeChanging)
                return;

            m_IsExternalSizeChanging = true;
            try
            {
                // 24 pixels go to the pin button, with a floor of 150; e.g. width 300 with spacing
                // 4 gives 272.
                int width = Math.Max(150, this.Size.Width - 24 - this.ItemSpacing);             // 24 = width of biPin
                this.biEntry.FixedSize = new Drawing.Size(width, this.biEntry.Size.Height);
                Refresh();
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Trace, 0, @"PinnedEntry.OnExternalSizeChange() - {0}: {1}", ex.GetType().Name, ex.Message);
            }
            // Errors are only logged, and the guard is cleared again before the base handler runs.
            m_IsExternalSizeChanging = false;
            base.OnExternalSizeChange();
        }

        private void OnPinnedStateChanged()
        {
            EventHandler handler = this.PinnedStateChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        #endregion

        #region Private stuff

        private void biPin_Click(object sender, EventArgs e)
        {
            this.IsPinned = !this.IsPinned;
        }

        private void biEntry_Click(object sender, EventArgs e)
        {
            EventHandler handler = this.Click;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Without Text2 both text and tooltip are the plain Text; with it, the tooltip becomes a
        /// path, e.g. Text2 "data" and Text "run1.xml" give "data\run1.xml" on Windows.
        /// </summary>
        private void SetText()
        {
            if (string.IsNullOrEmpty(m_Text2))
            {
                this.biEntry.Text = base.Text;
                this.biEntry.Tooltip = base.Text;
            }
            else
            {
                this.biEntry.Text = string.Format(c_TextFormat, base.Text, m_Text2);
                this.biEntry.Tooltip = Path.Combine(m_Text2, base.Text);
            }
        }

        /// Draws a given Image centered into this.Image of the PinnedEntry,
        /// scaled down to fit only if it is larger than 32 x 32
        private void DrawScaledCenteredEntryImage(Drawing.Image image)
        {
            try
            {
                // Width adds the button's horizontal padding to the 32-pixel icon area; centering
                // below is measured within the first 32 pixels only.
                this.biEntry.Image = new Drawing.Bitmap(32 + this.biEntry.ImagePaddingHorizontal, 32, DrawingImaging.PixelFormat.Format32bppArgb);
                {
                    using (Drawing.Graphics g = Drawing.Graphics.FromImage(this.biEntry.Image))
                    {
                        g.Clear(Drawing.Color.Transparent);
                        if (image != null)
                        {
                            // Small images are centered unscaled, e.g. 20x10 is drawn at offset
                            // (6, 11).
                            if ((image.Width <= 32) && (image.Height <= 32))
                                g.DrawImageUnscaled(image, (32 - image.Width) / 2, (32 - image.Height) / 2, image.Width, image.Height);
                            else
                            {
                                int offsetX = 0;
                                int offsetY = 0;
                                int width = 32;
                                int height = 32;
                                // Wide images fill the width: 64x32 has ratio 2, giving height 16
                                // and offsetY 8. Tall images fill the height: 16x64 gives width 8
                                // and offsetX 12. Large square images fill 32x32.
                                if (image.Width > image.Height)
                                {   // planar Image
                                    float heightToWidthRatio = (float)image.Width / image.Height;
                                    height = (int)(32 / heightToWidthRatio);
                                    offsetY = (32 - height) / 2;
                                }
                                else if (image.Width < image.Height)
                                {   // portrait Image
                                    float WidthToHeightRatio = (float)image.Width / image.Height;
                                    width = (int)(32 * WidthToHeightRatio);
                                    offsetX = (32 - width) / 2;
                                }
                                g.DrawImage(image, offsetX, offsetY, width, height);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CUtil.WriteLog(CUtil.eTraceType.Trace, 0, @"PinnedEntry.DrawScaledCenteredEntryImage() - {0}: {1}", ex.GetType().Name, ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Because the hash follows Text and Text2, changing either while the entry is a key in a
        /// hash-based collection leaves it under its old hash.
        /// </summary>
        public override string ToString()
        {
            return this.biEntry.Tooltip;
        }

        public override bool Equals(object obj)
        {
            // Entries and strings compare by ordinal tooltip text; any other object falls back to
            // base.Equals.
            if (obj is PinnedEntry)
                return (string)this == (string)(obj as PinnedEntry);
            else if (obj is string)
                return (string)this == (string)obj;
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.ToString().GetHashCode();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PinnedEntry));
            this.imgPinned = null;
            this.imgUnpinned = null;
            this.biEntry = new ButtonItem();
            this.biPin = new ButtonItem();
            //
            // imgPinned
            //
            this.imgPinned = (Drawing.Image)(resources.GetObject("imgPinned.Image"));
            //
            // imgUnpinned
            //
            this.imgUnpinned = (Drawing.Image)(resources.GetObject("imgUnpinned.Image"));
            //
            // biEntry
            //
            this.biEntry.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biEntry.Click += new EventHandler(this.biEntry_Click);
            this.biEntry.Name = "biEntry";
            this.biEntry.ShowSubItems = false;
            this.biEntry.Stretch = true;
            this.biEntry.Text = "file<br/>\r\n<font color=\"#6F6F6F\">folder</font>";
            //
            // biPin
            //
            this.biPin.Click += new EventHandler(this.biPin_Click);
            this.biPin.Image = (Drawing.Image)(resources.GetObject("imgUnpinned.Image"));
            this.biPin.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.biPin.Name = "biPin";
            this.biPin.Tag = false;
            this.biPin.Text = "Pin";
            //
            // PinnedEntry
            //
            this.BackgroundStyle.Class = "";
            this.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;

            this.SubItems.AddRange(new BaseItem[] { this.biEntry, this.biPin });
        }

        #endregion
    }
}
