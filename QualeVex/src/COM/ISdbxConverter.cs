using System;
using System.Runtime.InteropServices;

namespace QualeVex.COM
{
	/// <summary>
	/// Интерфейс класса SdbxConverter
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	[Guid("1799B040-06B9-412F-971C-52DCB21F0A02")]
	public interface ISdbxConverter
	{
		/// <summary>
		/// Преобразует файл SDB Catman в файл SDBX DigiDAQ
		/// </summary>
		/// <param name="sdbName">Имя исходного файла</param>
		/// <param name="sdbxName">Имя файла SDBX</param>
		/// <returns>Результат преобразования: TRUE - в порядке, FALSE - ошибка</returns>
		[DispId(0x60020000)]
		bool Convert(string sdbName, string sdbxName);
	}
}
