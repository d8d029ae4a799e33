/*
 * Reads a software-list XML catalog from a file, a byte array or a stream into a DataFileInfo of
 * games, each holding its ROMs, disks and samples. Process first checks the opening lines for an
 * XML declaration and a DOCTYPE and rewinds. It then walks the document with an XmlReader over a
 * ProgressStream, filling one reused game record and its ROM, disk and sample records per element
 * and filtering them through DFInfo's static switches and tables. Afterwards it can merge
 * same-named games and drop files already seen by hash, using DFMInfo's static tables, and sort
 * the result. Streams and readers live in fields so that Process's finally block can close them,
 * and DFInfo's shared state is reset on construction and on Dispose.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Classes
{
    public class DataListRead : IDisposable
    {
        DataFileProcess mDFP;
        /// <summary>
        /// These are the streams and readers of the current run. CloseInfo closes them, and Dispose
        /// also drops the references.
        /// </summary>
        StreamReader mSR;
        MemoryStream mMS;
        FileStream mFS;
        ProgressStream mPS;
        XmlReader mXR;

        Dictionary<string, string> mD = new Dictionary<string, string>();
        XmlReaderSettings mXRS = new XmlReaderSettings();

        /// <summary>
        /// There is one reused record per kind. The XML*Info helpers overwrite these for each
        /// element before they are passed to DFInfo and mGI.
        /// </summary>
        GameInfo mGI = new GameInfo();
        DiskInfo mDI = new DiskInfo();
        ROMInfo mRI = new ROMInfo();
        SampleInfo mSI = new SampleInfo();
        HeaderInfo mHI = new HeaderInfo();

        DataFileInfo mDFI = new DataFileInfo();

        bool mDisposed = false;

        /// <summary>
        /// With clear false, DFInfo's hash state from earlier reads is left in place; mDFI is reset
        /// either way.
        /// </summary>
        public DataListRead(bool clear = true)
        {
            if (clear) DFInfo.ClearHashInfo(false);
            mDFI.Clear(null, false);

            mDFP.IsBusy = false;
            mDFP.Cancel = false;

            // Ignore lets the XmlReader skip the DOCTYPE these catalogs carry; the default
            // DtdProcessing setting throws an XmlException on it.
            mXRS.DtdProcessing = DtdProcessing.Ignore;
            mXRS.ValidationType = ValidationType.None;
        }

        public event DLIProgressHandler Progress;
        public event DLIStatusHandler Status;
        // ---------------------------------------------------- //
        // CLASS EVENT
        // ---------------------------------------------------- //
        protected void OnProgress(int percent)
        {
            if (Progress != null) Progress(percent);
        }
        protected void OnStatus(string data)
        {
            if (Status != null) Status(data);
        }

        public bool IsBusy { get { return mDFP.IsBusy; } }
        public DataFileInfo DFI { get { return mDFI; } }

        // ---------------------------------------------------- //
        // PRIVATE
        // ---------------------------------------------------- //
        void CloseInfo(bool dispose = false)
        {
            // Closing mSR also closes the stream it wraps, which is the caller's stream after
            // Process(Stream). With dispose false the references stay set until the next Process
            // call replaces them.
            if (mPS != null) { if (!dispose) mPS.Close(); else { mPS.Close(); mPS = null; } }
            if (mXR != null) { if (!dispose) mXR.Close(); else { mXR.Close(); mXR = null; } }
            if (mSR != null) { if (!dispose) mSR.Close(); else { mSR.Close(); mSR = null; } }
            if (mMS != null) { if (!dispose) mMS.Close(); else { mMS.Close(); mMS = null; } }
            if (mFS != null) { if (!dispose) mFS.Close(); else { mFS.Close(); mFS = null; } }
        }

        /// <summary>
        /// Checks the format from the first lines and returns one of three codes. It returns 0 when
        /// a first line exists but is no XML declaration, and 1 when a DOCTYPE line is found,
        /// setting DocType. It returns -1 when neither is found, on an empty stream, or on any
        /// exception. IsUTF8 is true only for an XML declaration that mentions utf-8.
        /// </summary>
        int DataFileInfo(Stream stream)
        {
            string line; int f, s;
            int lineNum = 0;

            DFInfo.IsXML = false;
            DFInfo.IsUTF8 = false;
            DFInfo.DocType = null;

            try
            {
                mSR = new StreamReader(stream);

                // first line maybe an xml line with encoding
                if ((line = mSR.ReadLine()) != null)
                {
                    line = line.ToLower();
                    if (DFInfo.IsXML = line.StartsWith("<?xml"))
                        DFInfo.IsUTF8 = line.Contains("utf-8");
                    lineNum++;
                }

                mDFP.Count = 0;
                mDFP.Size = stream.Length;
                // An empty stream leaves lineNum at 0 and falls through to the loop, which reads
                // nothing and returns -1.
                if (!DFInfo.IsXML && lineNum != 0) return 0;

                // find datafile type
                while ((line = mSR.ReadLine()) != null)
                {
                    if (line.ToUpper().StartsWith("<!DOCTYPE"))
                    {
                        // This takes the word between the first and second space. For "<!DOCTYPE
                        // softwarelist SYSTEM ...", f = 10 and s = 22, giving "softwarelist". A
                        // line with a single space makes IndexOf return -1 and Substring throw,
                        // which the catch turns into -1.
                        f = line.IndexOf(" ") + 1; s = line.IndexOf(" ", f);
                        DFInfo.DocType = line.Substring(f, s - f).ToLower();
                        mSR.BaseStream.Position = 0;
                        return 1;
                    }

                    if (lineNum > 5) break;
                    lineNum++;
                }

                return -1;
            }
            catch
            {
                return -1;
            }
        }

        void ReadProgress()
        {
            // Computes percent done from the bytes counted: Count 250 of Size 1000 gives 25. It is
            // reported only when it rises above the last reported value, and as 100 once Count
            // reaches Size. Size must be nonzero.
            int t = (int)((mDFP.Count * 100) / mDFP.Size);
            if (t > mDFP.Progress)
            {
                mDFP.Progress = t;
                OnProgress(mDFP.Count < mDFP.Size ? t : 100);
            }
        }
        string ReadData()
        {
            string line = mSR.ReadLine();
            // Returns the line with every tab removed and then trimmed, or null at end of stream.
            return line != null ? line.IndexOf("\t") != -1 ? line.Replace("\t", "").Trim() : line.Trim() : null;
        }
        long HexToLong(string data)
        {
            // HexNumber accepts bare hex digits only, so text with a "0x" prefix makes Parse throw
            // a FormatException.
            return Int64.Parse(data, System.Globalization.NumberStyles.HexNumber);
        }
        void TotalSizeInfo()
        {
            long t;
            // Only decimal sizes count: a size such as "0x8000" fails TryParse and is left out of
            // TotalSize.
            if (Int64.TryParse(mRI.Size, out t))
                DFInfo.TotalSize += t;
        }

        /// <summary>
        /// A ROM is dropped if its name is empty, if it is marked nodump while RemoveNoDump is on,
        /// or if its name already exists while RemoveSameName is on. i counts only ROMs that
        /// DFInfo.AddROMInfo accepted, and XMLGameInfo keeps a game only when that count is above
        /// zero.
        /// </summary>
        void AddROM(ref int i)
        {
            if (String.IsNullOrEmpty(mRI.Name)) return;

            if (DFInfo.RemoveNoDump && mRI.Status != null && mRI.Status == "nodump") return;
            if (DFInfo.RemoveSameName && DFInfo.ExistROMName(mRI.Name)) return;

            if (DFInfo.AddROMInfo(mRI))
            {
                mGI.AddROM(mRI);
                TotalSizeInfo();
                i++;
            }
        }
        /// <summary>
        /// Uses the same filters as AddROM, but a disk adds nothing to TotalSize.
        /// </summary>
        void AddDisk(ref int i)
        {
            if (String.IsNullOrEmpty(mDI.Name)) return;

            if (DFInfo.RemoveNoDump && mDI.Status != null && mDI.Status == "nodump") return;
            if (DFInfo.RemoveSameName && DFInfo.ExistDiskName(mDI.Name)) return;

            if (DFInfo.AddDiskInfo(mDI))
            {
                mGI.AddDisk(mDI);
                i++;
            }
        }
        /// <summary>
        /// Samples get only the name checks, not the nodump check.
        /// </summary>
        void AddSample(ref int i)
        {
            if (String.IsNullOrEmpty(mSI.Name)) return;

            if (DFInfo.RemoveSameName && DFInfo.ExistSampleName(mSI.Name)) return;

            if (DFInfo.AddSampleInfo(mSI))
            {
                mGI.AddSample(mSI);
                i++;
            }
        }

        /// <summary>
        /// Returns the element's text, or "" when the element is empty or has no text. Reading
        /// stops at the first end tag, and if several text nodes come before it, the last one wins.
        /// </summary>
        string XMLIDE(string data = null)
        {
            if (mXR.IsEmptyElement) return "";
            while (mXR.Read())
            {
                if (mXR.NodeType == XmlNodeType.Text) data = mXR.Value;
                else if (mXR.NodeType == XmlNodeType.EndElement) break;
            }
            return data ?? "";
        }
        string XMLIDA(string data)
        {
            // GetAttribute gives null for a missing attribute. It is mapped to "" so that later
            // checks and ToLower calls always get a string.
            string result = mXR.GetAttribute(data);
            return result ?? "";
        }
        bool XMLDiskInfo()
        {
            // A disk without a name is rejected, so AddDisk is not called for it.
            if ((mDI.Name = XMLIDA("name")) == "") return false;
            mDI.Merge = XMLIDA("merge");
            mDI.MD5 = XMLIDA("md5");
            mDI.SHA1 = XMLIDA("sha1");
            mDI.Status = XMLIDA("status");
            return true;
        }
        /// <summary>
        /// Handles only a nameless ROM whose loadflag is continue or ignore: its size is added to
        /// the last ROM of the game. For example, "1048576" and "1048576" become "2097152", and a
        /// hex previous size keeps its "0x" form. Any other nameless ROM changes nothing.
        /// </summary>
        void XMLROMSizeInfo(ROMInfo ri)
        {
            try
            {
                switch (ri.LoadFlag)
                {
                    case "continue":
                    case "ignore":
                        int t = mGI.ROM.Count - 1;
                        string ps = mGI.ROM[t].Size;
                        long pl = ps.StartsWith("0x") ? DataInfo.HexToLong(ps) : DataInfo.StringToLong(ps);
                        long cs = ri.Size.StartsWith("0x") ? DataInfo.HexToLong(ri.Size) : DataInfo.StringToLong(ri.Size);
                        long ns = pl + cs;
                        mGI.ROM[t].Size = ps.StartsWith("0x") ? "0x" + DataInfo.LongToHex(ns, 6) : ns.ToString();
                        break;
                }
            }
            catch
            {
                // mFS is null when the input came from a byte array or a caller's stream, and the
                // log line then names no file.
                Console.WriteLine("SL: " + mFS?.Name + " | Game: " + mGI.Name);
            }
        }
        /// <summary>
        /// Reads every attribute into mRI. A nameless ROM is folded into the previous ROM's size
        /// and returns false, so AddROM is not called for it.
        /// </summary>
        bool XMLROMInfo()
        {
            mRI.Name = XMLIDA("name");

            mRI.Merge = XMLIDA("merge");
            mRI.Size = XMLIDA("size");
            mRI.CRC = XMLIDA("crc");
            mRI.MD5 = XMLIDA("md5");
            mRI.SHA1 = XMLIDA("sha1");
            mRI.Status = XMLIDA("status");
            mRI.LoadFlag = XMLIDA("loadflag");

            if (String.IsNullOrEmpty(mRI.Name))
            {
                // continue && ignrore roms
                XMLROMSizeInfo(mRI);
                return false;
            }

            return true;
        }
        bool XMLSampleInfo()
        {
            // XMLIDA never returns null, so this returns true even for a nameless sample.
            // AddSample then drops that sample because its name is empty.
            return (mSI.Name = XMLIDA("name")) != null;
        }
        /// <summary>
        /// Fills mGI from the current element's attributes, then reads its children until the end
        /// tag named id. Each enabled and accepted ROM, disk and sample is added, and child
        /// elements of any other name are skipped. The game goes into mDFI only if at least one
        /// file was accepted.
        /// </summary>
        bool XMLGameInfo(string id)
        {
            int i = 0;

            mGI.Clear("", false);
            // GetAttribute returns null, not "", for a missing name, so only an explicitly empty
            // name stops here.
            if ((mGI.Name = mXR.GetAttribute("name")) == "") return false;

            mGI.IsBIOS = XMLIDA("isbios");
            mGI.IsDevice = XMLIDA("isdevice");
            mGI.IsMechanical = XMLIDA("ismechanical");

            mGI.CloneOf = XMLIDA("cloneof");
            mGI.ROMOf = XMLIDA("romof");
            mGI.SampleOf = XMLIDA("sampleof");

            while (mXR.Read())
            {
                if (mXR.NodeType == XmlNodeType.Element)
                {
                    mDFP.ID = mXR.Name;
                    switch (mDFP.ID)
                    {
                        case "description":
                            mGI.Description = XMLIDE();
                            break;
                        case "year":
                            mGI.Year = XMLIDE();
                            break;
                        // The publisher element fills Manufacturer.
                        case "publisher":
                            mGI.Manufacturer = XMLIDE();
                            break;
                        case "rom":
                            if (DFInfo.ROM && XMLROMInfo()) AddROM(ref i);
                            break;
                        case "disk":
                            if (DFInfo.Disk && XMLDiskInfo()) AddDisk(ref i);
                            break;
                        case "sample":
                            if (DFInfo.Sample && XMLSampleInfo()) AddSample(ref i);
                            break;
                    }
                }
                else if (mXR.NodeType == XmlNodeType.EndElement)
                {
                    // The loop stops at the game's own end tag, or when the document runs out
                    // first.
                    if (mXR.Name == id) break;
                }
            }

            if (i > 0) mDFI.AddGame(mGI);

            return true;
        }
        void XMLHeaderNameInfo()
        {
            string cn = ConvertInfo.GetFileName(mFS.Name);
            // A catalog read from a file has its header name replaced by the file's name. A
            // mismatch is only logged.
            if (mHI.Name != cn) Console.WriteLine("Wrong header name in " + mFS.Name);
            mHI.Name = cn;
        }
        /// <summary>
        /// Header name and description come from the root element's attributes. The header is set
        /// only when the name is non-empty, and for file input its name is replaced by the file's
        /// name.
        /// </summary>
        bool XMLHeaderInfo()
        {
            mHI.Clear("");

            mHI.Name = XMLIDA("name");
            mHI.Description = XMLIDA("description");
            if (!String.IsNullOrEmpty(mHI.Name))
            {
                if (mFS != null) XMLHeaderNameInfo();
                mDFI.Header = mHI;
            }
            return true;
        }
        /// <summary>
        /// Finds the first element named DocType and reads its header. Every later "software"
        /// element then goes to XMLGameInfo until the document ends. If that root element is never
        /// found, the method still reports 100 percent and returns true. Only an XmlException is
        /// caught and returned in error; other exceptions pass to the caller.
        /// </summary>
        bool XMLRead(Stream stream, out string error)
        {
            try
            {
                error = null;
                mPS = new ProgressStream(stream);
                // Progress events follow the bytes the ProgressStream hands to the XmlReader.
                mPS.ProgressChanged += (o, e) =>
                {
                    OnProgress(mPS.Progress);
                };
                mXR = XmlReader.Create(mPS, mXRS);

                while (mXR.Read())
                {
                    if (mXR.NodeType == XmlNodeType.Element && mXR.Name == DFInfo.DocType)
                    {
                        XMLHeaderInfo();
                        while (mXR.Read())
                        {
                            if (mXR.NodeType == XmlNodeType.Element)
                            {
                                mDFP.IDX = mXR.Name;
                                switch (mDFP.IDX)
                                {
                                    case "software":
                                        XMLGameInfo("software");
                                        break;
                                }
                            }
                        }
                        // The inner loop reads to the end of the document, so this break only
                        // leaves the outer loop.
                        break;
                    }
                    else if (mXR.NodeType == XmlNodeType.EndElement && mXR.Name == DFInfo.DocType)
                    {
                        break;
                    }
                }

                OnProgress(100);
                return true;
            }
            catch (XmlException e)
            {
                Console.WriteLine("Error Message: " + e.Message);
                error = e.Message;
                return false;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!mDisposed)
            {
                if (disposing)
                {
                    // Streams are closed and dropped first, then every record is cleared and
                    // DFInfo's shared hash state is reset.
                    CloseInfo(true);

                    if (mDFI != null) { mDFI.Clear(null, true); mDFI = null; }
                    if (mHI != null) { mHI.Clear(null); mHI = null; }
                    if (mGI != null) { mGI.Clear(null, true); mGI = null; }
                    if (mRI != null) { mRI.Clear(); mRI = null; }
                    if (mDI != null) { mDI.Clear(); mDI = null; }
                    if (mSI != null) { mSI.Clear(null); mSI = null; }

                    if (mD != null) { mD.Clear(); mD = null; }

                    if (mXRS != null) mXRS = null;
                    DFInfo.ClearHashInfo(true);
                }
                mDisposed = true;
            }
        }
        public void Dispose() { Dispose(true); GC.SuppressFinalize(this); }

        // ---------------------------------------------------- //
        // REMOVE REPT
        // ---------------------------------------------------- //
        bool ExistSHA(DFHash dfhl, DFHash dfh)
        {
            // Two entries agree unless a field that both have filled in differs. ExistSHA compares
            // MD5, CRC and size, ExistMD5 compares SHA1, CRC and size, and ExistCRC compares SHA1,
            // MD5 and size. An empty field matches anything, so a SHA1 hit with one CRC missing
            // still counts as the same file.
            if (!String.IsNullOrEmpty(dfh.MD5) && !String.IsNullOrEmpty(dfhl.MD5) && dfh.MD5 != dfhl.MD5) return false;
            if (!String.IsNullOrEmpty(dfh.CRC) && !String.IsNullOrEmpty(dfhl.CRC) && dfh.CRC != dfhl.CRC) return false;
            if (!String.IsNullOrEmpty(dfh.Size) && !String.IsNullOrEmpty(dfhl.Size) && dfh.Size != dfhl.Size) return false;
            return true;
        }
        bool ExistMD5(DFHash dfhl, DFHash dfh)
        {
            if (!String.IsNullOrEmpty(dfh.SHA1) && !String.IsNullOrEmpty(dfhl.SHA1) && dfh.SHA1 != dfhl.SHA1) return false;
            if (!String.IsNullOrEmpty(dfh.CRC) && !String.IsNullOrEmpty(dfhl.CRC) && dfh.CRC != dfhl.CRC) return false;
            if (!String.IsNullOrEmpty(dfh.Size) && !String.IsNullOrEmpty(dfhl.Size) && dfh.Size != dfhl.Size) return false;
            return true;
        }
        bool ExistCRC(DFHash dfhl, DFHash dfh)
        {
            if (!String.IsNullOrEmpty(dfh.SHA1) && !String.IsNullOrEmpty(dfhl.SHA1) && dfh.SHA1 != dfhl.SHA1) return false;
            if (!String.IsNullOrEmpty(dfh.MD5) && !String.IsNullOrEmpty(dfhl.MD5) && dfh.MD5 != dfhl.MD5) return false;
            if (!String.IsNullOrEmpty(dfh.Size) && !String.IsNullOrEmpty(dfhl.Size) && dfh.Size != dfhl.Size) return false;
            return true;
        }

        /// <summary>
        /// Returns true when the file counts as new. Lookups go SHA1, then MD5, then CRC. Each
        /// DFMInfo call gets dh by ref, and a hit is a duplicate only when the matching Exist*
        /// check finds no differing field between dfhl and dh as the lookup left it. Last, the full
        /// key is looked up; for type "0", size 1024, CRC 1a2b3c4d and no MD5 or SHA1, that key is
        /// "0\1024|1a2b3c4d/|".
        /// </summary>
        bool ExistHashInfo(DFHash dfhl, ref DFHash dfh)
        {
            if (DFMInfo.ExistHSHA1(ref dfh)) { if (ExistSHA(dfhl, dfh)) return false; }
            if (DFMInfo.ExistHMD5(ref dfh)) { if (ExistMD5(dfhl, dfh)) return false; }
            if (DFMInfo.ExistHCRC(ref dfh)) { if (ExistCRC(dfhl, dfh)) return false; }

            string fk = dfhl.Type + "\\" + dfhl.Size + "|" + dfhl.CRC + "/" + dfhl.MD5 + "|" + dfhl.SHA1;
            if (DFMInfo.ExistHInfo(fk, ref dfh.ID)) return false;

            return true;
        }
        void ProcessDFHI(string ft, string sz, string crc, string md5, string sha)
        {
            // Builds a hash record with lowercased CRC, MD5 and SHA1, none of which may be null.
            // The record goes through the same DFMInfo lookups and full-key format as
            // ExistHashInfo, and their results are ignored.
            DFHash dfh = new DFHash();
            dfh.ID = "";
            dfh.Type = ft;
            dfh.Size = sz;
            dfh.CRC = crc.ToLower();
            dfh.MD5 = md5.ToLower();
            dfh.SHA1 = sha.ToLower();

            string fk = dfh.Type + "\\" + dfh.Size + "|" + dfh.CRC + "/" + dfh.MD5 + "|" + dfh.SHA1;
            DFMInfo.ExistHInfo(fk, ref dfh.ID); // add new info
            DFMInfo.ExistHSHA1(ref dfh);
            DFMInfo.ExistHMD5(ref dfh);
            DFMInfo.ExistHCRC(ref dfh);
        }

        bool FileDataInfo(string data, ref string name, ref string ext)
        {
            // Splits the text at its last dot. "game.bin" gives l = 5, s = 3, name "game", ext
            // "bin" and true. "readme" gives l = 0, the whole string as name, "" as ext and false.
            // ".bin" gives an empty name.
            int l = data.LastIndexOf(".") + 1;
            int s = data.Length - l;

            name = data;
            ext = "";

            if (l > 0)
            {
                // filename
                name = data.Substring(0, l - 1);
                // extension
                ext = data.Substring(l, s);
                return true;
            }

            return false;
        }
        /// <summary>
        /// Makes the disk's name unique among the names in the table DFMInfo.ExistHFile hands back
        /// for the game, ignoring case. It inserts a counter before the extension: if "a.chd" is
        /// taken it becomes "a1.chd", then "a2.chd", and a name without a dot becomes "a1". The
        /// chosen lowercase name is added, and the table is stored back under the game.
        /// </summary>
        void ExistDiskName(string game, ref DiskInfo di)
        {
            Hashtable th = new Hashtable();
            int r = 0;
            string tn = di.Name.ToLower(), fn = "", fe = "";
            bool fi = FileDataInfo(di.Name, ref fn, ref fe);
            string fl = fn.ToLower(), fs = fe.ToLower();

            DFMInfo.ExistHFile(game, ref th, true);
            while (th.Contains(tn))
            {
                r++; tn = fl + r.ToString() + (fi ? "." : "") + fs;
            }
            if (r > 0) di.Name = fn + r.ToString() + (fi ? "." : "") + fe;
            th.Add(tn, null); DFMInfo.HFile[game] = th;
        }
        /// <summary>
        /// Applies the same renaming as ExistDiskName, for a ROM.
        /// </summary>
        void ExistROMName(string game, ref ROMInfo ri)
        {
            Hashtable th = new Hashtable();
            int r = 0;
            string tn = ri.Name.ToLower(), fn = "", fe = "";
            bool fi = FileDataInfo(ri.Name, ref fn, ref fe);
            string fl = fn.ToLower(), fs = fe.ToLower();

            DFMInfo.ExistHFile(game, ref th, true);
            while (th.Contains(tn))
            {
                r++; tn = fl + r.ToString() + (fi ? "." : "") + fs;
            }
            if (r > 0) ri.Name = fn + r.ToString() + (fi ? "." : "") + fe;
            th.Add(tn, null); DFMInfo.HFile[game] = th;
        }

        /// <summary>
        /// Runs only when RemoveDupes is on, and matches games by lowercased name. The first game
        /// of a name stays. Each later one has its files that pass ExistHashInfo moved into the
        /// first, renamed on a clash, and is then removed along with its samples. In a first game,
        /// files whose hashes were already seen in this or an earlier game are removed, and the
        /// rest have their names registered. The DFMInfo hash tables are cleared before and after
        /// the run.
        /// </summary>
        void DataRemoveDupes()
        {
            if (!DFInfo.RemoveDupes) return;
            if (mDFI.Game == null) return;

            DFMInfo.ClearHash(false);
            int gn = mDFI.Game.Count, cn = 0, dn = 0;
            string gs = "";
            int ge = 0;
            string firstIndex = "";
            bool found = false;

            DFHash dl, dh;
            for (int g = 0; g < gn; g++)
            {
                gs = mDFI.Game[g].Name.ToLower();

                ge = g; found = false; firstIndex = g.ToString();
                // On the first sight of a name, firstIndex is preloaded with g so that this
                // game's index is kept. A later game of the same name gets that index back in ge.
                if (DFMInfo.ExistHGame(gs, ref firstIndex)) { ge = Int32.Parse(firstIndex); found = true; }

                // FILE
                if (found)
                {
                    // ROM
                    cn = mDFI.Game[g].ROM.Count;
                    // Each pass removes the ROM at slot c, whether it was moved into game ge or
                    // dropped. c and cn then step back so the next ROM, now in slot c, is visited,
                    // and the game ends with no ROMs.
                    for (int c = 0; c < cn; c++)
                    {
                        ROMInfo ri = mDFI.Game[g].ROM[c];
                        // These values are lowercased, so a ROM's CRC, MD5 and SHA1 must be
                        // non-null; XML input gives "" for missing ones.
                        dl.ID = ""; dl.Type = "0"; dl.Size = ri.Size; dl.CRC = ri.CRC.ToLower(); dl.MD5 = ri.MD5.ToLower(); dl.SHA1 = ri.SHA1.ToLower();

                        // dh goes to the DFMInfo lookups by ref, while dl keeps the values read
                        // from this ROM for the field comparisons.
                        dh.ID = dl.ID; dh.Type = dl.Type; dh.Size = dl.Size; dh.CRC = dl.CRC; dh.MD5 = dl.MD5; dh.SHA1 = dl.SHA1;
                        if (ExistHashInfo(dl, ref dh))
                        {
                            ExistROMName(gs, ref ri); mDFI.Game[ge].AddROM(ri);
                        }
                        // remove file
                        mDFI.Game[g].ROM.Remove(ri); c--; cn--;
                    }

                    // DISK
                    dn = mDFI.Game[g].Disk.Count;
                    // Disks are walked the same way. Afterwards the emptied game itself is
                    // removed, and g steps back.
                    for (int d = 0; d < dn; d++)
                    {
                        DiskInfo di = mDFI.Game[g].Disk[d];
                        // A disk has no size or CRC, so its key is type "1" with only MD5 and
                        // SHA1.
                        dl.ID = ""; dl.Type = "1"; dl.Size = ""; dl.CRC = ""; dl.MD5 = di.MD5.ToLower(); dl.SHA1 = di.SHA1.ToLower();

                        dh.ID = dl.ID; dh.Type = dl.Type; dh.Size = dl.Size; dh.CRC = dl.CRC; dh.MD5 = dl.MD5; dh.SHA1 = dl.SHA1;
                        if (ExistHashInfo(dl, ref dh))
                        {
                            ExistDiskName(gs, ref di); mDFI.Game[ge].AddDisk(di);
                        }
                        // remove disk
                        mDFI.Game[g].Disk.Remove(di); d--; dn--;
                    }

                    // MOVE COMPLETED, REMOVE FILE
                    mDFI.Game.RemoveAt(g); g--; gn--;
                }

                // NEW FILE
                else
                {
                    // ROM
                    cn = mDFI.Game[g].ROM.Count;
                    for (int c = 0; c < cn; c++)
                    {
                        ROMInfo ri = mDFI.Game[g].ROM[c];
                        dl.ID = ""; dl.Type = "0"; dl.Size = ri.Size; dl.CRC = ri.CRC.ToLower(); dl.MD5 = ri.MD5.ToLower(); dl.SHA1 = ri.SHA1.ToLower();

                        dh.ID = dl.ID; dh.Type = dl.Type; dh.Size = dl.Size; dh.CRC = dl.CRC; dh.MD5 = dl.MD5; dh.SHA1 = dl.SHA1;
                        // In a first game, a file already seen is dropped in place. A new one
                        // keeps its slot and has its name registered, which may rename it to avoid
                        // a clash.
                        if (!ExistHashInfo(dl, ref dh))
                        {
                            mDFI.Game[g].ROM.Remove(ri); c--; cn--;
                        }
                        else ExistROMName(gs, ref ri);
                    }

                    // DISK
                    dn = mDFI.Game[g].Disk.Count;
                    for (int d = 0; d < dn; d++)
                    {
                        DiskInfo di = mDFI.Game[g].Disk[d];
                        dl.ID = ""; dl.Type = "1"; dl.Size = ""; dl.CRC = ""; dl.MD5 = di.MD5.ToLower(); dl.SHA1 = di.SHA1.ToLower();

                        dh.ID = dl.ID; dh.Type = dl.Type; dh.Size = dl.Size; dh.CRC = dl.CRC; dh.MD5 = dl.MD5; dh.SHA1 = dl.SHA1;
                        if (!ExistHashInfo(dl, ref dh))
                        {
                            mDFI.Game[g].Disk.Remove(di); d--; dn--;
                        }
                        else ExistDiskName(gs, ref di);
                    }

                    // cn and dn were reduced on each removal, so they hold the number of files
                    // kept. A game left with no ROMs or disks is removed, even if it still has
                    // samples, and its name is freed so that a later game of that name is kept.
                    if (cn + dn == 0) { DFMInfo.HGame.Remove(gs); mDFI.Game.RemoveAt(g); g--; gn--; } // delete empty file rom and disk
                }
            }
            DFMInfo.ClearHash(false);
        }

        /// <summary>
        /// Sorts the games, then each game's disks, ROMs and samples. ROMs and disks are ordered by
        /// Name only.
        /// </summary>
        void DataSort()
        {
            if (mDFI.Game == null) return;

            mDFI.Game.Sort();
            int gn = mDFI.Game.Count;
            for (int g = 0; g < gn; g++)
            {
                if (mDFI.Game[g].Disk.Count > 1) mDFI.Game[g].Disk.Sort();
                if (mDFI.Game[g].ROM.Count > 1) mDFI.Game[g].ROM.Sort();
                if (mDFI.Game[g].Sample.Count > 1) mDFI.Game[g].Sample.Sort();
            }
        }

        // ---------------------------------------------------- //
        // PUBLIC
        // ---------------------------------------------------- //
        public bool Process(Stream stream, out DataFileInfo dfi, out string error, bool clear = true)
        {
            // Returns false with error null in three cases: Disk, ROM and Sample are all off, the
            // format check gives -1, or the DOCTYPE is not softwarelist. Non-XML input, where the
            // check gives 0, reaches that last test with DocType null. With clear false, new games
            // are added to those already in mDFI.
            try
            {
                error = null;
                if (!DFInfo.Disk && !DFInfo.ROM && !DFInfo.Sample) return false;

                if (clear)
                {
                    mDFI.Clear(null, false);
                    GC.Collect();
                }
                // TotalSize is rebuilt from the decimal ROM sizes AddROM accepts in this run.
                DFInfo.TotalSize = 0;

                // seek to start
                stream.Position = 0;
                // The stream must be seekable, because it is rewound before the format check and
                // again before parsing.
                if (DataFileInfo(stream) == -1) return false;

                // seek to start
                stream.Position = 0;
                if (DFInfo.DocType != "softwarelist") return false;

                // process data
                mDFP.Result = XMLRead(stream, out error);
                // Dedupe and sort also run after a failed XMLRead, on whatever games were read
                // before the error.
                DataRemoveDupes();
                if (DFInfo.Sort && mDFI != null) DataSort();

                return mDFP.Result;
            }
            catch (ObjectDisposedException e)
            {
                // Only an ObjectDisposedException is caught, and it clears the partial result.
                // Other exceptions reach the caller after the finally block.
                error = null;
                Console.WriteLine("Process Message: " + e.Message);
                if (mDFI != null) mDFI.Clear(null, false);
                return false;
            }
            finally
            {
                // dfi is set and the streams are closed on every exit, including the early false
                // returns.
                dfi = mDFI;
                CloseInfo();
            }
        }
        /// <summary>
        /// The FileStream is kept in mFS so XMLHeaderInfo can use the file's name, and Process's
        /// finally block closes it. A missing file throws before parsing starts.
        /// </summary>
        public bool Process(string file, out DataFileInfo dfi, out string error)
        {
            // open file
            mFS = new FileStream(file, FileMode.Open, FileAccess.Read);
            return Process(mFS, out dfi, out error);
        }
        public bool Process(byte[] data, out DataFileInfo dfi, out string error)
        {
            // The MemoryStream is closed by Process's finally block like any other input.
            mMS = new MemoryStream(data);
            return Process(mMS, out dfi, out error);
        }
    }
}
