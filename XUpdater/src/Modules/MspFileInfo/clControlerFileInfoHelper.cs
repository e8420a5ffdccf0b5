/*
 * Reads a controller firmware image, or every file inside a ZIP archive, and reports the program
 * type, version and build date found in header blocks inside the image. clMxControllerFileInfo
 * loads the whole file and trims 0xFF fill segments from both ends. It then finds a 36-byte header
 * whose word at +28 matches an enPrgTyp value and fills a first EntryInfo, plus a second one
 * located from the first for some image kinds. clControlerFileInfoHelper extracts archives into a
 * per-process temp folder, runs that parser on each extracted file, turns each EntryInfo into a
 * display record and caches the result list per archive path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SELDAVIK.XUpdater.Data;
using SELDAVIK.XUpdater.Properties;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms;

namespace SELDAVIK.Modules.MspFileInfo
{
	/// <summary>
	/// All parsing happens in the constructor, and the properties only expose the state left
	/// behind. A missing, unaligned or unrecognised file therefore leaves every value at its reset
	/// default.
	/// </summary>
	class clMxControllerFileInfo
	{
		/// <summary>
		/// eMxControllerTyp
		/// </summary>
		public enum enControllerTyp : uint
		{
			/// <summary>
			/// unknown
			/// </summary>
			UP_UNKNOWN = 0,
			/// <summary>
			/// texas instruments (tentative)
			/// </summary>
			UP_MSP430 = 1,
			/// <summary>
			/// NEC (tentative)
			/// </summary>
			UP_V850 = 2,
		}
		/// <summary>
		/// ProgrammInformation
		/// </summary>
		public class EntryInfo
		{
			/// <summary>
			/// .cdegntryPrgTyp
			/// </summary>
			public enPrgTyp EntryPrgTyp;
			/// <summary>
			/// .cdegVersion
			/// </summary>
			public string EntryVersion;
			/// <summary>
			/// .cdegDate
			/// </summary>
			public string EntryDate;
			/// <summary>
			/// .cdegEntryPrgBgn
			/// </summary>
			public uint EntryPrgBgn;
			/// <summary>
			/// .cdegEntryPrgEnd
			/// </summary>
			public uint EntryPrgEnd;
			/// <summary>
			/// .cdegEntryIntVec
			/// </summary>
			public uint EntryIntVec;
			/// <summary>
			/// .cdegEntryIntAppl
			/// </summary>
			public uint EntryIntAppl;
			/// <summary>
			/// .cdegEntryChkSum
			/// </summary>
			public uint EntryChkSum;
			/// <summary>
			/// .cdegCompilerVersion
			/// </summary>
			public string EntryCompilerVersion;
			/// <summary>
			/// .cdegCalcChkSum
			/// </summary>
			public uint CalcChkSum;

			public EntryInfo()
			{
				EntryPrgTyp = 0;
				EntryVersion = "";
				EntryDate = "";
				EntryPrgBgn = 0;
				EntryPrgEnd = 0;
				EntryIntVec = 0;
				EntryIntAppl = 0;
				EntryChkSum = 0;
				EntryCompilerVersion = "";
				CalcChkSum = 0;
			}
		}

		/// <summary>
		/// eMxPrgTyp
		/// </summary>
		public enum enPrgTyp : uint
		{
			/// <summary>
			/// unknown
			/// </summary>
			PRG_UNKNOWN = 0,
			/// <summary>
			/// standard loader (texas instruments, matched with interrupt table at the end of the programm)
			/// </summary>
			MPT_MSPLOADER = 0x55000000,
			/// <summary>
			/// loader 2.35 (texas instruments, matched with interrupt table at the end of the programm)
			/// </summary>
			MPT_MSPLOADER235 = 0x55010000,
			/// <summary>
			/// MPT_MSPLOADER2132
			/// </summary>
			MPT_MSPLOADER2132 = 0x55020000,
			/// <summary>
			/// MPT_MSPLOADER1615
			/// </summary>
			MPT_MSPLOADER1615 = 0x55030000,
			/// <summary>
			/// MPT_MSPPF
			/// </summary>
			MPT_MSPPF = 0x5A000100,
			/// <summary>
			/// MPT_MSPPF235
			/// </summary>
			MPT_MSPPF235 = 0x5A000200,
			/// <summary>
			/// MPT_MSP840
			/// </summary>
			MPT_MSP840 = 0x5A010000,
			/// <summary>
			/// MPT_MSP1601
			/// </summary>
			MPT_MSP1601 = 0x5A0A0000,
			/// <summary>
			/// MPT_MSP1609
			/// </summary>
			MPT_MSP1609 = 0x5A020000,
			/// <summary>
			/// MPT_MSP1615
			/// </summary>
			MPT_MSP1615 = 0x5A090000,
			/// <summary>
			/// MPT_MSP410
			/// </summary>
			MPT_MSP410 = 0x5A030000,
			/// <summary>
			/// MPT_MSP410AO
			/// </summary>
			MPT_MSP410AO = 0x5A030001,
			/// <summary>
			/// MPT_MSP460
			/// </summary>
			MPT_MSP460 = 0x5A040000,
			/// <summary>
			/// MPT_MSP590
			/// </summary>
			MPT_MSP590 = 0x5A050000,
			/// <summary>
			/// MPT_MSP878
			/// </summary>
			MPT_MSP878 = 0x5A060000,
			/// <summary>
			/// MPT_MSP840A_440A
			/// </summary>
			MPT_MSP840A_440A = 0x5A070000,
			/// <summary>
			/// MPT_MSP430
			/// </summary>
			MPT_MSP430 = 0x5A080000,
			/// <summary>
			/// MPT_MSP430AO
			/// </summary>
			MPT_MSP430AO = 0x5A080001,
			/// <summary>
			/// MPT_MSP27
			/// </summary>
			MPT_MSP27 = 0xAA010000,
			/// <summary>
			/// PRG_NEC471
			/// </summary>
			PRG_NEC471 = 0x96010000,
			/// <summary>
			/// standard loader for NEC V850
			/// </summary>
			PRG_NECLOADER = 0x99000000,
			/// <summary>
			/// standard loader for NEC V850
			/// </summary>
			PRG_NECLOADER2 = 0x99000002
		}


		private enum enEntry
		{
			/// <summary>
			/// Beginn des Loader/Programm = Offset-Info + 4
			/// </summary>
			GET_BGNAPPL = 1,
			/// <summary>
			/// Beginn des Interruptvektors im Programm = APPL_ENDE + 1 (- 32 bei MSP430)
			/// </summary>
			GET_APPINTVEC = 2,
			/// <summary>
			/// ApplEnde = Offset-Info + 8
			/// </summary>
			GET_ENDAPPL = 2,
			/// <summary>
			/// VersionsInfo = Offset-Info + 12
			/// </summary>
			GET_PRGVERSION = 3,
			/// <summary>
			/// DatumInfo = Offset-Info + 16
			/// </summary>
			GET_DATE = 4,
			/// <summary>
			/// UhrzeitInfo = Offset-Info + 20
			/// </summary>
			GET_TIME = 5,
			/// <summary>
			/// PrüfsummeInfo = Offset-Info + 24
			/// </summary>
			GET_CHECKSUM = 6,
			/// <summary>
			/// ProgrammCode = Offset-Info + 28
			/// </summary>
			GET_PRG = 7,
			/// <summary>
			/// CompilerVersionInfo = Offset-Info + 32
			/// </summary>
			GET_COMPILERVERSION = 8,
		}


		private enum enError
		{
			EST_ADDRESS = -1,
		}

		/// <summary>
		/// Segment size used when trimming fill bytes; the file length must be a multiple of it.
		/// </summary>
		private Int32 m_SegSize = 512;

		/// <summary>
		/// Byte range of the image left after trimming leading and trailing fill segments. Both
		/// values are indices into the file buffer, and m_FilePrgEnd is inclusive.
		/// </summary>
		private UInt32 m_FilePrgBgn;
		private UInt32 m_FilePrgEnd;

		private enControllerTyp m_Controller;
		private bool m_Loader;

		/// <summary>
		/// m_Info1 describes the header found first; m_Info2 is only filled by
		/// GetControllerFileInfo2 when a second header is found.
		/// </summary>
		private EntryInfo m_Info1 = new EntryInfo();
		private EntryInfo m_Info2 = new EntryInfo();

		public clMxControllerFileInfo(String Filename)
		{
			GetControllerFileInfo(Filename);  
		}

		private void GetControllerFileInfo(String Filename)
		{
			UInt32 AdrInfo;
			Int32 i, length;
			Byte fill;
			Byte[] aPrBuff;
			UInt32 Offset = 0;


			//initialize info
			m_SegSize = 512;
			// Every field is reset first, so each early return below leaves a consistent unknown
			// result.
			m_FilePrgBgn = m_FilePrgEnd = 0;
			m_Controller = enControllerTyp.UP_UNKNOWN;
			m_Loader = false;
			m_Info1.EntryPrgTyp = enPrgTyp.PRG_UNKNOWN;
			m_Info1.EntryPrgBgn = m_Info1.EntryPrgEnd = 0;
			m_Info1.EntryIntVec = m_Info1.EntryIntAppl = 0;
			m_Info1.EntryVersion = m_Info1.EntryDate = m_Info1.EntryCompilerVersion = String.Empty;
			m_Info1.EntryChkSum = m_Info1.CalcChkSum = 0;
			m_Info2.EntryPrgTyp = enPrgTyp.PRG_UNKNOWN;
			m_Info2.EntryPrgBgn = m_Info2.EntryPrgEnd = 0;
			m_Info2.EntryIntVec = m_Info2.EntryIntAppl = 0;
			m_Info2.EntryVersion = m_Info2.EntryDate = m_Info2.EntryCompilerVersion = String.Empty;
			m_Info2.EntryChkSum = m_Info2.CalcChkSum = 0;

			//read controller file
			FileStream fs;
			try
			{
                if (!File.Exists(Filename))
				{
					return;
				}
                // The file is opened with FileShare.ReadWrite so that a file another process holds
                // open for writing can still be read.
                fs = File.Open(Filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				length = (Int32)fs.Length;
				aPrBuff = new byte[length];
				i = fs.Read(aPrBuff, 0, aPrBuff.Length);
				fs.Close();
				// Requiring a multiple of 512 keeps every segment loop below inside the buffer and
				// guarantees at least 512 bytes after m_FilePrgBgn, enough for the header read at
				// +28. An empty file passes this check and is stopped by the i == aPrBuff.Length
				// test.
				if (length % m_SegSize != 0)
				{
					//length of file not aligned
					return;
				}
			}
			catch
			{
				return;
			}
			fill = 0xFF;
			for(i = 0; i < aPrBuff.Length; i++)
			{
				//check for fill bytes at the beginning of the file
				if (aPrBuff[i] != fill) break;
			}
			// Rounds the first non-fill position down to a segment start; for example, a first
			// data byte at 1300 gives 1300 / 512 * 512 = 1024.
			i = (i / m_SegSize) * m_SegSize;
			m_FilePrgBgn = (UInt32)i;
			m_FilePrgEnd = (UInt32)i;
			// A file made only of fill bytes ends here, with begin and end both equal to the file
			// length.
			if (i == aPrBuff.Length) return;
			
			// Walks forward one segment at a time, and every segment holding a non-fill byte moves
			// m_FilePrgEnd to that segment's last byte. For a 0x10000-byte file whose last data
			// segment starts at 0xFE00, the end becomes 0xFFFF. Fill-only segments between data
			// segments stay inside the range.
			while (i < aPrBuff.Length)
			{
				for (length = 0; length < m_SegSize; length++)
				{
					//check for fill bytes at the end of the file
					if (aPrBuff[i + length] != fill) break;
				}
				i += m_SegSize;
				if (length < m_SegSize) 
				{
					m_FilePrgEnd = (UInt32)(i - 1);
				}
			}

			// The header is first looked for at the start of the trimmed range, and its word at
			// +28 is compared with every enPrgTyp value.
			AdrInfo = m_FilePrgBgn;
			Offset = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 28);	//.cdegGetOffsetInfo
			//check for programms type
			m_Info1.EntryPrgTyp = enPrgTyp.PRG_UNKNOWN;
			foreach (enPrgTyp entryPrfTyp in Enum.GetValues(typeof(enPrgTyp)))
			{
				if ((UInt32)entryPrfTyp == Offset)
				{
					m_Info1.EntryPrgTyp = entryPrfTyp;
					break;
				}
			}
			if (m_Info1.EntryPrgTyp == 0)
			{
				//programm type for a matching loader
				AdrInfo = BitConverter.ToUInt32(aPrBuff, 0x0C);	//.cdegGetMatchAdr
				// The fallback address read from file offset 0x0C is used only if it lies strictly
				// inside the trimmed range and a full 36-byte header fits there.
				if (AdrInfo > m_FilePrgBgn && AdrInfo < m_FilePrgEnd && InBuffer(AdrInfo, 36, aPrBuff))
				{
					//programm code for NEC V850
					Offset = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 28);	//.cdegGetOffsetInfo
					foreach (enPrgTyp entryPrfTyp in Enum.GetValues(typeof(enPrgTyp)))
					{
						if ((UInt32)entryPrfTyp == Offset)
						{
							m_Info1.EntryPrgTyp = entryPrfTyp;
							break;
						}
					}
				}
			}

			// When no header is recognised, the range is zeroed and EntryPrgTyp stays PRG_UNKNOWN,
			// which callers turn into a plain file entry.
			if (m_Info1.EntryPrgTyp == 0)
			{
				m_FilePrgBgn = m_FilePrgEnd = 0;
				return;
			}

			// Each case sets m_Controller and m_Loader before GetStringFileInfo and CalcChecksum
			// run, because both methods read them to choose between 16-bit and 32-bit checksum
			// handling.
			switch (m_Info1.EntryPrgTyp)
			{
				case enPrgTyp.MPT_MSPLOADER:
				case enPrgTyp.MPT_MSPLOADER235:
					// Loader images cover the whole trimmed file range. The interrupt vector is
					// the fixed 0xFFE0, and EntryIntAppl comes from the header word at +8.
					m_Info1.EntryPrgBgn = m_FilePrgBgn;
					m_Info1.EntryPrgEnd = m_FilePrgEnd;
					m_Info1.EntryIntVec = 0xFFE0;
					m_Info1.EntryIntAppl = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 8);	//.cdegGetAppEnd
					m_Controller = enControllerTyp.UP_MSP430;
					m_Loader = true;
					GetStringFileInfo(0, AdrInfo, 0, ref aPrBuff);
					m_Info1.CalcChkSum = CalcChecksum(AdrInfo, m_Info1.EntryPrgBgn, m_Info1.EntryPrgEnd, ref aPrBuff);
					break;
				case enPrgTyp.PRG_NEC471:
					// The NEC header holds absolute addresses, so EntryPrgBgn is passed as the
					// offset that turns the string pointers into buffer indices. The checksum
					// covers buffer indices 0 to EntryPrgEnd - EntryPrgBgn; for example, begin
					// 0x100000 and end 0x10FFFF sum indices 0 to 0xFFFF.
					m_Info1.EntryPrgBgn = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 4);	//.cdegGetBgnAppl
					m_Info1.EntryPrgEnd = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 8);	//.cdegGetEndAppl
					m_Info1.EntryIntVec = m_Info1.EntryPrgBgn;
					m_Info1.EntryIntAppl = m_Info1.EntryPrgBgn;
					m_Controller = enControllerTyp.UP_V850;
					m_Loader = false;
					GetStringFileInfo(0, AdrInfo, m_Info1.EntryPrgBgn, ref aPrBuff);
					m_Info1.CalcChkSum = CalcChecksum(AdrInfo,
						0,
						m_Info1.EntryPrgEnd - m_Info1.EntryPrgBgn, ref aPrBuff);
					m_SegSize = 0x1000;
					break;
				// Same layout as PRG_NEC471, but flagged as a loader. EntryIntAppl is the first
				// address after the loader, which is also where GetControllerFileInfo2 reads the
				// offset to a second header.
				case enPrgTyp.PRG_NECLOADER:
				case enPrgTyp.PRG_NECLOADER2:
					m_Info1.EntryPrgBgn = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 4);	//.cdegGetBgnAppl
					m_Info1.EntryPrgEnd = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 8);	//.cdegGetEndAppl
					m_Info1.EntryIntVec = m_Info1.EntryPrgBgn;
					m_Info1.EntryIntAppl = m_Info1.EntryPrgEnd + 1;
					m_Controller = enControllerTyp.UP_V850;
					m_Loader = true;
					GetStringFileInfo(0, AdrInfo, m_Info1.EntryPrgBgn, ref aPrBuff);
					m_Info1.CalcChkSum = CalcChecksum(AdrInfo,
						0,
						m_Info1.EntryPrgEnd - m_Info1.EntryPrgBgn, ref aPrBuff);
					m_SegSize = 0x1000;
					break;
				default:
					// All other types are MSP430 application images, whose last 32 bytes form the
					// interrupt vector. For example, EntryPrgEnd 0xFFFF gives 0xFFE0, matching
					// IntSize.
					m_Info1.EntryPrgBgn = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 4);	//.cdegGetBgnAppl
					m_Info1.EntryPrgEnd = BitConverter.ToUInt32(aPrBuff, (int)AdrInfo + 8);	//.cdegGetEndAppl
					m_Info1.EntryIntVec = m_Info1.EntryPrgEnd + 1 - 32;
					m_Info1.EntryIntAppl = 0;
					m_Controller = enControllerTyp.UP_MSP430;
					m_Loader = false;
					GetStringFileInfo(0, AdrInfo, 0, ref aPrBuff);
					m_Info1.CalcChkSum = CalcChecksum(AdrInfo, m_Info1.EntryPrgBgn, m_Info1.EntryPrgEnd, ref aPrBuff);
					break;
			}
			// Always true here because the unknown case returned above; the second-header search
			// relies on the controller, loader flag and ranges set in the switch.
			if (m_Info1.EntryPrgTyp != 0)
			{
				GetControllerFileInfo2(ref aPrBuff);
			}

		}

		/// <summary>
		/// Looks for a second header in only two image shapes. The first is a non-loader MSP430
		/// image of exactly 0x10000 bytes, whose last 16-bit word points to the header. The second
		/// is a V850 loader image longer than 0x4000 bytes, where the word at loader end + 1 + 12
		/// is an offset from loader end + 1. An address outside the trimmed range, or without room
		/// for 36 bytes, is forced to 0, which ends the search after the range fields were already
		/// written.
		/// </summary>
		private void GetControllerFileInfo2(ref Byte[] Buffer)
		{
			UInt32 AdrInfo = 0;

			if (m_Controller == enControllerTyp.UP_MSP430 && m_Loader == false && Buffer.Length == 0x10000)
			{
				AdrInfo = BitConverter.ToUInt16(Buffer, 0xFFFE);
				if (AdrInfo < m_FilePrgBgn || AdrInfo > m_FilePrgEnd - 32 || !InBuffer(AdrInfo, 36, Buffer)) AdrInfo = 0;
				m_Info2.EntryPrgBgn = AdrInfo;
				m_Info2.EntryPrgEnd = m_FilePrgEnd;
				m_Info2.EntryIntVec = m_Info2.EntryPrgEnd + 1 - 32;
				m_Info2.EntryIntAppl = BitConverter.ToUInt32(Buffer, (int)AdrInfo + 8);	//.cdegGetAppEnd
			}
			else if (m_Controller == enControllerTyp.UP_V850 && m_Loader == true && Buffer.Length > 0x4000)
			{
				if (InBuffer((long)m_Info1.EntryPrgEnd + 1 + 12, 4, Buffer))
				{
					// For example, EntryPrgEnd 0x3FFF and a stored offset of 0x100 give AdrInfo
					// 0x4000 + 0x100 = 0x4100.
					AdrInfo = m_Info1.EntryPrgEnd + 1 + BitConverter.ToUInt32(Buffer, (int)(m_Info1.EntryPrgEnd + 1) + 12);
				}
				if (AdrInfo < m_FilePrgBgn || AdrInfo > m_FilePrgEnd - 32 || !InBuffer(AdrInfo, 36, Buffer)) AdrInfo = 0;
				m_Info2.EntryPrgBgn = BitConverter.ToUInt32(Buffer, (int)AdrInfo + 4);	//.cdegGetBgnAppl
				m_Info2.EntryPrgEnd = BitConverter.ToUInt32(Buffer, (int)AdrInfo + 8);	//.cdegGetEndAppl
				m_Info2.EntryIntVec = m_Info1.EntryPrgEnd + 1;
				m_Info2.EntryIntAppl = 0;
			}
			if (AdrInfo == 0)
			{
				return;
			}
			// The second header must also carry a known type at +28; otherwise m_Info2 keeps
			// PRG_UNKNOWN and no strings or checksum are read for it.
			UInt32 Offset = BitConverter.ToUInt32(Buffer, (int)AdrInfo + 28);	//.cdegGetOffsetInfo
			m_Info2.EntryPrgTyp = enPrgTyp.PRG_UNKNOWN;
			foreach (enPrgTyp entryPrfTyp in Enum.GetValues(typeof(enPrgTyp)))
			{
				if ((UInt32)entryPrfTyp == Offset)
				{
					m_Info2.EntryPrgTyp = entryPrfTyp;
					break;
				}
			}
			if (m_Info2.EntryPrgTyp == 0)
			{
				return;
			}
			// Offset 0 is passed, so the second header's pointers are used directly as buffer
			// indices.
			GetStringFileInfo(1, AdrInfo, 0, ref Buffer);
			m_Info2.CalcChkSum = CalcChecksum(AdrInfo, m_Info2.EntryPrgBgn, m_Info2.EntryPrgEnd, ref Buffer);
		}

		/// <summary>
		/// Fills the version, date, stored checksum and compiler version of m_Info1 when Out is 0,
		/// or of m_Info2 for any other value, from the header at FileInfo. Offset is subtracted
		/// from the date, time and checksum pointers to turn them into buffer indices. A failed
		/// bounds check stops the method and leaves the remaining fields as they were, so the
		/// version may be set while the date is not.
		/// </summary>
		private void GetStringFileInfo(UInt32 Out, UInt32 FileInfo, UInt32 Offset, ref Byte[] Buffer)
		{
			UInt32 Color, Info;
			Int32 Adr;
			String Temp;

			if (!InBuffer(FileInfo, 36, Buffer))
			{
				return;
			}

			Color = BitConverter.ToUInt32(Buffer, (int)FileInfo + 12);	//.cdegGetFileVersion
			// The high bits print in hex and the low byte as two hex digits: 0x123 gives "1.23",
			// and 0x20A gives "2.0a".
			Temp = String.Format("{0:x}.{1:x2}", Color >> 8, (Color & 0xFF));
			if (Out == 0)
			{
				m_Info1.EntryVersion = Temp;
			}
			else
			{
				m_Info2.EntryVersion = Temp;
			}

			Adr = (Int32)BitConverter.ToUInt32(Buffer, (int)FileInfo + 16);	//.cdegGetFileDate
			Adr -= (Int32)Offset;
			if (!InBuffer(Adr, 11, Buffer))
			{
				return;
			}
			// The date is 11 ASCII bytes and the time 8, joined with a space into EntryDate.
			Temp = Encoding.ASCII.GetString(Buffer, Adr, 11);
			Adr = (Int32)BitConverter.ToUInt32(Buffer, (int)FileInfo + 20);	//.cdegGetFileTime
			Adr -= (Int32)Offset;
			if (!InBuffer(Adr, 8, Buffer))
			{
				return;
			}
			Temp += " " + Encoding.ASCII.GetString(Buffer, Adr, 8);
			if (Out == 0)
			{
				m_Info1.EntryDate = Temp;
			}
			else
			{
				m_Info2.EntryDate = Temp;
			}
			
			Adr = BitConverter.ToInt32(Buffer, (int)FileInfo + 24);	//.cdegGetPrgChkSum
			Adr -= (Int32)Offset;
			// MSP430 images store a 16-bit checksum and the others a 32-bit one, so the bounds
			// check and the read width follow m_Controller.
			if (!InBuffer(Adr, m_Controller == enControllerTyp.UP_MSP430 ? 2 : 4, Buffer))
			{
				return;
			}
			if (m_Controller == enControllerTyp.UP_MSP430)
			{
				Info = BitConverter.ToUInt16(Buffer, Adr);
			}
			else
			{
				Info = BitConverter.ToUInt32(Buffer, Adr);
			}
			if (Out == 0)
			{
				m_Info1.EntryChkSum = Info;
			}
			else
			{
				m_Info2.EntryChkSum = Info;
			}

			Info = BitConverter.ToUInt32(Buffer, (int)FileInfo + 32);	//.cdegGetCompilerVersion
			// The value is split in decimal by 100: 412 gives "4.12", and 5 gives "0.05".
			Temp = String.Format("{0:d}.{1:d2}", Info / 100, Info % 100);
			if (Out == 0)
			{
				m_Info1.EntryCompilerVersion = Temp;
			}
			else
			{
				m_Info2.EntryCompilerVersion = Temp;
			}
		}

		/// <summary>
		/// Sums the bytes from FileBgn to FileEnd inclusive onto a start value of 23205, then
		/// subtracts the bytes of the stored checksum so that the stored value is excluded from the
		/// sum. MSP430 sums in a UInt16 that wraps: bytes totalling 42500 give 23205 + 42500 =
		/// 65705, which wraps to 169. Returns 0 when the range end lies past the buffer, the header
		/// is shorter than 28 bytes, or the checksum location is outside the buffer. When FileBgn
		/// exceeds FileEnd, nothing is summed.
		/// </summary>
		private UInt32 CalcChecksum(UInt32 FileInfo, UInt32 FileBgn, UInt32 FileEnd, ref Byte[] Buffer)
		{
			Int32 Info;
			UInt32 Info2;
			UInt16 Info3;
			UInt32 Index;

			if ((FileBgn <= FileEnd && FileEnd >= Buffer.Length) || !InBuffer(FileInfo, 28, Buffer))
			{
				return 0;
			}

			if (m_Controller == enControllerTyp.UP_MSP430)
			{
				Info3 = 23205;
				for (Index = FileBgn; Index <= FileEnd; Index++)
				{
					Info3 += Buffer[Index];
				}
				Info = BitConverter.ToInt32(Buffer, (int)FileInfo + 24);	//.cdegGetPrgChkSum
				if (!InBuffer(Info, 2, Buffer))
				{
					return 0;
				}
				Info3 -= Buffer[Info++];
				Info3 -= Buffer[Info++];
				Info2 = Info3;
			}
			else
			{
				Info2 = 23205;
				for (Index = FileBgn; Index <= FileEnd; Index++)
				{
					Info2 += Buffer[Index];
				}
				Info = BitConverter.ToInt32(Buffer, (int)FileInfo + 24);	//.cdegGetPrgChkSum
				// For V850 the checksum pointer is an absolute address. A non-loader range
				// starting at 0 subtracts the header's own begin address; otherwise the first
				// header's begin address is subtracted.
				if (m_Loader == false && FileBgn == 0)
				{
					Info -= BitConverter.ToInt32(Buffer, (int)FileInfo + 4);	//.cdegGetBgnAppl
				}
				else
				{
					Info -= (Int32)m_Info1.EntryPrgBgn;
				}
				if (!InBuffer(Info, 4, Buffer))
				{
					return 0;
				}
				Info2 -= Buffer[Info++];
				Info2 -= Buffer[Info++];
				Info2 -= Buffer[Info++];
				Info2 -= Buffer[Info++];
			}
			return Info2;
		}

		/// <summary>
		/// True when Count bytes starting at Offset lie inside Buffer. Taking long lets negative
		/// Int32 addresses and large UInt32 values be tested without wrapping.
		/// </summary>
		private static bool InBuffer(long Offset, long Count, Byte[] Buffer)
		{
			return Offset >= 0 && Count >= 0 && Offset + Count <= Buffer.Length;
		}


		/// <summary>
		/// Builds a new list on each read, holding m_Info1 plus m_Info2 only when the first entry
		/// is PRG_NECLOADER. The EntryInfo objects are the parser's own instances, not copies.
		/// </summary>
		public List<EntryInfo> ControllerInfo
		{
			get
			{
				List<EntryInfo> lst = new List<EntryInfo>();
				lst.Add(m_Info1);
				if (m_Info1.EntryPrgTyp == enPrgTyp.PRG_NECLOADER)
				{
					lst.Add(m_Info2);
				}
				return lst;
			}
		}

		public bool Loader
		{
			get { return m_Loader; }
		}

		public enControllerTyp ControllerTyp
		{
			get { return m_Controller; }
		}

		/// <summary>
		/// Returns 32 for MSP430 and 1072 for every other controller value, including UP_UNKNOWN.
		/// </summary>
		public uint IntSize
		{
			get
			{
				if (m_Controller == enControllerTyp.UP_MSP430)
				{
					return 32;
				}
				else
				{
					return 1072;
				}
			}
		}
	}

	class clControlerFileInfoHelper
	{
		#region private Members
		private clControlerFileInfoHelper()
		{

		}



		/// <summary>
		/// Size of the single copy buffer used while extracting; larger entries are still copied in
		/// several reads.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate")]
		private static int MAX_BUFFERSIZE = 5 * 1024 * 1024; // default 5MB

		/// <summary>
		/// Per-archive cache keyed by the path string exactly as passed in, and shared by all
		/// callers for the life of the process.
		/// </summary>
		private static Dictionary<string, List<clSELDAVIK_FileInfo>> RetValue = new Dictionary<string, List<clSELDAVIK_FileInfo>>();
		#endregion

		/// <summary>
		/// Built once, from the temp path, the product name and the process id, so two running
		/// instances extract into different folders.
		/// </summary>
		public static string subFolderName = System.IO.Path.GetTempPath() + Application.ProductName + "\\" + System.Diagnostics.Process.GetCurrentProcess().Id;
		/// <summary>
		/// Extracts a ZIP file and scans every contained file
		/// </summary>
		/// <param name="FileName"></param>
		/// <returns></returns>
		public static List<clSELDAVIK_FileInfo> displayAllMxControllerFileInfo(string FileName)
		{
			// Opening the archive with ZipFile is only a validity test. Any exception yields a
			// one-item list whose ZipFilename carries the Invalid_zip_file resource text instead
			// of an archive name.
			FileInfo fi_filename = new FileInfo(FileName);
            // Check if a ZIP File
            try
            {
                ZipFile z = new ZipFile(FileName);
                z.Close();
            }
            catch
            {
                // Invalid File 
                clMxControllerFile invalidFile = new clMxControllerFile();
                invalidFile.ZipFilename = Resources.Invalid_zip_file;
                return new List<clSELDAVIK_FileInfo>() { invalidFile };
            }
            // Dots in the archive name become underscores, so "fw.v1.zip" extracts into a folder
            // named "fw_v1_zip".
            string pathWithoutExtension = subFolderName + "\\" + Path.GetFileName(FileName).Replace('.', '_');
            // check if the file has been extracted yet and its content is already known
            if (System.IO.Directory.Exists(pathWithoutExtension) && RetValue.ContainsKey(FileName) && RetValue[FileName] != null)
			{
				// return it
				return RetValue[FileName];
			}

			// verify that the list is initialized
            if (RetValue.ContainsKey(FileName))
			{
				// A null entry is replaced with a new list so that the Clear and Add calls below
				// always have a list to work on.
				if (RetValue[FileName] == null)
				{
					RetValue[FileName] = new List<clSELDAVIK_FileInfo>();
				}
			}
			else
			{
                RetValue.Add(FileName, new List<clSELDAVIK_FileInfo>());
			}
			// clear it in every case (we can use the full list from here, we dont want to append new items to it!
			RetValue[FileName].Clear();

            // Extract to the temporary folder
            System.IO.Directory.CreateDirectory(pathWithoutExtension);
			// Entries are read one after another from this stream; the ZipFile instance above is
			// already closed.
			ZipInputStream s = new ZipInputStream(File.Open(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite));
			byte[] data = new byte[MAX_BUFFERSIZE];
			while (true)
			{
				ZipEntry theEntry = s.GetNextEntry();
				if (theEntry == null)
				{
					break;
				}
				// Only the file-name part of an entry is kept, so archive subfolders are flattened
				// and entries with the same name are written to the same file on disk.
				string fileName = Path.GetFileName(theEntry.Name);

				if (theEntry.IsDirectory == false && fileName != null && fileName.Length > 0)
				{
					FileStream streamWriter = File.Create(Path.Combine(pathWithoutExtension, fileName));
					int size = 0;
					while (true)
					{
						// Reads until the entry stream returns 0, which marks the end of the
						// current entry.
						size = s.Read(data, 0, data.Length);
						if (size > 0)
						{
							streamWriter.Write(data, 0, size);
						}
						else
						{
							break;
						}
					}
					streamWriter.Close();

					// Each extracted file is parsed from disk only after its writer is closed, so
					// the parser sees the complete file.
					List<clSELDAVIK_FileInfo> tmpMxControllerInfo =
							clControlerFileInfoHelper.displayMxControllerFileInfo(Path.Combine(pathWithoutExtension, fileName));

					tmpMxControllerInfo.ForEach(delegate(clSELDAVIK_FileInfo m)
					{
						if (m != null)
						{
							// Only the archive's file name, without its directory, is stored on
							// each record.
							m.ZipFilename = fi_filename.Name;
							RetValue[FileName].Add(m);
						}
					});

				}
			}

			s.Close();

			// return File list to the caller
            return RetValue[FileName];
		}

		/// <summary>
		/// This function displays the controller file info
		/// </summary>
		/// <param name="FileName"></param>
		/// <returns>list of file infos</returns>
		public static List<clSELDAVIK_FileInfo> displayMxControllerFileInfo(string FileName)
		{
			// The constructor does all the parsing, so unreadable or unrecognised files still
			// produce one entry here.
			clMxControllerFileInfo mspInfo = null;

			// read file data
			mspInfo = new clMxControllerFileInfo(FileName);

			List<clSELDAVIK_FileInfo> outMxControllerInfo = new List<clSELDAVIK_FileInfo>();

			mspInfo.ControllerInfo.ForEach(delegate(clMxControllerFileInfo.EntryInfo ei)
			{
				// An unrecognised entry becomes a clSystemFileInfo that carries only the file
				// name.
				if (ei.EntryPrgTyp == 0)
				{
					// Unknown Programm Type
					clSystemFileInfo fileInfo = new clSystemFileInfo();
					fileInfo.Filename = Path.GetFileName(FileName);
					outMxControllerInfo.Add(fileInfo);
				}
				else
				{
					clMxControllerFile control = new clMxControllerFile();
					control.Filename = Path.GetFileName(FileName);
					// Shows the enum name followed by its hex value, for example "MPT_MSP430
					// (0x5A080000)".
					control.Programm = ei.EntryPrgTyp.ToString("G") + " (0x" + ei.EntryPrgTyp.ToString("X") + ")";
					control.Version = ei.EntryVersion;
					control.Date = ei.EntryDate;

					outMxControllerInfo.Add(control);
				}
				mspInfo = null;
			});

			return outMxControllerInfo;
		}
	}

}
