using System.ComponentModel;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// Kinds and colour schemes of the alert window (frmAlert). The texts of eMessageType come from
	/// the library's resources ("eMessageType_WARNING").
	/// </summary>
	public static class clMessage
	{
		[TypeConverter(typeof(SELDAVIKEnumTypeConverter<eMessageType>))]
		public enum eMessageType
		{
			INFORMATION,
			WARNING,
			ERROR,
			QUESTION
		}

		public enum eColorscheme
		{
			INFORMATION,
			WARNING,
			ERROR
		}
	}
}
