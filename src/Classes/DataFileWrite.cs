/*
 * Turns stored versions back into XML datafiles. Save loads the target and source [data] rows and
 * calls SaveInfo once per kind: full, update and rollback. ReadInfo uses SQL EXCEPT to build the
 * games one version holds that the other lacks, grouped by list. SaveInfo then renders those games
 * once per chosen variant, switching DFInfo.ROM and DFInfo.Disk for each and restoring them
 * afterwards. Each written file, and each variant with nothing to write, leaves a DDInfo row that
 * the main window reports.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace Classes
{
    /// <summary>
    /// Writes the XML datafiles that DataListSave asks for in DFMInfo.DFS: the whole target version
    /// (full), what the target holds that the source lacks (update) and what the source holds that
    /// the target lacks (rollback), each with ROMs and CHDs, ROMs only or CHDs only. Every file,
    /// one a list on the software-list catalog, gets a DDInfo row.
    /// </summary>
    public static class DataFileWrite
    {
        private const string DocType = "<!DOCTYPE datafile PUBLIC \"-//Logiqx//DTD ROM Management Datafile//EN\" \"http://www.logiqx.com/Dats/datafile.dtd\">";
        /// <summary>
        /// Index 0, 1 and 2 pair with the three switches passed for each kind and with the ROM and
        /// disk flags SaveInfo sets.
        /// </summary>
        private static readonly string[] Variants = { "ROMs + CHDs", "ROMs", "CHDs" };

        private class ListInfo
        {
            public HeaderInfo Header = new HeaderInfo();
            public List<GameInfo> Game = new List<GameInfo>();
        }

        public static void Save(string db, DBMode mode)
        {
            DFSave dfs = DFMInfo.DFS;
            using (SQLiteConnection con = new SQLiteConnection(DBInfo.DBConnection(db)))
            {
                con.Open();
                // Either row is null when its id is not in [data].
                DataRow target = VersionInfo(con, dfs.ID1), source = VersionInfo(con, dfs.ID2);

                SaveInfo(con, mode, dfs.Folder, "Full", target, null, dfs.SDA, dfs.SDR, dfs.SDD);
                // Without a source version the dialog disables update and rollback.
                if (source == null) return;
                SaveInfo(con, mode, dfs.Folder, "Update", target, source, dfs.SUA, dfs.SUR, dfs.SUD);
                // Rollback swaps the roles, writing what the source holds beyond the target, under
                // the source's header.
                SaveInfo(con, mode, dfs.Folder, "Rollback", source, target, dfs.SRA, dfs.SRR, dfs.SRD);
            }
        }

        private static DataRow VersionInfo(SQLiteConnection con, string id)
        {
            using (SQLiteCommand cmd = new SQLiteCommand("SELECT [idd], [dn], [dd], [dv] FROM [data] WHERE [idd] = @idd;", con))
            using (SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd))
            {
                cmd.Parameters.AddWithValue("@idd", id);
                DataTable dt = new DataTable();
                sda.Fill(dt);
                return dt.Rows.Count > 0 ? dt.Rows[0] : null;
            }
        }

        /// <summary>
        /// Writes the chosen variants of what version holds and other, when given, lacks. The
        /// header is that of version; a variant with no game to write writes no file.
        /// </summary>
        private static void SaveInfo(SQLiteConnection con, DBMode mode, string folder, string kind, DataRow version, DataRow other, params bool[] variants)
        {
            // With no variant chosen, the query is not run at all.
            if (!(variants[0] || variants[1] || variants[2])) return;

            // The difference is read once and rendered again for each chosen variant.
            List<ListInfo> lists = ReadInfo(con, mode, version, other);
            // The shared flags are saved so the finally can restore them even if building or
            // writing a file throws.
            bool rom = DFInfo.ROM, disk = DFInfo.Disk;
            try
            {
                for (int v = 0; v < Variants.Length; v++)
                {
                    if (!variants[v]) continue;
                    // Variant 0 sets both flags, variant 1 ROM only, and variant 2 disk only.
                    DFInfo.ROM = v != 2;
                    DFInfo.Disk = v != 1;

                    int written = 0;
                    foreach (ListInfo li in lists)
                    {
                        StringBuilder games = new StringBuilder();
                        foreach (GameInfo g in li.Game) games.Append(g.XML());
                        // A list whose games give no XML under the current flags writes no file.
                        if (games.Length == 0) continue;

                        // For example, list "nes" from "A (v1)" to "B (v2)" gives "nes - A (v1) to
                        // B (v2) - Update - ROMs.xml". Datafiles drop the list part, and Full
                        // drops the "to" part.
                        string name = (mode == DBMode.SL ? li.Header.Name + " - " : "") + (other != null ? other["dd"] + " to " : "") + version["dd"] + " - " + kind + " - " + Variants[v] + ".xml";
                        // Characters that Windows forbids in file names become "_", as ':' in a
                        // description would.
                        foreach (char c in "\\/:*?\"<>|") name = name.Replace(c, '_');
                        string file = Path.Combine(folder, name);

                        StringBuilder xml = new StringBuilder();
                        xml.AppendLine("<?xml version=\"1.0\"?>");
                        xml.AppendLine(DocType);
                        xml.AppendLine("<datafile>");
                        xml.Append(li.Header.XML());
                        xml.Append(games);
                        xml.AppendLine("</datafile>");

                        // The row is added as "Writing" and marked "Done" once the file is saved.
                        DDInfo.Add(file, "Writing");
                        StreamInfo.SaveToFile(file, xml.ToString());
                        DDInfo.Status("Done");
                        written++;
                    }
                    // The entry names the kind and variant instead of a file, telling why nothing
                    // was written.
                    if (written == 0) DDInfo.Add(kind + " - " + Variants[v], other != null ? "No difference" : "Nothing to write");
                }
            }
            finally
            {
                DFInfo.ROM = rom;
                DFInfo.Disk = disk;
            }
        }

        /// <summary>
        /// Reads the ROMs and disks of version whose game, file and hash (and list) other does not
        /// hold, as games grouped by list.
        /// </summary>
        private static List<ListInfo> ReadInfo(SQLiteConnection con, DBMode mode, DataRow version, DataRow other)
        {
            bool sl = mode == DBMode.SL;
            // Software lists compare [ids] as well, so a game moved to another list counts as a
            // difference.
            string cols = sl ? "[ids], [idg], [idf], [idh]" : "[idg], [idf], [idh]";
            string rows = "SELECT " + cols + " FROM [info] WHERE [idd] = @idd" + (other != null ? " EXCEPT SELECT " + cols + " FROM [info] WHERE [idd] = @ido" : "");

            List<ListInfo> lists = new List<ListInfo>();
            using (SQLiteCommand cmd = new SQLiteCommand(con))
            {
                // Missing values are filled in by joining the id rows to their value tables. The
                // ordering keeps each list's rows together, then each game's; ids and idg break
                // ties between equal names, and within a game ROMs ("0") come before disks. The
                // grouping loop below depends on this order.
                cmd.CommandText = "SELECT " + (sl ? "i.[ids], s.[sn], s.[sd]" : "0, '', ''") + ", g.[idg], g.[gn], g.[gd], g.[gco], g.[gro], g.[gib], g.[gid], g.[gim], g.[gy], g.[gm], " +
                                  "f.[fn], f.[fm], f.[sta], h.[ht], h.[sz], h.[crc], h.[md5], h.[sha] FROM (" + rows + ") i " +
                                  "JOIN [game] g ON g.[idg] = i.[idg] JOIN [file] f ON f.[idf] = i.[idf] JOIN [hash] h ON h.[idh] = i.[idh]" +
                                  (sl ? " JOIN [soft] s ON s.[ids] = i.[ids]" : "") +
                                  " ORDER BY " + (sl ? "s.[sn], i.[ids], " : "") + "g.[gn], g.[idg], h.[ht], f.[fn];";
                cmd.Parameters.AddWithValue("@idd", version["idd"]);
                if (other != null) cmd.Parameters.AddWithValue("@ido", other["idd"]);

                using (SQLiteDataReader r = cmd.ExecuteReader())
                {
                    ListInfo li = null;
                    GameInfo gi = null;
                    string ids = null, idg = null;
                    string[] s = new string[r.FieldCount];
                    while (r.Read())
                    {
                        // A NULL value reads as empty text.
                        for (int i = 0; i < s.Length; i++) s[i] = r.GetValue(i).ToString();

                        // A new list starts whenever the list id changes.
                        if (li == null || s[0] != ids)
                        {
                            ids = s[0];
                            // idg is cleared so the first game of a new list always starts a new
                            // GameInfo, even if its id matches the previous game's.
                            idg = null;
                            li = new ListInfo();
                            // Datafile headers come from the version's own [data] row.
                            li.Header.Name = sl ? s[1] : version["dn"].ToString();
                            li.Header.Description = sl ? s[2] : version["dd"].ToString();
                            li.Header.Version = version["dv"].ToString();
                            lists.Add(li);
                        }
                        if (s[3] != idg)
                        {
                            idg = s[3];
                            gi = new GameInfo();
                            gi.Clear("", false);
                            gi.Name = s[4];
                            gi.Description = s[5];
                            gi.CloneOf = s[6];
                            gi.ROMOf = s[7];
                            gi.IsBIOS = s[8];
                            gi.IsDevice = s[9];
                            gi.IsMechanical = s[10];
                            gi.Year = s[11];
                            gi.Manufacturer = s[12];
                            li.Game.Add(gi);
                        }
                        // Column 16 is the hash type: "0" rows become ROMs, the rest disks without
                        // size or CRC.
                        if (s[16] == "0")
                            gi.AddROM(new ROMInfo { Name = s[13], Merge = s[14], Status = s[15], Size = s[17], CRC = s[18], MD5 = s[19], SHA1 = s[20] });
                        else
                            gi.AddDisk(new DiskInfo { Name = s[13], Merge = s[14], Status = s[15], MD5 = s[19], SHA1 = s[20] });
                    }
                }
            }
            return lists;
        }
    }
}
