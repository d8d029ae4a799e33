/*
 * Holds static state shared across the program: the current readers, list tables and message
 * fields, plus seven Hashtables that remember values already seen. Each public Exist method works
 * as find-or-add: the first call with a value stores it and returns false, and a later call
 * returns true and hands back what was stored. ClearHash empties the tables between runs. After
 * ClearHash(true) they are null, and any Exist call with a non-empty value throws until
 * ClearHash() is called again. The reader Clear methods create the object when it is null and
 * release it only when dispose is true.
 */
using System.Collections;
using System.Data;

namespace Classes
{
    public static class DFMInfo
    {
        public static DataTable MAME;

        public static DataFileInfo DFI;
        public static DataFileRead DFR;
        public static DataFileInfo DFHI;
        public static DataFileRead DFHR;
        public static DataListRead DLR;
        public static DFType DFT;
        public static DFSave DFS;

        public static string ID;
        public static string LID;
        public static string MSG;
        public static DataTable List;
        public static DataTable Soft;

        public static Hashtable HCRC = new Hashtable();
        public static Hashtable HMD5 = new Hashtable();
        public static Hashtable HSHA1 = new Hashtable();
        public static Hashtable HInfo = new Hashtable();
        public static Hashtable HGame = new Hashtable();
        public static Hashtable HFile = new Hashtable();
        public static Hashtable HSoft = new Hashtable();

        /// <summary>
        /// When DFHR is null a fresh reader is created; when it exists and dispose is false it is
        /// left as is, so this call does not empty a live reader.
        /// </summary>
        public static void ClearDFHR(bool dispose = false)
        {
            if (DFHR != null)
            {
                if (dispose)
                {
                    DFHR.Dispose();
                    DFHR = null;
                }
            }
            else
            {
                DFHR = new DataFileRead(true);
            }
        }

        /// <summary>
        /// Same pattern as ClearDFHR, applied to the list reader DLR.
        /// </summary>
        public static void ClearDLR(bool dispose = false)
        {
            if (DLR != null)
            {
                if (dispose)
                {
                    DLR.Dispose();
                    DLR = null;
                }
            }
            else
                DLR = new DataListRead(true);
        }

        /// <summary>
        /// Same pattern for DFI, released through its Clear(null, dispose) call rather than
        /// Dispose.
        /// </summary>
        public static void ClearDFI(bool dispose = false)
        {
            if (DFI != null)
            {
                if (dispose)
                {
                    DFI.Clear(null, dispose);
                    DFI = null;
                }
            }
            else
                DFI = new DataFileInfo();

        }

        /// <summary>
        /// A match counts only when the sizes agree or either side has no size; dfhs is then
        /// replaced by the stored entry dfht so the caller reuses its data. For example, stored
        /// "1024" against new "2048" returns false and leaves dfhs unchanged, while stored "1024"
        /// against new "" returns true.
        /// </summary>
        private static bool ExistHSize(DFHash dfht, ref DFHash dfhs)
        {
            if (!string.IsNullOrEmpty(dfhs.Size) && !string.IsNullOrEmpty(dfht.Size) && dfhs.Size != dfht.Size)
                return false;

            dfhs = dfht;
            return true;
        }

        /// <summary>
        /// Each table is emptied. With dispose true it is then set to null, and a null table is
        /// recreated only when dispose is false.
        /// </summary>
        public static void ClearHash(bool dispose = false)
        {
            if (HCRC != null)
            {
                HCRC.Clear();
                if (dispose)
                {
                    HCRC = null;
                }
            }
            else
            {
                if (!dispose)
                    HCRC = new Hashtable();
            }

            if (HMD5 != null)
            {
                HMD5.Clear();
                if (dispose)
                {
                    HMD5 = null;
                }
            }
            else
            {
                if (!dispose)
                    HMD5 = new Hashtable();
            }

            if (HSHA1 != null)
            {
                HSHA1.Clear();
                if (dispose)
                {
                    HSHA1 = null;
                }
            }
            else
            {
                if (!dispose)
                    HSHA1 = new Hashtable();
            }

            if (HInfo != null)
            {
                HInfo.Clear();
                if (dispose)
                {
                    HInfo = null;
                }
            }
            else
            {
                if (!dispose)
                    HInfo = new Hashtable();
            }

            if (HGame != null)
            {
                HGame.Clear();
                if (dispose)
                {
                    HGame = null;
                }
            }
            else
            {
                if (!dispose)
                    HGame = new Hashtable();
            }

            if (HFile != null)
            {
                HFile.Clear();
                if (dispose)
                {
                    HFile = null;
                }
            }
            else
            {
                if (!dispose)
                    HFile = new Hashtable();
            }

            if (HSoft != null)
            {
                HSoft.Clear();
                if (dispose)
                {
                    HSoft = null;
                }
            }
            else
            {
                if (!dispose)
                    HSoft = new Hashtable();
            }
        }

