/*
 * Turns the datafiles or software lists the readers return into rows of a SQLite catalog, stored
 * as one new version. Insert first fills DFMInfo's lookups from every stored [game], [file] and
 * [hash] row, and for lists every [soft] row. For each ROM and disk it then asks StoreInfo for the
 * id of each value set; StoreInfo reuses a matching stored row or inserts a new one. One [info]
 * row per ROM or disk names those ids. A [data] row with the version's name and counts is written
 * last, just before the transaction commits.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace Classes
{
    /// <summary>
    /// Stores what the readers read as one new version of a catalog: datafiles into the datafile
    /// catalog, software lists into the software-list catalog. [game], [file], [hash] and [soft]
    /// hold each distinct value once under an explicit id, found through DFMInfo's lookup tables;
    /// [info] names the game, file and hash of each ROM and disk of the version.
    /// </summary>
    public static class DataFileStore
    {
        /// <summary>
        /// When it returns true, id has been set to the id already held for the joined key;
        /// StoreInfo returns that id unchanged.
        /// </summary>
        private delegate bool ExistInfo(string value, ref string id);

        /// <summary>
        /// Joins a row's values into the one key the lookups use; LoadInfo and StoreInfo must join
        /// with the same separator so keys read back from the catalog match keys built from freshly
        /// read files.
        /// </summary>
        private const string Separator = "\u001f";

        /// <summary>
        /// Reads each file and stores all of them as one version, in one transaction. A file the
        /// reader refuses stores nothing: it returns false with the file and the reason in error.
        /// </summary>
        public static bool Insert(string db, DBMode mode, IList<string> files, out string error, DFIProgressHandler progress = null)
        {
            error = null;
            bool sl = mode == DBMode.SL;

            using (DataFileRead rdf = new DataFileRead())
            using (DataListRead rdl = new DataListRead())
            using (SQLiteConnection con = new SQLiteConnection(DBInfo.DBConnection(db)))
            {
                if (progress != null)
                {
                    rdf.Progress += progress;
                    // The list reader's progress event has its own delegate type, so this lambda
                    // forwards each percentage to the same handler.
                    rdl.Progress += p => progress(p);
                }

                con.Open();
                using (SQLiteTransaction trs = con.BeginTransaction())
                using (SQLiteCommand sql = new SQLiteCommand(con))
                using (SQLiteCommand game = InsertCommand(con, "game", "idg", "gn", "gd", "gco", "gro", "gib", "gid", "gim", "gy", "gm"))
                using (SQLiteCommand file = InsertCommand(con, "file", "idf", "fn", "fm", "sta"))
                using (SQLiteCommand hash = InsertCommand(con, "hash", "idh", "ht", "sz", "crc", "md5", "sha"))
                using (SQLiteCommand soft = InsertCommand(con, "soft", "ids", "sn", "sd", "sv"))
                using (SQLiteCommand info = sl ? InsertCommand(con, "info", "idd", "ids", "idg", "idf", "idh") : InsertCommand(con, "info", "idd", "idg", "idf", "idh"))
                {
                    // The lookups are reset and then refilled from this catalog's own rows, so
                    // matching and numbering start from what is stored now.
                    DFMInfo.ClearHash(false);
                    // Each count is the highest stored id of its table and the base from which
                    // StoreInfo numbers new rows; [soft] is read only for software lists.
                    long ng = LoadInfo(sql, "game", DFMInfo.ExistHGame);
                    long nf = LoadInfo(sql, "file", DFMInfo.ExistHFile);
                    long nh = LoadInfo(sql, "hash", DFMInfo.ExistHInfo);
                    long ns = sl ? LoadInfo(sql, "soft", DFMInfo.ExistHSoft) : 0;

                    sql.CommandText = "SELECT IFNULL(MAX([idd]), 0) FROM [data];";
                    // A version id is the current time in milliseconds unless that would not
                    // exceed the stored maximum: with now at 1,000 and a stored maximum of 1,500
                    // it becomes 1,501. Ids therefore stay unique and rising, and the main window
                    // shows them as the time added.
                    long idd = Math.Max(ConvertInfo.ToLongMilliSeconds(DateTime.UtcNow, DateTimeKind.Utc), (long)sql.ExecuteScalar() + 1);
                    long dg = 0, dfr = 0, dfd = 0;
                    HeaderInfo header = null;
                    // All [info] rows of this insert carry the same version id, so it is set once
                    // here.
                    info.Parameters["@idd"].Value = idd;

                    foreach (string f in files)
                    {
                        DataFileInfo dfi;
                        string err;
                        if (!(sl ? rdl.Process(f, out dfi, out err) : rdf.Process(f, out dfi, out err)))
                        {
                            error = Path.GetFileName(f) + ": " + (err ?? (sl ? "not a software list" : "not a datafile"));
                            DFMInfo.ClearHash(false);
                            // Returning inside the using blocks disposes the transaction without
                            // Commit, which rolls back the rows inserted for earlier files.
                            return false;
                        }

                        // Only the first file's header names and versions the whole insert.
                        if (header == null) header = dfi.Header;
                        if (sl)
                        {
                            // Each list file becomes one [soft] row, named by its header or,
                            // without one, by its file name; its id tags every [info] row of that
                            // file.
                            string name = dfi.Header != null ? dfi.Header.Name : ConvertInfo.GetFileName(f);
                            info.Parameters["@ids"].Value = StoreInfo(soft, DFMInfo.ExistHSoft, ref ns, name, dfi.Header?.Description, "");
                        }

                        foreach (GameInfo g in dfi.Game)
                        {
                            // A game with neither ROMs nor disks stores no game row and does not
                            // count in dg.
                            if (g.ROM.Count + g.Disk.Count == 0) continue;
                            dg++;
                            info.Parameters["@idg"].Value = StoreInfo(game, DFMInfo.ExistHGame, ref ng, g.Name, g.Description, g.CloneOf, g.ROMOf, g.IsBIOS, g.IsDevice, g.IsMechanical, g.Year, g.Manufacturer);
                            foreach (ROMInfo r in g.ROM)
                            {
                                info.Parameters["@idf"].Value = StoreInfo(file, DFMInfo.ExistHFile, ref nf, r.Name, r.Merge, r.Status);
                                // Hash type "0" marks a ROM; disks use "1" with empty size and
                                // CRC, and DataFileWrite uses this type to tell them apart.
                                info.Parameters["@idh"].Value = StoreInfo(hash, DFMInfo.ExistHInfo, ref nh, "0", r.Size, r.CRC, r.MD5, r.SHA1);
                                info.ExecuteNonQuery();
                                dfr++;
                            }
                            foreach (DiskInfo d in g.Disk)
                            {
                                info.Parameters["@idf"].Value = StoreInfo(file, DFMInfo.ExistHFile, ref nf, d.Name, d.Merge, d.Status);
                                info.Parameters["@idh"].Value = StoreInfo(hash, DFMInfo.ExistHInfo, ref nh, "1", "", "", d.MD5, d.SHA1);
                                info.ExecuteNonQuery();
                                dfd++;
                            }
                        }
                    }
                    DFMInfo.ClearHash(false);

                    // A header without a name or version (software lists have none) gives the
                    // folder's name and the date.
                    string dn = !sl && !string.IsNullOrEmpty(header?.Name) ? header.Name : Path.GetFileName(Path.GetDirectoryName(Path.GetFullPath(files[0])));
                    // Files under "C:\lists" without a named header give dn "lists". The version
                    // falls back to today's date.
                    string dv = !sl && !string.IsNullOrEmpty(header?.Version) ? header.Version : DateTime.Now.ToString("yyyy-MM-dd");

                    sql.CommandText = "INSERT INTO [data] ([idd], [dn], [dd], [dv], [dg], [dfr], [dfd]" + (sl ? ", [ds]" : "") + ") VALUES (@idd, @dn, @dd, @dv, @dg, @dfr, @dfd" + (sl ? ", @ds" : "") + ");";
                    sql.Parameters.AddWithValue("@idd", idd);
                    sql.Parameters.AddWithValue("@dn", dn);
                    // A name N with version V is stored as the description "N (vV)", which the
                    // main list shows.
                    sql.Parameters.AddWithValue("@dd", dn + " (v" + dv + ")");
                    sql.Parameters.AddWithValue("@dv", dv);
                    sql.Parameters.AddWithValue("@dg", dg);
                    sql.Parameters.AddWithValue("@dfr", dfr);
                    sql.Parameters.AddWithValue("@dfd", dfd);
                    // @ds is named in the statement only for software lists, where it records how
                    // many list files went into the version.
                    sql.Parameters.AddWithValue("@ds", files.Count);
                    sql.ExecuteNonQuery();

                    trs.Commit();
                }
            }
            return true;
        }

        private static SQLiteCommand InsertCommand(SQLiteConnection con, string table, params string[] columns)
        {
            // Each column, the id first, becomes a string parameter of the same name. For example,
            // ("file", "idf", "fn", "fm", "sta") gives INSERT INTO [file] ([idf], [fn], [fm],
            // [sta]) VALUES (@idf, @fn, @fm, @sta); StoreInfo relies on parameter 0 being the id.
            SQLiteCommand cmd = new SQLiteCommand("INSERT INTO [" + table + "] ([" + string.Join("], [", columns) + "]) VALUES (@" + string.Join(", @", columns) + ");", con);
            foreach (string c in columns) cmd.Parameters.Add("@" + c, DbType.String);
            return cmd;
        }

        /// <summary>
        /// Registers every stored row of table under its values and returns the highest id. The
        /// first column of each table is its id.
        /// </summary>
        private static long LoadInfo(SQLiteCommand sql, string table, ExistInfo exist)
        {
            long max = 0;
            sql.CommandText = "SELECT * FROM [" + table + "];";
            using (SQLiteDataReader r = sql.ExecuteReader())
            {
                object[] values = new object[r.FieldCount];
                // Both arrays are reused for every row; info drops column 0, the id.
                string[] info = new string[r.FieldCount - 1];
                while (r.Read())
                {
                    r.GetValues(values);
                    // A NULL arrives as DBNull, whose text is empty, which matches StoreInfo
                    // turning null into "". A stored row is found again only if the table's
                    // columns after the id come in the order StoreInfo receives its values.
                    for (int i = 1; i < values.Length; i++) info[i - 1] = values[i].ToString();
                    string id = values[0].ToString();
                    max = Math.Max(max, Convert.ToInt64(values[0]));
                    exist(string.Join(Separator, info), ref id);
                }
            }
            return max;
        }

        /// <summary>
        /// Returns the id of the row that holds values, inserting it under the next id when no
        /// such row exists yet.
        /// </summary>
        private static string StoreInfo(SQLiteCommand cmd, ExistInfo exist, ref long next, params string[] values)
        {
            // The caller's params array is changed in place, so null and "" build the same key.
            for (int i = 0; i < values.Length; i++) values[i] = values[i] ?? "";
            // The id is proposed before the lookup: with next at 41 and unseen values it is "42",
            // next becomes 42 and the row is inserted; seen values return their stored id and
            // leave next alone.
            string id = (next + 1).ToString();
            if (exist(string.Join(Separator, values), ref id)) return id;

            next++;
            cmd.Parameters[0].Value = id;
            for (int i = 0; i < values.Length; i++) cmd.Parameters[i + 1].Value = values[i];
            cmd.ExecuteNonQuery();
            return id;
        }
    }
}
