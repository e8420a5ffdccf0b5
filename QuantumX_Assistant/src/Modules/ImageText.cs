/*
 * Holds an optional image, a text and a foreground colour as one cell value. ToString returns only
 * the text, and CompareTo orders values by text alone, so the image and colour play no part in
 * sorting. Clone makes a new ImageText that refers to the same Image object rather than a copy of
 * it.
 */
using System;
using System.Drawing;

namespace SELDAVIK.Modules
{
    public class ImageText : ICloneable, IComparable
    {
        private Image m_Image;

        private string m_Text;

        private Color m_ForeColor;

        public Image Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                m_Image = value;
            }
        }

        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
            }
        }

        public Color ForeColor
        {
            get
            {
                return m_ForeColor;
            }
            set
            {
                m_ForeColor = value;
            }
        }

        /// <summary>
        /// The defaults are no image, an empty string and Color.Empty.
        /// </summary>
        public ImageText()
            : this(null, string.Empty, Color.Empty)
        {
        }

        public ImageText(Image image)
            : this(image, string.Empty, Color.Empty)
        {
        }

        public ImageText(string text)
            : this(null, text, Color.Empty)
        {
        }

        public ImageText(Image image, string text)
            : this(image, text, Color.Empty)
        {
        }

        public ImageText(Image image, string text, Color foreColor)
        {
            m_Image = image;
            m_Text = text;
            m_ForeColor = foreColor;
        }

        public override string ToString()
        {
            return m_Text;
        }

        public object Clone()
        {
            return new ImageText(m_Image, m_Text, m_ForeColor);
        }

        /// <summary>
        /// Any argument that is not an ImageText, including null, makes this instance sort after
        /// it. String.Compare uses the current culture's comparison rules.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (!(obj is ImageText imageText))
            {
                return 1;
            }
            // A null Text sorts before any other text.
            return String.Compare(m_Text, imageText.Text);
        }

        /// <summary>
        /// Unlike Clone, this changes the instance in place, so every holder of this reference sees
        /// the new values.
        /// </summary>
        public void SetProperties(Image image, string text, Color foreColor)
        {
            m_Image = image;
            m_Text = text;
            m_ForeColor = foreColor;
        }
    }
}
