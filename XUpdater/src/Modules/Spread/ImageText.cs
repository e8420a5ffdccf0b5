using System;
using System.Drawing;

namespace SELDAVIK.Modules.Spread
{
	/// <summary>
	/// Holds an image and the text.
	/// </summary>
	public class ImageText : ICloneable, IComparable
	{
		#region Data

		/// <summary>
		/// Value object for ImageTextCellType cells. Format and CompareTo use only its Text.
		/// </summary>
		Image m_Image;
		string m_Text;
		/// <summary>
		/// Color.Empty means the appearance fore colour is used when painting.
		/// </summary>
		Color m_ForeColor;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ImageText"/> class.
		/// </summary>
		public ImageText() : this(null, String.Empty, Color.Empty)
		{
		}

		/// <summary>
		/// Creates a new instance of ImageText.
		/// </summary>
		/// <param name="image">The Image object.</param>
		public ImageText(Image image) : this(image, String.Empty)
		{			
		}

		/// <summary>
		/// Creates a new instance of ImageText.
		/// </summary>
		/// <param name="text">The text for the item.</param>		
		public ImageText(String text) : this(null, text, Color.Empty)
		{
		}

		/// <summary>
		/// Creates a new instance of ImageText.
		/// </summary>
		public ImageText(Image image, String text) : this(image, text, Color.Empty)
		{			
		}

		/// <summary>
		/// Creates a new instance of ImageText.
		/// </summary>
		/// <param name="image">The Image object.</param>
		/// <param name="text">The text for the item.</param>
		/// <param name="foreColor">The fore color for the item.</param>
		public ImageText(Image image, String text, Color foreColor)
		{
			this.m_Image = image;
			this.m_Text = text;
			this.m_ForeColor = foreColor;
		}

		#endregion

		#region Properties


		/// <summary>
		/// Gets or sets the image.
		/// </summary>
		/// <value>The image that needs to be display in the cell.</value>
		public Image Image
		{
			get { return m_Image; }
			set { m_Image = value; }
		}

		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		/// <value>The text that needs to be display in the cell.</value>
		public String Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}

		/// <summary>
		/// Gets or sets the color of the fore.
		/// </summary>
		/// <value>The color of the fore.</value>
		public Color ForeColor
		{
			get { return m_ForeColor; }
			set { m_ForeColor = value; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the text.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Returns Text as stored, which may be null if it was set so.
			return m_Text;
		}

		/// <summary>
		/// Creates a copy of an object.
		/// </summary>
		/// <returns>A new object that is a copy of this type object.</returns>
		public object Clone()
		{
			// The clone shares the same Image instance with this item, so disposing the image
			// affects both.
			return new ImageText(m_Image, m_Text, m_ForeColor);
		}

		/// <summary>
		/// Compares the current instance with another object of the same type.
		/// </summary>
		/// <param name="obj">An object to compare with the current instance.</param>
		/// <returns>A 32-bit signed integer that indicates the relative order of the objects being compared</returns>
		public int CompareTo(object obj)
		{
			ImageText info = obj as ImageText;

			// A non-ImageText object, including null, orders before this item.
			if(info == null)
				return 1;

			// Ordering uses only the text, with culture-sensitive string comparison. The image and
			// colour are ignored, and a null text orders before any other text.
			return String.Compare(m_Text, info.Text);
		}

		/// <summary>
		/// Sets the properties.
		/// </summary>
		public void SetProperties(Image image, String text, Color foreColor)
		{
			m_Image = image;
			m_Text = text;
			m_ForeColor = foreColor;
		}

		#endregion
	}
}
