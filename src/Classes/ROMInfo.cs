/*
 * Holds one ROM entry and one disk entry of a catalog as strings mapped to XML attributes. Each
 * entry can be written as a one-line parenthesized text record or as a self-closing XML element,
 * with DFInfo's static switches choosing which optional fields appear. Equality and ordering use
 * Name only, and Clear sets every field to one value.
 */
using System; using System.Text;
using System.Xml.Serialization;

namespace Classes
{
    [Serializable(), XmlRoot("rom")]
    public class ROMInfo : IEquatable<ROMInfo>, IComparable
    {
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("size")]
        public string Size { get; set; }
        [XmlAttribute("crc")]
        public string CRC { get; set; }
        [XmlAttribute("md5")]
        public string MD5 { get; set; }
        [XmlAttribute("sha1")]
        public string SHA1 { get; set; }

        [XmlAttribute("merge")]
        public string Merge { get; set; }
        [XmlAttribute("status")]
        public string Status { get; set; }
        [XmlAttribute("loadflag")]
        public string LoadFlag { get; set; }

        /// <summary>
        /// Equality is by Name alone, so two ROMs with the same name but different hashes are
        /// equal.
        /// </summary>
        public bool Equals(ROMInfo r) { return Name == r.Name; }
        /// <summary>
        /// Orders by Name with String.CompareTo, which is culture-sensitive. A non-ROMInfo argument
        /// makes the cast throw, and a null Name throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            ROMInfo r = (ROMInfo)obj; int t = Name.CompareTo(r.Name);
            return t == 0 ? Name.CompareTo(r.Name) : t;
        }
        /// <summary>
        /// With the default argument, every field becomes null.
        /// </summary>
        public void Clear(string value = null)
        {
            Name = value;
            Size = value;
            CRC = value;
            MD5 = value;
            SHA1 = value;
            Merge = value;
            Status = value;
            LoadFlag = value;
        }

        /// <summary>
        /// The name is always written; the other fields depend on DFInfo's switches. Status is
        /// written under the key "flags", and the record starts with a tab and ends with a line
        /// break.
        /// </summary>
        public string NFO()
        {
            StringBuilder nfo = new StringBuilder();
            nfo.Append("\trom ( ");

            DFInfo.NFOIDAInfo(nfo, Name, "name", true);
            DFInfo.NFOIDAInfo(nfo, Merge, "merge", DFInfo.Merge);
            DFInfo.NFOIDAInfo(nfo, Size, "size", DFInfo.Size);
            DFInfo.NFOIDAInfo(nfo, CRC, "crc", DFInfo.CRC);
            DFInfo.NFOIDAInfo(nfo, MD5, "md5", DFInfo.MD5);
            DFInfo.NFOIDAInfo(nfo, SHA1, "sha1", DFInfo.SHA1);
            DFInfo.NFOIDAInfo(nfo, Status, "flags", DFInfo.Status);

            nfo.AppendLine(")");

            return nfo.ToString();
        }
        /// <summary>
        /// The element is indented by two tabs and closed with "/&gt;"; here Status keeps the key
        /// "status".
        /// </summary>
        public string XML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("\t\t<rom");

            DFInfo.XMLIDAInfo(xml, Name, "name", true);
            DFInfo.XMLIDAInfo(xml, Merge, "merge", DFInfo.Merge);
            DFInfo.XMLIDAInfo(xml, Size, "size", DFInfo.Size);
            DFInfo.XMLIDAInfo(xml, CRC, "crc", DFInfo.CRC);
            DFInfo.XMLIDAInfo(xml, MD5, "md5", DFInfo.MD5);
            DFInfo.XMLIDAInfo(xml, SHA1, "sha1", DFInfo.SHA1);
            DFInfo.XMLIDAInfo(xml, Status, "status", DFInfo.Status);

            xml.AppendLine("/>");

            return xml.ToString();
        }
    }

    /// <summary>
    /// Holds a disk entry: like ROMInfo but without size, CRC or loadflag.
    /// </summary>
    [Serializable(), XmlRoot("disk")]
    public class DiskInfo : IEquatable<DiskInfo>, IComparable
    {
        [XmlAttribute("name")]
        public string Name { get; set; }
        [XmlAttribute("md5")]
        public string MD5 { get; set; }
        [XmlAttribute("sha1")]
        public string SHA1 { get; set; }

        [XmlAttribute("merge")]
        public string Merge { get; set; }
        [XmlAttribute("status")]
        public string Status { get; set; }

        public bool Equals(DiskInfo d) { return Name == d.Name; }
        public int CompareTo(object obj)
        {
            // Orders by Name with culture-sensitive String.CompareTo; a null Name throws.
            DiskInfo d = (DiskInfo)obj; int t = Name.CompareTo(d.Name);
            return t == 0 ? Name.CompareTo(d.Name) : t;
        }
        public void Clear(string value = null)
        {
            Name = value;
            MD5 = value;
            SHA1 = value;
            Merge = value;
            Status = value;
        }

        /// <summary>
        /// Status is written under "flags", as in the ROM text record.
        /// </summary>
        public string NFO()
        {
            StringBuilder nfo = new StringBuilder();
            nfo.Append("\tdisk ( ");

            DFInfo.NFOIDAInfo(nfo, Name, "name", true);
            DFInfo.NFOIDAInfo(nfo, Merge, "merge", DFInfo.Merge);
            DFInfo.NFOIDAInfo(nfo, MD5, "md5", DFInfo.MD5);
            DFInfo.NFOIDAInfo(nfo, SHA1, "sha1", DFInfo.SHA1);
            DFInfo.NFOIDAInfo(nfo, Status, "flags", DFInfo.Status);

            nfo.AppendLine(")");

            return nfo.ToString();
        }
        public string XML()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("\t\t<disk");

            DFInfo.XMLIDAInfo(xml, Name, "name", true);
            DFInfo.XMLIDAInfo(xml, Merge, "merge", DFInfo.Merge);
            DFInfo.XMLIDAInfo(xml, MD5, "md5", DFInfo.MD5);
            DFInfo.XMLIDAInfo(xml, SHA1, "sha1", DFInfo.SHA1);
            DFInfo.XMLIDAInfo(xml, Status, "status", DFInfo.Status);

            xml.AppendLine("/>");

            return xml.ToString();
        }
    }
}
