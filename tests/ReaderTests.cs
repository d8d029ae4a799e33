/*
 * Tests for the data-file and software-list readers, the game writers and the name comparer. The
 * class doubles as a disposable helper that writes sample files into its own temporary folder,
 * which MainWindowTests uses to seed versions. DFInfo's options are static and outlive each test,
 * so Clear resets them on construction and on disposal, and each test sets only the flags it
 * needs.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Classes;
using Xunit;

public class ReaderTests : IDisposable
{
    private readonly string mDir = Path.Combine(Path.GetTempPath(), "dfc-read-" + Guid.NewGuid().ToString("N"));

    /// <summary>
    /// Text sample. a2.bin's crc of 00000000 is reported by the reader as status nodump, and gameb
    /// is a clone of gamea with one disk.
    /// </summary>
    public const string NFO =
        "clrmamepro (\n\tname \"Test Set\"\n\tdescription \"Test Set (v1)\"\n\tversion 1\n)\n\n" +
        "game (\n\tname gamea\n\tdescription \"Game A\"\n\tyear 1990\n\tmanufacturer Acme\n" +
        "\trom ( name a1.bin size 16 crc 1a2b3c4d sha1 1111111111111111111111111111111111111111 )\n" +
        "\trom ( name a2.bin size 16 crc 00000000 )\n)\n\n" +
        "game (\n\tname gameb\n\tcloneof gamea\n\tdescription \"Game B\"\n" +
        "\trom ( name b1.bin size 32 crc 2b3c4d5e )\n\tdisk ( name b1 sha1 2222222222222222222222222222222222222222 )\n)\n";

    /// <summary>
    /// The same set as NFO, with a2.bin's nodump given as a status attribute, so one theory can
    /// check both formats.
    /// </summary>
    public const string XML =
        "<?xml version=\"1.0\"?>\n<!DOCTYPE datafile PUBLIC \"-//DTD//EN\" \"datafile.dtd\">\n<datafile>\n" +
        "\t<header>\n\t\t<name>Test Set</name>\n\t\t<description>Test Set (v1)</description>\n\t\t<version>1</version>\n\t</header>\n" +
        "\t<game name=\"gamea\">\n\t\t<description>Game A</description>\n\t\t<year>1990</year>\n" +
        "\t\t<rom name=\"a1.bin\" size=\"16\" crc=\"1a2b3c4d\" sha1=\"1111111111111111111111111111111111111111\"/>\n" +
        "\t\t<rom name=\"a2.bin\" size=\"16\" status=\"nodump\"/>\n\t</game>\n" +
        "\t<game name=\"gameb\" cloneof=\"gamea\">\n\t\t<description>Game B</description>\n" +
        "\t\t<rom name=\"b1.bin\" size=\"32\" crc=\"2b3c4d5e\"/>\n" +
        "\t\t<disk name=\"b1\" sha1=\"2222222222222222222222222222222222222222\"/>\n\t</game>\n</datafile>\n";

    /// <summary>
    /// Each named ROM is followed by a nameless continue piece. The reader folds the piece into the
    /// ROM before it: 0x100 + 0x100 gives 0x000200 for s1.prg, and 256 + 256 gives 512 for s1.chr,
    /// each in the notation of its first piece.
    /// </summary>
    public const string List =
        "<?xml version=\"1.0\"?>\n<!DOCTYPE softwarelist SYSTEM \"softwarelist.dtd\">\n" +
        "<softwarelist name=\"famicom\" description=\"Test Console\">\n" +
        "\t<software name=\"soft1\">\n\t\t<description>Soft 1</description>\n\t\t<year>1990</year>\n\t\t<publisher>Acme</publisher>\n" +
        "\t\t<part name=\"cart\" interface=\"cart\">\n\t\t\t<dataarea name=\"rom\" size=\"0x200\">\n" +
        "\t\t\t\t<rom name=\"s1.prg\" size=\"0x100\" crc=\"3c4d5e6f\" offset=\"0\"/>\n" +
        "\t\t\t\t<rom size=\"0x100\" offset=\"0x100\" loadflag=\"continue\"/>\n" +
        "\t\t\t\t<rom name=\"s1.chr\" size=\"256\" crc=\"4d5e6f70\" offset=\"0x200\"/>\n" +
        "\t\t\t\t<rom size=\"256\" offset=\"0x300\" loadflag=\"continue\"/>\n" +
        "\t\t\t</dataarea>\n\t\t</part>\n\t</software>\n</softwarelist>\n";

    public ReaderTests()
    {
        Directory.CreateDirectory(mDir);
        DFInfo.Clear();
    }

    public void Dispose()
    {
        DFInfo.Clear();
        Directory.Delete(mDir, true);
    }

    public string Write(string name, string text)
    {
        string file = Path.Combine(mDir, name);
        File.WriteAllText(file, text);
        return file;
    }

    [Theory]
    [InlineData("set.dat", NFO)]
    [InlineData("set.xml", XML)]
    public void DataFileReadReadsHeaderGamesDisksAndDropsNoDump(string name, string text)
    {
        // With RemoveNoDump on, a2.bin is dropped. ROMCount is then 2 (a1.bin and b1.bin), and the
        // disk is counted apart.
        DFInfo.RemoveNoDump = true;
        using (DataFileRead dfr = new DataFileRead())
        {
            DataFileInfo dfi;
            string error;
            Assert.True(dfr.Process(Write(name, text), out dfi, out error));
            Assert.Null(error);
            Assert.Equal("Test Set", dfi.Header.Name);
            Assert.Equal("1", dfi.Header.Version);
            Assert.Equal(new[] { "gamea", "gameb" }, dfi.Game.Select(g => g.Name));
            Assert.Equal(new[] { "a1.bin" }, dfi.Game[0].ROM.Select(r => r.Name));
            Assert.Equal("1a2b3c4d", dfi.Game[0].ROM[0].CRC);
            Assert.Equal("gamea", dfi.Game[1].CloneOf);
            Assert.Equal("2222222222222222222222222222222222222222", dfi.Game[1].Disk.Single().SHA1);
            Assert.Equal(2, dfi.ROMCount);
        }
    }

    [Fact]
    public void DataFileReadKeepsNoDumpUnlessAsked()
    {
        using (DataFileRead dfr = new DataFileRead())
        {
            DataFileInfo dfi;
            string error;
            Assert.True(dfr.Process(Write("set.dat", NFO), out dfi, out error));
            Assert.Equal("nodump", dfi.Game[0].ROM[1].Status);
        }
    }

    [Fact]
    public void DataFileReadRefusesMalformedXmlWithItsError()
    {
        // Removing gamea's closing tag nests gameb inside gamea, so </datafile> arrives while
        // gamea is still open.
        string bad = XML.Replace("</game>\n\t<game name=\"gameb\"", "\n\t<game name=\"gameb\"");
        using (DataFileRead dfr = new DataFileRead())
        {
            DataFileInfo dfi;
            string error;
            Assert.False(dfr.Process(Write("bad.xml", bad), out dfi, out error));
            Assert.False(string.IsNullOrEmpty(error));
        }
    }

    [Fact]
    public void DataFileReadEndsAtATextFileWhoseLastBlockIsNotClosed()
    {
        using (DataFileRead dfr = new DataFileRead())
        {
            DataFileInfo dfi = null;
            string error;
            // Drops the ')' that closes gameb. The read runs on a task with a ten-second wait, so
            // a reader that loops at end of file fails the test instead of hanging it.
            string file = Write("set.dat", NFO.Substring(0, NFO.LastIndexOf(')')));
            Task<bool> read = Task.Run(() => dfr.Process(file, out dfi, out error));
            Assert.True(read.Wait(10000));
            Assert.True(read.Result);
            Assert.Equal(new[] { "gamea", "gameb" }, dfi.Game.Select(g => g.Name));
        }
    }

    [Fact]
    public void DataFileReadForgetsRomNamesOfAnEarlierRun()
    {
        // Each run uses a new reader on the same file. The second run must still list both of
        // gamea's ROMs, so names seen in the first run must not count as already seen.
        DFInfo.RemoveDupes = true;
        DFInfo.RemoveSameName = true;
        string file = Write("set.dat", NFO);
        for (int run = 0; run < 2; run++)
            using (DataFileRead dfr = new DataFileRead())
            {
                DataFileInfo dfi;
                string error;
                Assert.True(dfr.Process(file, out dfi, out error));
                Assert.Equal(new[] { "a1.bin", "a2.bin" }, dfi.Game[0].ROM.Select(r => r.Name));
            }
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void RemoveDupesKeepsALaterGameNamedAfterARemovedOne(bool list)
    {
        // gameb's only ROM repeats gamea's CRC in capitals: the read keeps it, and the removal of
        // duplicates, which compares hashes in lower case, drops it with gameb. The second gameb is new.
        var games = new[] { "gamea|a.bin|aaaaaaaa", "gameb|b.bin|AAAAAAAA", "gamec|c.bin|cccccccc", "gameb|b2.bin|bbbbbbbb" }.Select(g => g.Split('|'));
        // The same four games are written either as a software list that keeps List's header or as
        // a headerless text data file.
        string text = list
            ? List.Substring(0, List.IndexOf("\t<software")) + string.Concat(games.Select(g =>
                "\t<software name=\"" + g[0] + "\">\n\t\t<rom name=\"" + g[1] + "\" size=\"16\" crc=\"" + g[2] + "\"/>\n\t</software>\n")) + "</softwarelist>\n"
            : string.Concat(games.Select(g => "game (\n\tname " + g[0] + "\n\trom ( name " + g[1] + " size 16 crc " + g[2] + " )\n)\n"));
        DFInfo.RemoveDupes = true;
        using (DataFileRead dfr = new DataFileRead())
        using (DataListRead dlr = new DataListRead())
        {
            DataFileInfo dfi;
            string error;
            string file = Write(list ? "nes.xml" : "set.dat", text);
            Assert.True(list ? dlr.Process(file, out dfi, out error) : dfr.Process(file, out dfi, out error));
            // The later gameb keeps its own place after gamec and holds only b2.bin, so nothing of
            // the removed gameb is merged into it.
            Assert.Equal(new[] { "gamea", "gamec", "gameb" }, dfi.Game.Select(g => g.Name));
            Assert.Equal(new[] { "b2.bin" }, dfi.Game[2].ROM.Select(r => r.Name));
        }
    }

    [Fact]
    public void DataListReadJoinsContinuePiecesAndNamesHeaderAfterFile()
    {
        using (DataListRead dlr = new DataListRead())
        {
            DataFileInfo dfi;
            string error;
            // The header name comes from the file name (nes) rather than the list's name
            // attribute. The description still comes from the list.
            Assert.True(dlr.Process(Write("nes.xml", List), out dfi, out error));
            Assert.Equal("nes", dfi.Header.Name);
            Assert.Equal("Test Console", dfi.Header.Description);
            GameInfo soft = dfi.Game.Single();
            Assert.Equal("Acme", soft.Manufacturer);
            Assert.Equal(new[] { "s1.prg", "s1.chr" }, soft.ROM.Select(r => r.Name));
            Assert.Equal(new[] { "0x000200", "512" }, soft.ROM.Select(r => r.Size));
        }
    }

    [Fact]
    public void DataListReadReadsBytesKeepingTheHeaderNameAndSkippingAContinuationWithNoRomBefore()
    {
        // The first ROM becomes a nameless continuation with no ROM before it, so it is skipped
        // and only s1.chr (256 + 256 = 512) is left. Bytes carry no file name, so the list's own
        // name, famicom, is kept.
        string text = List.Replace("name=\"s1.prg\" size=\"0x100\" crc=\"3c4d5e6f\" offset=\"0\"", "size=\"0x100\" offset=\"0\" loadflag=\"continue\"");
        using (DataListRead dlr = new DataListRead())
        {
            DataFileInfo dfi;
            string error;
            Assert.True(dlr.Process(Encoding.UTF8.GetBytes(text), out dfi, out error));
            Assert.Equal("famicom", dfi.Header.Name);
            Assert.Equal(new[] { "512" }, dfi.Game.Single().ROM.Select(r => r.Size));
        }
    }

    [Fact]
    public void DataListReadRefusesAFileThatIsNoSoftwareList()
    {
        using (DataListRead dlr = new DataListRead())
        {
            DataFileInfo dfi;
            string error;
            // The root element is datafile, not softwarelist, so the list reader returns false.
            Assert.False(dlr.Process(Write("set.xml", XML), out dfi, out error));
        }
    }

    [Fact]
    public void GameWritesXmlAndNfoWithoutSwitchedOffFields()
    {
        GameInfo g = new GameInfo();
        g.Clear("", false);
        g.Name = "a&b";
        g.Description = "A & B";
        g.Year = "1990";
        g.AddROM(new ROMInfo { Name = "a b.bin", Size = "16", CRC = "1a2b3c4d", Status = "baddump" });
        g.AddDisk(new DiskInfo { Name = "d", SHA1 = "22" });

        // With Year, CRC and Disk off, the output has no year, crc or disk, but the ROM keeps its
        // name, size and status. In XML the & is escaped, and status becomes a status attribute.
        // In the text form the name is written raw, a name with a space is quoted, and status
        // becomes flags.
        DFInfo.Year = false;
        DFInfo.CRC = false;
        DFInfo.Disk = false;
        string xml = g.XML();
        string nfo = g.NFO();

        // Carriage returns are removed before comparing, so the check does not depend on
        // Environment.NewLine.
        Assert.Equal("\t<machine name=\"a&amp;b\">\n\t\t<description>A &amp; B</description>\n" +
                     "\t\t<rom name=\"a b.bin\" size=\"16\" status=\"baddump\"/>\n\t</machine>\n", xml.Replace("\r", ""));
        Assert.Equal("machine (\n\tname a&b\n\tdescription \"A & B\"\n" +
                     "\trom ( name \"a b.bin\" size 16 flags baddump )\n)\n\n", nfo.Replace("\r", ""));

        // With ROM output also off, the text form of the game is empty, while XML(true) still
        // writes the machine element.
        DFInfo.ROM = false;
        Assert.Equal("", g.NFO());
        Assert.Contains("<machine", g.XML(true));
    }

    [Fact]
    public void ComparerSortsDigitRunsByValueAndIgnoresCase()
    {
        // Digit runs compare by value, so 2 sorts before 10. When the numbers are equal, as with 2
        // and 02, the characters that follow decide: .bin, then a.bin, then b.bin. Letters compare
        // without case.
        string[] names = { "rom10.bin", "ROM2.bin", "rom1.bin", "rom02b.bin", "Rom2a.bin" };
        Array.Sort(names, new DFMComparer());
        Assert.Equal(new[] { "rom1.bin", "ROM2.bin", "Rom2a.bin", "rom02b.bin", "rom10.bin" }, names);
        Assert.Equal(0, new DFMComparer().Compare("SET", "set"));
    }
}
