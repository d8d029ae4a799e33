/*
 * Checks that DataFileStore.Insert writes parsed data files into a new catalog database, and that
 * values repeated across versions are stored once. Each test makes a catalog with Catalog, writes
 * sample inputs through the shared ReaderTests helper, stores them with Insert and checks the
 * tables with SQL counts through Count. Dispose removes the helper's files and then the whole
 * temporary folder. Catalog, Insert and Count are also called from WriteTests to build the
 * catalogs it exports from.
 */
using System;
using System.Data.SQLite;
using System.IO;
using Classes;
using Xunit;

public class StoreTests : IDisposable
{
    /// <summary>
    /// Writes the input files each test stores; disposed before the folder below is deleted.
    /// </summary>
    private readonly ReaderTests mFiles = new ReaderTests();
    /// <summary>
    /// The GUID in "N" format gives each test instance its own folder, so parallel tests never
    /// share a database.
    /// </summary>
    private readonly string mDir = Path.Combine(Path.GetTempPath(), "dfc-store-" + Guid.NewGuid().ToString("N"));

    public StoreTests()
    {
        Directory.CreateDirectory(mDir);
    }

    public void Dispose()
    {
        mFiles.Dispose();
        // The delete is recursive because Catalog puts each database in a subfolder named after
        // its mode.
        Directory.Delete(mDir, true);
    }

    /// <summary>
    /// Opens a new connection for every query and turns the single scalar result into a long, so a
    /// COUNT that SQLite returns as a 64-bit value compares directly with the expected numbers.
    /// </summary>
    public static long Count(string db, string sql)
    {
        using (SQLiteConnection con = new SQLiteConnection(DBInfo.DBConnection(db)))
        {
            con.Open();
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
                return Convert.ToInt64(cmd.ExecuteScalar());
        }
    }

    /// <summary>
    /// The path is mDir/&lt;mode&gt;/[DFC].db, so a DF catalog and an SL catalog in one test do not
    /// collide. The path goes to DBInfo.DBExist with the mode before any insert.
    /// </summary>
    public string Catalog(DBMode mode)
    {
        string db = Path.Combine(mDir, mode.ToString(), "[DFC].db");
        DBInfo.DBExist(db, mode);
        return db;
    }

    public static void Insert(string db, DBMode mode, params string[] files)
    {
        string error;
        // The error text is the assertion message, so a refused insert shows its reason.
        Assert.True(DataFileStore.Insert(db, mode, files, out error), error);
    }

    [Fact]
    public void InsertStoresOneVersionWithItsCountsAndRows()
    {
        string db = Catalog(DBMode.DF);
        Insert(db, DBMode.DF, mFiles.Write("set.dat", ReaderTests.NFO));

        // The version row must carry the name, version and description from the file, with 2, 3
        // and 1 in dg, dfr and dfd.
        Assert.Equal(1, Count(db, "SELECT COUNT(*) FROM [data] WHERE [dn] = 'Test Set' AND [dv] = '1' AND [dd] = 'Test Set (v1)' AND [dg] = 2 AND [dfr] = 3 AND [dfd] = 1;"));
        // Exactly four info rows are joined to the stored version.
        Assert.Equal(4, Count(db, "SELECT COUNT(*) FROM [info] i JOIN [data] d ON d.[idd] = i.[idd];"));
        Assert.Equal(1, Count(db, "SELECT COUNT(*) FROM [game] WHERE [gn] = 'gameb' AND [gco] = 'gamea' AND [gd] = 'Game B';"));
        // The b1 entry of gameb must reach, through info, a hash row with ht 1 and this SHA1
        // string.
        Assert.Equal(1, Count(db, "SELECT COUNT(*) FROM [info] i JOIN [game] g ON g.[idg] = i.[idg] JOIN [file] f ON f.[idf] = i.[idf] JOIN [hash] h ON h.[idh] = i.[idh] " +
                                  "WHERE g.[gn] = 'gameb' AND f.[fn] = 'b1' AND h.[ht] = 1 AND h.[sha] = '2222222222222222222222222222222222222222';"));
        // The subquery finds the hash of a2.bin through its info row; this nodump entry has ht 0
        // and size 16.
        Assert.Equal(1, Count(db, "SELECT COUNT(*) FROM [file] f JOIN [hash] h ON h.[idh] = (SELECT [idh] FROM [info] WHERE [idf] = f.[idf]) WHERE f.[fn] = 'a2.bin' AND f.[sta] = 'nodump' AND h.[ht] = 0 AND h.[sz] = '16';"));
    }

