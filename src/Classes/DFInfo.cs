/*
 * Holds process-wide static state for data-file processing: field and section switches that decide
 * what GameInfo and HeaderInfo write, removal options, and hash sets of names and checksums
 * already seen. Each Exist method checks a value against its set and records it only when
 * RemoveDupes is on, so repeated calls across a whole run catch later duplicates. AddDiskInfo,
 * AddROMInfo and AddSampleInfo combine these checks into a keep-or-drop answer. ClearHashInfo
 * empties and reseeds the sets before a pass, and Clear resets the flags. The NFO and XML helpers
 * append one field to a StringBuilder and skip null or empty values.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace Classes
{
	public static class DFInfo
	{
		/// <summary>
		/// Clear does not reset Build, Debug or DocType.
		/// </summary>
		public static string Build = null, Debug = null, DocType = null;
		/// <summary>
		/// Each set holds values met so far in the current pass; ClearHashInfo reseeds the checksum
		/// sets, while the name sets start empty.
		/// </summary>
		public static HashSet<string> BIOSName = new HashSet<string>(),
									  DiskMD5 = new HashSet<string>(),
									  DiskSHA1 = new HashSet<string>(),
									  DiskName = new HashSet<string>(),
									  GameName = new HashSet<string>(),
									  ROMCRC = new HashSet<string>(),
									  ROMMD5 = new HashSet<string>(),
									  ROMSHA1 = new HashSet<string>(),
									  ROMName = new HashSet<string>(),
									  SampleName = new HashSet<string>();

		/// <summary>
		/// Clear restores every flag here to the default shown: removal and format options off, and
		/// the Disk, ROM and Sample output sections on.
		/// </summary>
		public static bool RemoveDupes = false, RemoveMerge = false, RemoveNoDump = false, RemoveSameName = false, RemoveInvertedCRC = false,
							IsXML = false, IsUTF8 = false,
							Disk = true, ROM = true, Sample = true;

		public static long TotalSize = 0;

		public static DFHeader Header = DFHeader.Yes;
		/// <summary>
		/// Description through SampleOf are passed by GameInfo as the add argument of the DFInfo
		/// writers, so a false value drops that field from every game written.
		/// </summary>
		public static bool Sort = false, Description = true, IsBIOS = true, IsDevice = true, IsMechanical = true, CloneOf = true, ROMOf = true, SampleOf = true,
						   Year = true, Manufacturer = true,
						   CRC = true, Size = true, Flags = true, MD5 = true, Merge = true, SHA1 = true, Status = true;

		/// <summary>
		/// Resets options only and leaves the hash sets alone, so ClearHashInfo is also needed to
		/// forget values seen in an earlier pass.
		/// </summary>
		public static void Clear()
		{
			RemoveDupes = false;
			RemoveMerge = false;
			RemoveNoDump = false;
			RemoveSameName = false;
			RemoveInvertedCRC = false;
			IsXML = false;
			IsUTF8 = false;
			Disk = true;
			ROM = true;
			Sample = true;
			TotalSize = 0;
			Header = DFHeader.Yes;
			Sort = false;
			Description = true;
			IsBIOS = true;
			IsDevice = true;
			IsMechanical = true;
			CloneOf = true;
			ROMOf = true;
			SampleOf = true;
			Year = true;
			Manufacturer = true;
			CRC = true;
			Size = true;
			Flags = true;
			MD5 = true;
			Merge = true;
			SHA1 = true;
			Status = true;
		}

		/// <summary>
		/// dispose=true sets every set to null, and the Exist checks then throw.
		/// </summary>
		public static void ClearHashInfo( bool dispose = false )
		{
			// Each set is emptied in place when present and recreated when null unless disposing,
			// so after a non-dispose call every set exists and is empty before the seeding below.
			if ( BIOSName != null ) {
				BIOSName.Clear();
				if ( dispose ) {BIOSName = null;}
			}
			else {
				if ( !dispose ) {BIOSName = new HashSet<string>();}
			}

			if ( DiskMD5 != null ) {
				DiskMD5.Clear();
				if ( dispose ) {DiskMD5 = null;}
			}
			else {
				if ( !dispose ) {DiskMD5 = new HashSet<string>();}
			}

			if ( DiskName != null ) {
				DiskName.Clear();
				if ( dispose ) {DiskName = null;}
			}
			else {
				if ( !dispose ) {DiskName = new HashSet<string>();}
			}

			if ( DiskSHA1 != null ) {
				DiskSHA1.Clear();
				if ( dispose ) {DiskSHA1 = null;}
			}
			else {
				if ( !dispose ) {DiskSHA1 = new HashSet<string>();}
			}

			if ( GameName != null ) {
				GameName.Clear();
				if ( dispose ) {GameName = null;}
			}
			else {
				if ( !dispose ) {GameName = new HashSet<string>();}
			}

			if ( ROMCRC != null ) {
				ROMCRC.Clear();
				if ( dispose ) {ROMCRC = null;}
			}
			else {
				if ( !dispose ) {ROMCRC = new HashSet<string>();}
			}

			if ( ROMMD5 != null ) {
				ROMMD5.Clear();
				if ( dispose ) {ROMMD5 = null;}
			}
			else {
				if ( !dispose ) {ROMMD5 = new HashSet<string>();}
			}

			if ( ROMSHA1 != null ) {
				ROMSHA1.Clear();
				if ( dispose ) {ROMSHA1 = null;}
			}
			else {
				if ( !dispose ) {ROMSHA1 = new HashSet<string>();}
			}

			if ( ROMName != null ) {
				ROMName.Clear();
				if ( dispose ) {ROMName = null;}
			}
			else {
				if ( !dispose ) {ROMName = new HashSet<string>();}
			}

			if ( SampleName != null ) {
				SampleName.Clear();
				if ( dispose ) {SampleName = null;}
			}
			else {
				if ( !dispose ) {SampleName = new HashSet<string>();}
			}

			// The checksum sets are seeded with zero-filled strings, so a value equal to one of
			// them counts as existing on its first occurrence even with RemoveDupes off; for
			// example, a ROM CRC of "00000000" makes ExistROMCRC return true and AddROMInfo return
			// false.
			if ( !dispose ) {
				DiskMD5.Add(new string('0',32));
				DiskSHA1.Add(new string('0',40));
				ROMCRC.Add(new string('0',8));
				ROMMD5.Add(new string('0',32));
				ROMSHA1.Add(new string('0',40));
			}
		}

		/// <summary>
		/// Returns true when the name was recorded earlier; otherwise it records the name only if
		/// RemoveDupes is set, so with RemoveDupes off every name looks new and the set never
		/// grows.
		/// </summary>
		public static bool ExistDiskName( string value )
		{
			if ( DiskName.Contains(value) ) { return true; }
			if ( RemoveDupes ) {DiskName.Add(value);}
			return false;
		}

		/// <summary>
		/// A null or empty checksum never counts as a duplicate and is not recorded.
		/// </summary>
		public static bool ExistDiskSHA1( string value )
		{
			if ( !string.IsNullOrEmpty(value) ) {
				if ( DiskSHA1.Contains(value) ) { return true; }
				if ( RemoveDupes ) {DiskSHA1.Add(value);}
			}
			return false;
		}

		public static bool ExistDiskMD5( string value )
		{
			if ( !string.IsNullOrEmpty(value) ) {
				if ( DiskMD5.Contains(value) ) { return true; }
				if ( RemoveDupes ) {DiskMD5.Add(value);}
			}
			return false;
		}

		public static bool ExistROMName( string value )
		{
			if ( ROMName.Contains(value) ) { return true; }
			if ( RemoveDupes ) {ROMName.Add(value);}
			return false;
		}

		/// <summary>
		/// Matches exact text with the default ordinal string comparer, so "ABCD1234" and
		/// "abcd1234" are separate entries.
		/// </summary>
		public static bool ExistROMCRC( string value )
		{
			if ( !string.IsNullOrEmpty(value) ) {
				if ( ROMCRC.Contains(value) ) { return true; }
				if ( RemoveDupes ) {ROMCRC.Add(value);}
			}
			return false;
		}

		public static bool ExistROMMD5( string value )
		{
			if ( !string.IsNullOrEmpty(value) ) {
				if ( ROMMD5.Contains(value) ) { return true; }
				if ( RemoveDupes ) {ROMMD5.Add(value);}
			}
			return false;
		}

		public static bool ExistROMSHA1( string value )
		{
			if ( !string.IsNullOrEmpty(value) ) {
				if ( ROMSHA1.Contains(value) ) { return true; }
				if ( RemoveDupes ) {ROMSHA1.Add(value);}
			}
			return false;
		}

		public static bool ExistSampleName( string value )
		{
			if ( SampleName.Contains(value) ) { return true; }
			if ( RemoveDupes ) {SampleName.Add(value);}
			return false;
		}

		/// <summary>
		/// A name seen before returns true no matter which game supplied it, using the same
		/// check-then-record rule as the other name checks.
		/// </summary>
		public static bool ExistGameName( string value )
		{
			if ( GameName.Contains(value) ) { return true; }
			if ( RemoveDupes ) {GameName.Add(value);}
			return false;
		}

		/// <summary>
		/// Returns true when the disk should be kept. SHA1 is checked first and a hit stops the
		/// method, so the MD5 of a disk with a duplicate SHA1 is never recorded. A disk with
		/// neither checksum is always kept.
		/// </summary>
		public static bool AddDiskInfo( DiskInfo di )
		{
			if ( ExistDiskSHA1(di.SHA1) ) { return false; }
			if ( ExistDiskMD5(di.MD5) ) { return false; }
			return true;
		}

		/// <summary>
		/// Checks SHA1, then MD5, then CRC, and stops at the first match; each check that runs
		/// records its value when RemoveDupes is on. Example: ROM B has a new SHA1 and MD5 but the
		/// same CRC as an earlier ROM A. B's SHA1 and MD5 are recorded, then its CRC matches and B
		/// is dropped.
		/// </summary>
		public static bool AddROMInfo( ROMInfo ri )
		{
			if ( ExistROMSHA1(ri.SHA1) ) { return false; }
			if ( ExistROMMD5(ri.MD5) ) { return false; }
			if ( ExistROMCRC(ri.CRC) ) { return false; }
			return true;
		}

		/// <summary>
		/// Only the sample name decides the result; true means the name has not been seen.
		/// </summary>
		public static bool HashSampleInfo( SampleInfo si ) { return !ExistSampleName(si.Name); }

		public static bool AddSampleInfo( SampleInfo si ) { return HashSampleInfo(si); }

		/// <summary>
		/// Builds an inline "id data " pair with a trailing space and quotes data that contains a
		/// space. For example, id name with data "a b" gives name "a b" followed by a space. data
		/// must be non-null, which NFOIDAInfo ensures.
		/// </summary>
		public static string NFOIDA( string id, string data )
		{
			return (data.IndexOf(" ")!=-1 ? id + " \"" + data + "\" " : id + " " + data + " ");
		}

		/// <summary>
		/// Appends nothing when add is false or data is null or empty.
		/// </summary>
		public static void NFOIDAInfo( StringBuilder sb, string data, string id, bool add = true )
		{
			if ( !add ) { return; }
			if ( ( data != null ) && ( data.Length > 0 ) ) {
				sb.Append( NFOIDA(id,data) );
			}
		}

		/// <summary>
		/// Tab-indented form of NFOIDA for a line of its own, with no trailing space; the caller
		/// adds the line break.
		/// </summary>
		public static string NFOIDE( string id, string data )
		{
			return (data.IndexOf(" ")!=-1 ? "\t" + id + " \"" + data + "\"" : "\t" + id + " " + data);
		}

		/// <summary>
		/// For empty data with force set, the placeholder "-insert id-" is written. It contains a
		/// space, so it comes out quoted, for example as a tab followed by name "-insert name-".
		/// </summary>
		public static void NFOIDEInfo( StringBuilder sb, string data, string id, bool add = true, bool force = false )
		{
			if ( !add ) { return; }

			if ( ( data != null ) && ( data.Length > 0 ) ) {
				sb.AppendLine( NFOIDE(id,data) );
			}
			else if ( force ) {
				sb.AppendLine( NFOIDE( id, "-insert " + id + "-" ) );
			}
		}

		/// <summary>
		/// Escapes XML-special characters with SecurityElement.Escape and passes null through as
		/// null.
		/// </summary>
		public static string XMLEncode( string data ) { return data!=null ? SecurityElement.Escape(data) : null; }

		/// <summary>
		/// The leading space lets several attributes be appended after an element name; data is
		/// inserted as given, so callers escape it first, as XMLIDAInfo does.
		/// </summary>
		public static string XMLIDA( string id, string data ) { return " " + id + "=\"" + data + "\""; }

		public static void XMLIDAInfo( StringBuilder sb, string data, string id, bool add = true )
		{
			if ( !add ) { return; }

			if ( ( data != null ) && ( data.Length > 0 ) ) {
				sb.Append( XMLIDA( id, XMLEncode(data) ) );
			}
		}

		/// <summary>
		/// Writes an element line indented by two tabs; data is not escaped here.
		/// </summary>
		public static string XMLIDE( string id, string data )
		{
			return "\t\t<" + id + ">" + data + "</" + id + ">";
		}

		/// <summary>
		/// The forced placeholder is written without XMLEncode, unlike real data.
		/// </summary>
		public static void XMLIDEInfo( StringBuilder sb, string data, string id, bool add = true, bool force = false )
		{
			if ( !add ) { return; }

			if ( ( data != null ) && ( data.Length > 0 ) ) {
				sb.AppendLine( XMLIDE(id,XMLEncode(data)) );
			}
			else if ( force ) {
				sb.AppendLine( XMLIDE( id, "-insert " + id + "-" ) );
			}
		}
	}
}
