/*
 * Builds file paths, SQLite connection strings and empty schemas for the program's database files,
 * and attaches or detaches extra databases on an open command. The path fields are fixed once,
 * from the current directory at the moment the class is first used. DBExist is the entry point for
 * creation: it makes the folder, then calls DBCreateDF or DBCreateSL only when the file is absent.
 * Both create methods and DBSetPassword open their connection through DBConnection, so a later
 * password must match the one the file was created with.
 */
using System.Data.SQLite;
using System.IO;

namespace Classes
{
    public static class DBInfo
    {
        /// <summary>
        /// Static initializers run once, so a later change of the current directory does not move
        /// any of these paths.
        /// </summary>
        public static string DFC = Path.Combine(Directory.GetCurrentDirectory(), @"DFC\[DFC].db");
        public static string SL = Path.Combine(Directory.GetCurrentDirectory(), @"DFC\SL\[DFC].db");
        public static string MAME = Path.Combine(Directory.GetCurrentDirectory(), @"MAME\[DFM].db");
        public static string MESS = Path.Combine(Directory.GetCurrentDirectory(), @"MESS\[DFM].db");
        public static string NonMAME = Path.Combine(Directory.GetCurrentDirectory(), @"NonMAME\[DFM].db");
        public static string LOG = Path.Combine(Directory.GetCurrentDirectory(), @"DataFileCreator.Error.Log.txt");
        /// <summary>
        /// Default password for both connection-string builders and for the two create methods;
        /// passing an empty string instead omits the Password key entirely.
        /// </summary>
        private const string PWD = "<DB_PASSWORD>";

