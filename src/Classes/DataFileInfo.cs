/*
 * Maps data-file root elements for XmlSerializer: a datafile root with a header and game entries,
 * a mame root, and a mess root whose entries are machine elements, all read into GameInfo.
 * DataFileInfo also totals children across games and takes games in through AddGame.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Classes
{
	[System.Serializable]
	[XmlRoot( "datafile" )]
	public class DataFileInfo
	{
		[XmlElement("game")]
		public List<GameInfo> Game { get; set; }

		[XmlElement("header")]
		public HeaderInfo Header { get; set; }

		[XmlAttribute("build")]
		public string Build { get; set; }

		/// <summary>
		/// These totals walk every game, so Game and each game's ROM, Disk and Sample lists must be
		/// non-null; XmlIgnore keeps them out of serialized output.
		/// </summary>
		[XmlIgnore]
		public int ROMCount { get { return Game.Select(l=>l.ROM.Count).Sum(); } }

		[XmlIgnore]
		public int DiskCount { get { return Game.Select(l=>l.Disk.Count).Sum(); } }

		[XmlIgnore]
		public int SampleCount { get { return Game.Select(l=>l.Sample.Count).Sum(); } }

		public void ClearGame()
		{
			if ( Game != null ) {
				Game.Clear();
			}
			else {
				Game = new List<GameInfo>();
			}
		}

		/// <summary>
		/// Empties or creates the game list, drops it when dispose is set, blanks and discards the
		/// header, and sets Build to value.
		/// </summary>
		public void Clear( string value = null, bool dispose = false )
		{
			ClearGame();

			if ( dispose ) {
				Game = null;
			}

			if ( Header != null ) {
				Header.Clear();
				Header = null;
			}

			Build = value;
		}

		/// <summary>
		/// The new lists are separate, so later edits to the source game's lists don't reach this
		/// copy, but the child record objects are shared. Game and the source lists must be
		/// non-null.
		/// </summary>
		public void AddGame( GameInfo gameinfo )
		{
			GameInfo tmp = new GameInfo();
			tmp.Name = gameinfo.Name;
			tmp.IsBIOS = gameinfo.IsBIOS;
			tmp.IsDevice = gameinfo.IsDevice;
			tmp.IsMechanical = gameinfo.IsMechanical;
			tmp.CloneOf = gameinfo.CloneOf;
			tmp.ROMOf = gameinfo.ROMOf;
			tmp.SampleOf = gameinfo.SampleOf;
			tmp.Description = gameinfo.Description;
			tmp.Year = gameinfo.Year;
			tmp.Manufacturer = gameinfo.Manufacturer;
			tmp.ROM = new List<ROMInfo>(gameinfo.ROM);
			tmp.Disk = new List<DiskInfo>(gameinfo.Disk);
			tmp.Sample = new List<SampleInfo>(gameinfo.Sample);

			Game.Add( tmp );
		}
	}

	[System.Serializable]
	[XmlRoot("mame")]
	[XmlType( TypeName = "datafile" )]
	public class MAMEInfo
	{
		[XmlElement("game")]
		public List<GameInfo> Game { get; set; }

		[XmlElement("header")]
		public HeaderInfo Header { get; set; }

		[XmlAttribute("build")]
		public string Build { get; set; }
	}

	[System.Serializable]
	[XmlRoot("mess")]
	[XmlType( TypeName = "datafile" )]
	public class MESSInfo
	{
		[XmlElement("machine")]
		public List<GameInfo> Game { get; set; }

		[XmlElement("header")]
		public HeaderInfo Header { get; set; }

		[XmlAttribute("build")]
		public string Build { get; set; }
	}
}