        /// <summary>
        /// The key is the text of dfh.Type followed by the CRC, so equal CRCs of different types
        /// stay apart. A first sighting is stored and returns false, and a repeated key defers to
        /// ExistHSize. On a size mismatch the stored entry is kept and the new one is not added. An
        /// empty CRC stores nothing and returns false.
        /// </summary>
        public static bool ExistHCRC(ref DFHash dfh)
        {
            if (!string.IsNullOrEmpty(dfh.CRC))
            {
                var crc = dfh.Type + dfh.CRC;
                if (HCRC.Contains(crc))
                {
                    return ExistHSize((DFHash)HCRC[crc], ref dfh);
                }
                else
                    HCRC.Add(crc, dfh);
            }

            return false;
        }

        /// <summary>
        /// Same lookup as ExistHCRC, keyed on type plus MD5.
        /// </summary>
        public static bool ExistHMD5(ref DFHash dfh)
        {
            if (!string.IsNullOrEmpty(dfh.MD5))
            {
                var md5 = dfh.Type + dfh.MD5;
                if (HMD5.Contains(md5))
                {
                    return ExistHSize((DFHash)HMD5[md5], ref dfh);
                }
                else
                    HMD5.Add(md5, dfh);
            }

            return false;
        }

        /// <summary>
        /// Same lookup as ExistHCRC, keyed on type plus SHA1.
        /// </summary>
        public static bool ExistHSHA1(ref DFHash dfh)
        {
            if (!string.IsNullOrEmpty(dfh.SHA1))
            {
                var sha1 = dfh.Type + dfh.SHA1;
                if (HSHA1.Contains(sha1))
                {
                    return ExistHSize((DFHash)HSHA1[sha1], ref dfh);
                }
                else
                    HSHA1.Add(sha1, dfh);
            }

            return false;
        }

        /// <summary>
        /// Find-or-add for a string id: the first call stores id under value and returns false, and
        /// a later call overwrites id with the stored one and returns true. For example, ("x", "5")
        /// followed by ("x", "9") leaves id as "5" on the second call. A null or empty value is
        /// ignored.
        /// </summary>
        public static bool ExistHInfo(string value, ref string id)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (HInfo.Contains(value))
                {
                    id = HInfo[value].ToString();
                    return true;
                }
                else
                    HInfo.Add(value, id);
            }

            return false;
        }

        /// <summary>
        /// Same find-or-add as ExistHInfo, over HGame.
        /// </summary>
        public static bool ExistHGame(string value, ref string id)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (HGame.Contains(value))
                {
                    id = HGame[value].ToString();
                    return true;
                }
                else
                    HGame.Add(value, id);
            }

            return false;
        }

        /// <summary>
        /// Same find-or-add as ExistHInfo over HFile, storing the id string.
        /// </summary>
        public static bool ExistHFile(string value, ref string id)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (HFile.Contains(value))
                {
                    id = HFile[value].ToString();
                    return true;
                }
                else
                    HFile.Add(value, id);
            }

            return false;
        }

        /// <summary>
        /// Shares HFile with the string overload but stores and casts Hashtable values, so any one
        /// key must be used through only one overload. With add false it only looks up; on a hit,
        /// ht is replaced by the stored table.
        /// </summary>
        public static bool ExistHFile(string value, ref Hashtable ht, bool add = true)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (HFile.Contains(value))
                {
                    ht = (Hashtable)HFile[value];
                    return true;
                }
                else
                if (add)
                    HFile.Add(value, ht);
            }

            return false;
        }

        /// <summary>
        /// Same find-or-add as ExistHInfo, over HSoft.
        /// </summary>
        public static bool ExistHSoft(string value, ref string id)
        {
            if (!string.IsNullOrEmpty(value))
            {
                if (HSoft.Contains(value))
                {
                    id = HSoft[value].ToString();
                    return true;
                }
                else
                    HSoft.Add(value, id);
            }

            return false;
        }
    }
}