        /// <summary>
        /// Maps only MAME, MESS and NonMAME to their paths; any other value returns null, so
        /// callers must check the result before opening it.
        /// </summary>
        public static string DBSelect(DBFile dbf)
        {
            switch (dbf)
            {
                case DBFile.MAME:
                    return MAME;
                case DBFile.MESS:
                    return MESS;
                case DBFile.NonMAME:
                    return NonMAME;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Attaches file + ".db" from the folder that ConvertInfo.GetFilePath returns for db, under
        /// the alias name; for example, file "extra" gives &lt;folder&gt;\extra.db. When that file
        /// does not exist it returns false and leaves the command untouched. Otherwise CommandText
        /// is overwritten, so callers must set it again afterwards.
        /// </summary>
        public static bool DBAttach(SQLiteCommand sqlcom, string db, string file, string name)
        {
            var path = ConvertInfo.GetFilePath(db);
            db = Path.Combine(path, file + ".db");
            if (!File.Exists(db))
                return false;

            // Single quotes are doubled so the path and alias stay inside SQL string literals; for
            // example, O'Neil becomes O''Neil. A null name becomes an empty alias.
            sqlcom.CommandText = "ATTACH DATABASE '" + db.Replace("'", "''") + "' AS '" + (name ?? "").Replace("'", "''") + "';";
            sqlcom.ExecuteNonQuery();
            return true;
        }

        /// <summary>
        /// Reverses DBAttach for the same alias and quotes it the same way; it also overwrites
        /// CommandText.
        /// </summary>
        public static void DBDetach(SQLiteCommand sqlcom, string name)
        {
            sqlcom.CommandText = "DETACH DATABASE '" + (name ?? "").Replace("'", "''") + "';";
            sqlcom.ExecuteNonQuery();
        }

        private static string DBPassword(string pwd)
        {
            // A null or empty password adds no Password key at all.
            return !string.IsNullOrEmpty(pwd) ? "Password=" + pwd + ";" : "";
        }

        /// <summary>
        /// Connection string for general use: pooling on, synchronous writes off and a 10000-page
        /// cache.
        /// </summary>
        public static string DBConnection(string db, string pwd = PWD)
        {
            return "Data Source=" + db + ";Version=3;Count Changes=off;Pooling=true;Cache Size=10000;Page Size=4096;Synchronous=off;" + DBPassword(pwd);
        }

        /// <summary>
        /// Variant for bulk work with no Pooling key. Exclusive locking keeps the file held by this
        /// one connection, and with Journal Mode=OFF an interrupted write can leave the file
        /// inconsistent.
        /// </summary>
        public static string DBMConnection(string db, string pwd = PWD)
        {
            return "Data Source=" + db + ";Version=3;Count Changes=OFF;Locking Mode=EXCLUSIVE;Cache Size=10000;Page Size=4096;Synchronous=OFF;Journal Mode=OFF;" + DBPassword(pwd);
        }

        /// <summary>
        /// Opens the file with the current password pwd and re-keys it to newpwd; a missing file is
        /// skipped without error.
        /// </summary>
        public static void DBSetPassword(string db, string pwd, string newpwd)
        {
            if (File.Exists(db))
            {
                using (SQLiteConnection con = new SQLiteConnection(DBConnection(db, pwd)))
                {
                    con.Open();
                    con.ChangePassword(newpwd);
                }
            }
        }

        private static void DBCreateDF(string db)
        {
            using (SQLiteConnection con = new SQLiteConnection(DBConnection(db, PWD)))
            {
                con.Open();
                using (SQLiteCommand sql = new SQLiteCommand(con))
                {
                    // page_size only takes effect on an empty database once VACUUM rebuilds it,
                    // and VACUUM cannot run inside a transaction, so it sits before and after the
                    // transaction block.
                    sql.CommandText = "PRAGMA page_size=4096; VACUUM;";
                    sql.ExecuteNonQuery();

                    // All CREATE statements commit together; if one throws, disposing the
                    // uncommitted transaction rolls the others back.
                    using (SQLiteTransaction trs = con.BeginTransaction())
                    {
                        // A WITHOUT ROWID table needs the PRIMARY KEY declared here, and the id
                        // column itself becomes the storage key.
                        sql.CommandText = "CREATE TABLE [data] ([idd] INTEGER NOT NULL PRIMARY KEY, [dn] VARCHAR NOT NULL, [dd] VARCHAR NOT NULL, [dv] VARCHAR NOT NULL, [dg] INTEGER NOT NULL DEFAULT 0, [dfr] INTEGER NOT NULL DEFAULT 0, [dfd] INTEGER NOT NULL DEFAULT 0) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE TABLE [file] ([idf] INTEGER NOT NULL PRIMARY KEY, [fn] VARCHAR NOT NULL, [fm] VARCHAR NOT NULL, [sta] VARCHAR NOT NULL) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE INDEX [idx_fs] ON [file] ([sta]);";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE TABLE [game] ([idg] INTEGER NOT NULL PRIMARY KEY, [gn] VARCHAR NOT NULL, [gd] VARCHAR NOT NULL, [gco] VARCHAR NOT NULL, [gro] VARCHAR NOT NULL, [gib] VARCHAR NOT NULL, [gid] VARCHAR NOT NULL, [gim] VARCHAR NOT NULL, [gy] VARCHAR NOT NULL, [gm] VARCHAR NOT NULL) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE TABLE [hash] ([idh] INTEGER NOT NULL PRIMARY KEY, [ht] INTEGER NOT NULL DEFAULT 0, [sz] VARCHAR NOT NULL, [crc] VARCHAR NOT NULL, [md5] VARCHAR NOT NULL, [sha] VARCHAR NOT NULL) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE INDEX [idx_ht] ON [hash] ([ht]);";
                        sql.ExecuteNonQuery();
                        // One row for each ROM and disk of each stored version.
                        sql.CommandText = "CREATE TABLE [info] ([idd] INTEGER NOT NULL, [idg] INTEGER NOT NULL, [idf] INTEGER NOT NULL, [idh] INTEGER NOT NULL);";
                        sql.ExecuteNonQuery();
                        // [info] has no primary key and keeps a rowid, so repeated id combinations
                        // are allowed; this index serves lookups by [idd].
                        sql.CommandText = "CREATE INDEX [idx_id] ON [info] ([idd]);";
                        sql.ExecuteNonQuery();
                        trs.Commit();
                    }

                    sql.CommandText = "PRAGMA page_size=4096; VACUUM;";
                    sql.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Same steps as DBCreateDF, applied to the software-list layout.
        /// </summary>
        private static void DBCreateSL(string db)
        {
            using (SQLiteConnection con = new SQLiteConnection(DBConnection(db, PWD)))
            {
                con.Open();
                using (SQLiteCommand sql = new SQLiteCommand(con))
                {
                    sql.CommandText = "PRAGMA page_size=4096; VACUUM;";
                    sql.ExecuteNonQuery();

                    using (SQLiteTransaction trs = con.BeginTransaction())
                    {
                        // The same layout as DBCreateDF, with an extra [ds] column in [data] and
                        // an extra [soft] table, whose [ids] each [info] row names.
                        sql.CommandText = "CREATE TABLE [data] ([idd] INTEGER NOT NULL PRIMARY KEY, [dn] VARCHAR NOT NULL, [dd] VARCHAR NOT NULL, [dv] VARCHAR NOT NULL, [ds] INTEGER NOT NULL DEFAULT 0, [dg] INTEGER NOT NULL DEFAULT 0, [dfr] INTEGER NOT NULL DEFAULT 0, [dfd] INTEGER NOT NULL DEFAULT 0) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE TABLE [soft] ([ids] INTEGER NOT NULL PRIMARY KEY, [sn] VARCHAR NOT NULL, [sd] VARCHAR NOT NULL, [sv] VARCHAR NOT NULL) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE TABLE [file] ([idf] INTEGER NOT NULL PRIMARY KEY, [fn] VARCHAR NOT NULL, [fm] VARCHAR NOT NULL, [sta] VARCHAR NOT NULL) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE INDEX [idx_fs] ON [file] ([sta]);";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE TABLE [game] ([idg] INTEGER NOT NULL PRIMARY KEY, [gn] VARCHAR NOT NULL, [gd] VARCHAR NOT NULL, [gco] VARCHAR NOT NULL, [gro] VARCHAR NOT NULL, [gib] VARCHAR NOT NULL, [gid] VARCHAR NOT NULL, [gim] VARCHAR NOT NULL, [gy] VARCHAR NOT NULL, [gm] VARCHAR NOT NULL) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE TABLE [hash] ([idh] INTEGER NOT NULL PRIMARY KEY, [ht] INTEGER NOT NULL DEFAULT 0, [sz] VARCHAR NOT NULL, [crc] VARCHAR NOT NULL, [md5] VARCHAR NOT NULL, [sha] VARCHAR NOT NULL) WITHOUT ROWID;";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE INDEX [idx_ht] ON [hash] ([ht]);";
                        sql.ExecuteNonQuery();
                        // One row for each ROM and disk of each list of each stored version.
                        sql.CommandText = "CREATE TABLE [info] ([idd] INTEGER NOT NULL, [ids] INTEGER NOT NULL, [idg] INTEGER NOT NULL, [idf] INTEGER NOT NULL, [idh] INTEGER NOT NULL);";
                        sql.ExecuteNonQuery();
                        sql.CommandText = "CREATE INDEX [idx_id] ON [info] ([idd]);";
                        sql.ExecuteNonQuery();
                        trs.Commit();
                    }

                    sql.CommandText = "PRAGMA page_size=4096; VACUUM;";
                    sql.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// Ensures that the folder exists and, if the file is missing, creates an empty schema for
        /// mode dbm. An existing file is never opened or checked, and a DBMode other than DF or SL
        /// creates only the folder.
        /// </summary>
        public static void DBExist(string db, DBMode dbm)
        {
            var path = ConvertInfo.GetFilePath(db);
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            if (!File.Exists(db))
            {
                switch (dbm)
                {
                    case DBMode.DF:
                        // Opening a connection to a missing path creates the file, which the
                        // create method then fills.
                        DBCreateDF(db);
                        break;
                    case DBMode.SL:
                        DBCreateSL(db);
                        break;
                }
            }
        }
    }
}