    [Fact]
    public void ASecondVersionStoresSharedValuesOnce()
    {
        string db = Catalog(DBMode.DF);
        Insert(db, DBMode.DF, mFiles.Write("set.dat", ReaderTests.NFO));
        // The second version differs only in one CRC and in its version number.
        Insert(db, DBMode.DF, mFiles.Write("set2.dat", ReaderTests.NFO.Replace("1a2b3c4d", "99999999").Replace("version 1", "version 2")));

        // Game and file rows are shared, so only one new hash row appears for the changed CRC.
        // Info doubles from 4 to 8 because each version links its own entries.
        Assert.Equal(2, Count(db, "SELECT COUNT(*) FROM [data];"));
        Assert.Equal(2, Count(db, "SELECT COUNT(*) FROM [game];"));
        Assert.Equal(4, Count(db, "SELECT COUNT(*) FROM [file];"));
        Assert.Equal(5, Count(db, "SELECT COUNT(*) FROM [hash];"));
        Assert.Equal(8, Count(db, "SELECT COUNT(*) FROM [info];"));
    }

    [Fact]
    public void AListInsertStoresOneSoftRowAFile()
    {
        string db = Catalog(DBMode.SL);
        // Both list files go in one call; the second renames soft1 to soft2.
        Insert(db, DBMode.SL, mFiles.Write("nes.xml", ReaderTests.List), mFiles.Write("snes.xml", ReaderTests.List.Replace("soft1", "soft2")));

        // One call gives one data row, with 2 in dg and 4 in dfr.
        Assert.Equal(1, Count(db, "SELECT COUNT(*) FROM [data] WHERE [ds] = 2 AND [dg] = 2 AND [dfr] = 4;"));
        Assert.Equal(1, Count(db, "SELECT COUNT(*) FROM [soft] WHERE [sn] = 'nes' AND [sd] = 'Test Console';"));
        Assert.Equal(1, Count(db, "SELECT COUNT(DISTINCT i.[idg]) FROM [soft] s JOIN [info] i ON i.[ids] = s.[ids] JOIN [game] g ON g.[idg] = i.[idg] WHERE s.[sn] = 'snes' AND g.[gn] = 'soft2';"));
        // One soft row for each file, and its sn matches the file name.
        Assert.Equal(2, Count(db, "SELECT COUNT(*) FROM [soft];"));
    }

    [Fact]
    public void ARefusedFileStoresNothingAndNamesTheFile()
    {
        string db = Catalog(DBMode.DF);
        string error;
        // The first file is valid. The second is XML with its closing game tag removed, so Insert
        // returns false.
        Assert.False(DataFileStore.Insert(db, DBMode.DF, new[] { mFiles.Write("set.dat", ReaderTests.NFO), mFiles.Write("bad.xml", ReaderTests.XML.Replace("</game>", "")) }, out error));
        // The error begins with the file name of the input that failed.
        Assert.StartsWith("bad.xml: ", error);
        // Not even the valid set.dat is kept once a later file fails.
        Assert.Equal(0, Count(db, "SELECT COUNT(*) FROM [data];"));
        Assert.Equal(0, Count(db, "SELECT COUNT(*) FROM [game];"));
    }
}
