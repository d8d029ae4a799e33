/*
 * Models a sample entry by name alone and writes it as one NFO or XML line for GameInfo's sample
 * section.
 */
using System.Text;
using System.Xml.Serialization;


namespace Classes
{
	[System.Serializable]
	[XmlRoot("sample")]
	public class SampleInfo : System.IComparable
	{
		[XmlAttribute("name")]
		public string Name { get; set; }

		/// <summary>
		/// Orders by Name; obj must be a SampleInfo or the cast throws.
		/// </summary>
		public int CompareTo(object obj)
		{
			SampleInfo o = (SampleInfo) obj;
			int c = Name.CompareTo(o.Name);
			return (c==0) ? Name.CompareTo(o.Name) : c;
		}

		public void Clear( string value = null )
		{
			Name = value;
		}

		/// <summary>
		/// Gives a tab followed by sample ( name X ) for name X, and sample ( ) when the name is
		/// null or empty.
		/// </summary>
		public string NFO()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("\tsample ( ");
				DFInfo.NFOIDAInfo(sb,Name,"name",true);
			sb.AppendLine(")");

			return sb.ToString();
		}

		public string XML()
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("\t\t<sample");
				DFInfo.XMLIDAInfo(sb,Name,"name",true);
			sb.AppendLine("/>");

			return sb.ToString();
		}
	}
}
