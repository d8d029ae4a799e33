/*
 * Models a data file's header block for XmlSerializer and writes it as an NFO clrmamepro block or
 * an XML header element. Every field goes through the DFInfo element helper with the same add and
 * force arguments. With add=false only the opening and closing lines remain, and with force=true
 * each empty field gets a placeholder.
 */
using System.Text;
using System.Xml.Serialization;

namespace Classes
{
	[System.Serializable]
	[XmlRoot("header")]
	public class HeaderInfo
	{
		[XmlElement("name")]
		public string Name { get; set; }

		[XmlElement("description")]
		public string Description { get; set; }

		[XmlElement("category")]
		public string Category { get; set; }

		[XmlElement("version")]
		public string Version { get; set; }

		[XmlElement("date")]
		public string Date { get; set; }

		[XmlElement("url")]
		public string URL { get; set; }

		[XmlElement("homepage")]
		public string HomePage { get; set; }

		[XmlElement("email")]
		public string Email { get; set; }

		[XmlElement("author")]
		public string Author { get; set; }

		[XmlElement("comment")]
		public string Comment { get; set; }

		/// <summary>
		/// Sets all ten fields to value; DataFileInfo.Clear calls this with no argument before
		/// discarding the header.
		/// </summary>
		public void Clear( string value = null )
		{
			Name = value;
			Description = value;
			Category = value;
			Version = value;
			Date = value;
			URL = value;
			HomePage = value;
			Email = value;
			Author = value;
			Comment = value;
		}

		public string NFO( bool add = true, bool force = false )
		{
			StringBuilder sb = new StringBuilder();

			// The opening text has no line break, so the first field line continues on the same
			// line after it, as in "clrmamepro ( " followed by a tab and the name field.
			sb.Append("\tclrmamepro ( ");
				DFInfo.NFOIDEInfo(sb,Name,"name",add,force);
				DFInfo.NFOIDEInfo(sb,Description,"description",add,force);
				DFInfo.NFOIDEInfo(sb,Category,"category",add,force);
				DFInfo.NFOIDEInfo(sb,Version,"version",add,force);
				DFInfo.NFOIDEInfo(sb,Date,"date",add,force);
				DFInfo.NFOIDEInfo(sb,URL,"url",add,force);
				DFInfo.NFOIDEInfo(sb,HomePage,"homepage",add,force);
				DFInfo.NFOIDEInfo(sb,Email,"email",add,force);
				DFInfo.NFOIDEInfo(sb,Author,"author",add,force);
				DFInfo.NFOIDEInfo(sb,Comment,"comment",add,force);
			sb.AppendLine(")");

			return sb.ToString();
		}

		public string XML( bool add = true, bool force = false )
		{
			StringBuilder sb = new StringBuilder();

			// Author, email, homepage and url appear here in the reverse of their NFO order.
			sb.AppendLine("\t<header>");
			DFInfo.XMLIDEInfo(sb,Name,"name",add,force);
			DFInfo.XMLIDEInfo(sb,Description,"description",add,force);
			DFInfo.XMLIDEInfo(sb,Category,"category",add,force);
			DFInfo.XMLIDEInfo(sb,Version,"version",add,force);
			DFInfo.XMLIDEInfo(sb,Date,"date",add,force);
			DFInfo.XMLIDEInfo(sb,Author,"author",add,force);
			DFInfo.XMLIDEInfo(sb,Email,"email",add,force);
			DFInfo.XMLIDEInfo(sb,HomePage,"homepage",add,force);
			DFInfo.XMLIDEInfo(sb,URL,"url",add,force);
			DFInfo.XMLIDEInfo(sb,Comment,"comment",add,force);
			sb.AppendLine("\t</header>");

			return sb.ToString();
		}
	}
}
