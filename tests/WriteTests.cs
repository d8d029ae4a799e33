/*
 * Checks that DataFileWrite.Save exports stored versions back to files. Each test fills a catalog
 * through StoreTests, puts version IDs, the output folder and option flags into DFMInfo.DFS, and
 * calls Save. It then reads each result row's status (ds) and path (dp) from DDInfo.Data and
 * parses the written files again with DataFileRead. All of this state is static, so DDInfo.Create
 * runs before every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Classes;
using Xunit;

public class WriteTests : IDisposable
{
    /// <summary>
    /// Supplies Catalog and its temporary folder; disposing it deletes the catalogs.
    /// </summary>
    private readonly StoreTests mStore = new StoreTests();
    private readonly string mOut = Path.Combine(Path.GetTempPath(), "dfc-write-" + Guid.NewGuid().ToString("N"));

    public WriteTests()
    {
        Directory.CreateDirectory(mOut);
        // Rows reads DDInfo.Data, which Save fills after this call.
        DDInfo.Create();
    }

    public void Dispose()
    {
        mStore.Dispose();
        Directory.Delete(mOut, true);
    }

    /// <summary>
    /// Each ROM and disk of a written file as "game/name/crc-or-sha1", read back through
    /// DataFileRead.
    /// </summary>
    private static string[] ReadBack(string file)
    {
        using (DataFileRead dfr = new DataFileRead())
        {
            DataFileInfo dfi;
            string error;
            Assert.True(dfr.Process(file, out dfi, out error), error);
            // For each game, ROMs come before disks; a ROM without a CRC ends with an empty
            // segment, as in "gamea/a2.bin/".
            return dfi.Game.SelectMany(g => g.ROM.Select(r => g.Name + "/" + r.Name + "/" + r.CRC)
                                      .Concat(g.Disk.Select(d => g.Name + "/" + d.Name + "/" + d.SHA1))).ToArray();
        }
    }

    private static List<DataRow> Rows()
    {
        return DDInfo.Data.Rows.Cast<DataRow>().ToList();
    }

    [Fact]
    public void UpdateHoldsTheNewRomRollbackTheOldAndTheFullFileReadsBack()
    {
        string db = mStore.Catalog(DBMode.DF);
        // Input files are deleted right after storing, so only written output is left to count.
        ReaderTests files = new ReaderTests();
        StoreTests.Insert(db, DBMode.DF, files.Write("v1.dat", ReaderTests.NFO));
        StoreTests.Insert(db, DBMode.DF, files.Write("v2.dat", ReaderTests.NFO.Replace("1a2b3c4d", "99999999").Replace("version 1", "version 2")));
        files.Dispose();
        List<long> ids = MainWindowTests.Versions(db);

        // ID1 takes the second ID from Versions and ID2 the first.
        DFMInfo.DFS = new DFSave { ID1 = ids[1].ToString(), ID2 = ids[0].ToString(), Folder = mOut, SDA = true, SUA = true, SUD = true, SRR = true };
        DataFileWrite.Save(db, DBMode.DF);

        List<DataRow> rows = Rows();
        // The third row reports no difference, and its dp holds the label "Update - CHDs" instead
        // of a path.
        Assert.Equal(new[] { "Done", "Done", "No difference", "Done" }, rows.Select(r => r["ds"].ToString()));
        Assert.Equal(new[] { "gamea/a1.bin/99999999", "gamea/a2.bin/", "gameb/b1.bin/2b3c4d5e", "gameb/b1/2222222222222222222222222222222222222222" },
                     ReadBack(rows[0]["dp"].ToString()));
        // The second file holds only the changed ROM with its new CRC. The fourth holds the old
        // CRC from version 1.
        Assert.Equal(new[] { "gamea/a1.bin/99999999" }, ReadBack(rows[1]["dp"].ToString()));
        Assert.Equal("Update - CHDs", rows[2]["dp"]);
        Assert.Equal(new[] { "gamea/a1.bin/1a2b3c4d" }, ReadBack(rows[3]["dp"].ToString()));
        Assert.Contains("<version>1</version>", File.ReadAllText(rows[3]["dp"].ToString()));
        // Three files, because the no-difference row writes nothing.
        Assert.Equal(3, Directory.GetFiles(mOut).Length);
        Assert.True(DFInfo.ROM && DFInfo.Disk);
    }

    [Fact]
    public void AListVersionIsWrittenAsOneFileAList()
    {
        string db = mStore.Catalog(DBMode.SL);
        ReaderTests files = new ReaderTests();
        StoreTests.Insert(db, DBMode.SL, files.Write("nes.xml", ReaderTests.List), files.Write("snes.xml", ReaderTests.List.Replace("soft1", "soft2")));
        files.Dispose();

        // With one stored version, ID2 is "0".
        DFMInfo.DFS = new DFSave { ID1 = MainWindowTests.Versions(db)[0].ToString(), ID2 = "0", Folder = mOut, SDR = true, SUA = true };
        DataFileWrite.Save(db, DBMode.SL);

        List<DataRow> rows = Rows();
        Assert.Equal(2, rows.Count);
        Assert.StartsWith("nes - ", Path.GetFileName(rows[0]["dp"].ToString()));
        Assert.Equal(new[] { "soft1/s1.chr/4d5e6f70", "soft1/s1.prg/3c4d5e6f" }, ReadBack(rows[0]["dp"].ToString()));
        Assert.Equal(new[] { "soft2/s1.chr/4d5e6f70", "soft2/s1.prg/3c4d5e6f" }, ReadBack(rows[1]["dp"].ToString()));
    }
}
