/*
 * Models one game or machine entry for XmlSerializer and writes it back out in NFO or XML text.
 * Each writer emits the entry's own fields through the DFInfo helpers, filtered by DFInfo's
 * switches, then appends every child's line in the disk, ROM and sample sections. The entry text
 * is returned only if at least one child line was written; the XML writer's force argument
 * overrides that rule. The Add methods copy records into lists that Clear or the Clear* methods
 * must create first.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;

namespace Classes
{
	[Serializable]
	[XmlRoot("machine")]
	[XmlType( TypeName = "game" )]
	public class GameInfo : IEquatable<GameInfo>, System.IComparable
	{
		[XmlAttribute("name")]
		public string Name { get; set; }

		[XmlAttribute("isbios")]
		public string IsBIOS { get; set; }

		[XmlAttribute("isdevice")]
		public string IsDevice { get; set; }

		[XmlAttribute("ismechanical")]
		public string IsMechanical { get; set; }

		[XmlAttribute("cloneof")]
		public string CloneOf { get; set; }

		[XmlAttribute("romof")]
		public string ROMOf { get; set; }

		[XmlAttribute("sampleof")]
		public string SampleOf { get; set; }

		[XmlElement("description")]
		public string Description { get; set; }

		[XmlElement("year")]
		public string Year { get; set; }

		[XmlElement("manufacturer")]
		public string Manufacturer { get; set; }

		[XmlElement("rom")]
		public List<ROMInfo> ROM { get; set; }

		[XmlElement("disk")]
		public List<DiskInfo> Disk { get; set; }

		[XmlElement("sample")]
		public List<SampleInfo> Sample { get; set; }

		/// <summary>
		/// Compares names only, so entries with equal names but different contents are equal; g
		/// must not be null.
		/// </summary>
		public bool Equals(GameInfo g) { return Name == g.Name; }

		public override int GetHashCode() { return Name != null ? Name.GetHashCode() : 0; }

		/// <summary>
		/// Orders by Name using culture-sensitive string comparison; obj must be a GameInfo or the
		/// cast throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			GameInfo o = (GameInfo) obj;
			int c = Name.CompareTo(o.Name);
			return (c==0) ? Name.CompareTo(o.Name) : c;
		}

		public void ClearDisk()
		{
			if ( Disk != null ) {
				Disk.Clear();
			}
			else {
				Disk = new List<DiskInfo>();
			}
		}

		public void ClearROM()
		{
			if ( ROM != null ) {
				ROM.Clear();
			}
			else {
				ROM = new List<ROMInfo>();
			}
		}

		public void ClearSample()
		{
			if ( Sample != null ) {
				Sample.Clear();
			}
			else {
				Sample = new List<SampleInfo>();
			}
		}

		/// <summary>
		/// Sets every field to value, so Clear("") leaves empty strings, which the writers skip
		/// just as they skip null. The lists are emptied or created first, then dropped if dispose
		/// is set.
		/// </summary>
		public void Clear( string value = null, bool dispose = false )
		{
			ClearDisk();
			ClearROM();
			ClearSample();

			Name = value;
			IsBIOS = value;
			IsDevice = value;
			IsMechanical = value;
			CloneOf = value;
			ROMOf = value;
			SampleOf = value;
			Description = value;
			Year = value;
			Manufacturer = value;

			if ( dispose ) {
				Disk = null;
				ROM = null;
				Sample = null;
			}
		}

		/// <summary>
		/// Copies field by field, so later changes to rominfo don't reach the stored record; ROM
		/// must be non-null.
		/// </summary>
		public void AddROM( ROMInfo rominfo )
		{
			ROMInfo tmp = new ROMInfo();
			tmp.Name = rominfo.Name;
			tmp.Merge = rominfo.Merge;
			tmp.Size = rominfo.Size;
			tmp.CRC = rominfo.CRC;
			tmp.MD5 = rominfo.MD5;
			tmp.SHA1 = rominfo.SHA1;
			tmp.Status = rominfo.Status;
			tmp.LoadFlag = rominfo.LoadFlag;
			ROM.Add(tmp);
		}

		public void AddDisk( DiskInfo diskinfo )
		{
			DiskInfo tmp = new DiskInfo();
			tmp.Name = diskinfo.Name;
			tmp.Merge = diskinfo.Merge;
			tmp.MD5 = diskinfo.MD5;
			tmp.SHA1 = diskinfo.SHA1;
			tmp.Status = diskinfo.Status;
			Disk.Add( tmp );
		}

		public void AddSample( SampleInfo sampleinfo )
		{
			SampleInfo tmp = new SampleInfo();
			tmp.Name = sampleinfo.Name;
			Sample.Add( tmp );
		}

		/// <summary>
		/// Returns 1 when at least one child line was written. It returns 0 when the section is off
		/// in DFInfo or the list is null or empty. NFO sums these results to decide whether to emit
		/// the entry.
		/// </summary>
		private int NFODisk( StringBuilder sb )
		{
			if ( !DFInfo.Disk ) { return 0; }

			if ( Disk == null ) { return 0; }

			foreach ( DiskInfo o in Disk ) {
				sb.Append( o.NFO() );
			}
			return (Disk.Count > 0 ? 1 : 0);
		}

		private int NFOROM( StringBuilder sb )
		{
			if ( !DFInfo.ROM ) { return 0; }

			if ( ROM == null ) { return 0; }

			foreach ( ROMInfo o in ROM ) {
				sb.Append( o.NFO() );
			}
			return (ROM.Count > 0 ? 1 : 0);
		}

		private int NFOSample( StringBuilder sb )
		{
			if ( !DFInfo.Sample ) { return 0; }

			if ( Sample == null ) { return 0; }

			foreach ( SampleInfo o in Sample ) {
				sb.Append( o.NFO() );
			}
			return (Sample.Count > 0 ? 1 : 0);
		}

		public string NFO()
		{
			int f = 0;
			StringBuilder sb = new StringBuilder();

			// A non-empty IsBIOS opens the block as resource and anything else opens it as
			// machine; IsBIOS is not written as a field in this format.
			sb.AppendLine( IsBIOS==null || IsBIOS=="" ? "machine (" : "resource (" );
			// The name is written regardless of DFInfo's switches.
			DFInfo.NFOIDEInfo(sb,Name,"name",true,false);
			DFInfo.NFOIDEInfo(sb,Description,"description",DFInfo.Description,false);
			DFInfo.NFOIDEInfo(sb,Year,"year",DFInfo.Year,false);
			DFInfo.NFOIDEInfo(sb,Manufacturer,"manufacturer",DFInfo.Manufacturer,false);
			DFInfo.NFOIDEInfo(sb,CloneOf,"cloneof",DFInfo.CloneOf,false);
			DFInfo.NFOIDEInfo(sb,ROMOf,"romof",DFInfo.ROMOf,false);
			DFInfo.NFOIDEInfo(sb,SampleOf,"sampleof",DFInfo.SampleOf,false);
			DFInfo.NFOIDEInfo(sb,IsDevice,"isdevice",DFInfo.IsDevice,false);
			DFInfo.NFOIDEInfo(sb,IsMechanical,"ismechanical",DFInfo.IsMechanical,false);

			f += NFODisk( sb );
			f += NFOROM( sb );
			f += NFOSample( sb );

			// The text ends in a line break and AppendLine adds another, so each block is followed
			// by a blank line.
			sb.AppendLine( ")\r\n" );
			// A game with no disks, ROMs or samples, or with all three sections switched off,
			// yields an empty string and the built text is discarded.
			return (f > 0 ? sb.ToString() : "");
		}

		private int XMLDisk( StringBuilder sb )
		{
			if ( !DFInfo.Disk ) { return 0; }

			if ( Disk == null ) { return 0; }

			foreach ( DiskInfo o in Disk ) {
				sb.Append( o.XML() );
			}
			return (Disk.Count>0 ? 1 : 0);
		}

		private int XMLROM( StringBuilder sb )
		{
			if ( !DFInfo.ROM ) { return 0; }

			if ( ROM == null ) { return 0; }

			foreach ( ROMInfo o in ROM ) {
				sb.Append( o.XML() );
			}
			return (ROM.Count>0 ? 1 : 0);
		}

		private int XMLSample( StringBuilder sb )
		{
			if ( !DFInfo.Sample ) { return 0; }

			if ( Sample == null ) { return 0; }

			foreach ( SampleInfo o in Sample ) {
				sb.Append( o.XML() );
			}
			return (Sample.Count>0 ? 1 : 0);
		}

		/// <summary>
		/// Attributes go on the opening tag, and description, year and manufacturer become child
		/// elements. ROMs are written before disks here, while NFO writes disks first.
		/// </summary>
		public string XML( bool force = false )
		{
			int f = 0;
			StringBuilder sb = new StringBuilder();

			sb.Append("\t<machine");
				DFInfo.XMLIDAInfo(sb,Name,"name",true);
				DFInfo.XMLIDAInfo(sb,IsBIOS,"isbios",DFInfo.IsBIOS);
				DFInfo.XMLIDAInfo(sb,IsDevice,"isdevice",DFInfo.IsDevice);
				DFInfo.XMLIDAInfo(sb,IsMechanical,"ismechanical",DFInfo.IsMechanical);
				DFInfo.XMLIDAInfo(sb,CloneOf,"cloneof",DFInfo.CloneOf);
				DFInfo.XMLIDAInfo(sb,ROMOf,"romof",DFInfo.ROMOf);
				DFInfo.XMLIDAInfo(sb,SampleOf,"sampleof",DFInfo.SampleOf);
			sb.AppendLine(">");

			DFInfo.XMLIDEInfo(sb,Description,"description",DFInfo.Description,false);
			DFInfo.XMLIDEInfo(sb,Year,"year",DFInfo.Year,false);
			DFInfo.XMLIDEInfo(sb,Manufacturer,"manufacturer",DFInfo.Manufacturer,false);

			f += XMLROM( sb );
			f += XMLDisk( sb );
			f += XMLSample( sb );

			sb.AppendLine("\t</machine>");
			// force returns the entry even when no child line was written.
			return ( ( f > 0 | force ) ? sb.ToString() : "");
		}
	}
}
