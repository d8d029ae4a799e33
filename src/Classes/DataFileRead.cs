/*
 * Reads a data file that lists games with their ROMs, disks and samples, from a stream, a file
 * path or a byte array, and builds a DataFileInfo from it. Process first sniffs the opening lines
 * to choose between XML and a line-based bracketed text layout, then rewinds and hands the stream
 * to XMLRead or NFORead. Both parsers wrap the stream in a ProgressStream that reports percentages
 * through the Progress event. They fill reused scratch records, run each entry through the DFInfo
 * filters, and add a game to mDFI only when something in it was kept. Optional duplicate removal
 * and sorting follow, and CloseInfo closes the readers and streams at the end.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Globalization;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace Classes {
    /// <summary>
    /// Holds the state of one read at a time (parser cursor in mDFP, open readers and streams,
    /// result in mDFI), so Process calls on one instance must not overlap.
    /// </summary>
    public class DataFileRead : IDisposable {

        /// <summary>
        /// Raised with a percentage: from the ProgressStream while parsing, and with 100 when a
        /// parser finishes.
        /// </summary>
        public event DFIProgressHandler Progress;
        public event DFIStatusHandler Status;
        
        protected void OnProgress(int percent) {
            if (Progress != null) Progress(percent);
        }

        protected void OnStatus(string data) {
            if (Status != null) Status(data);
        }

        #region read data variables

        /// <summary>
        /// Parser state shared by both formats: the current text line (Data), the cursor into it
        /// (Pos), the current key (ID) and the parse result.
        /// </summary>
        private DataFileProcess mDFP;

        /// <summary>
        /// Readers and streams of the current read; CloseInfo closes them.
        /// </summary>
        private StreamReader mSR;
        private MemoryStream mMS;
        private FileStream mFS;
        private ProgressStream mPS;

        /// <summary>
        /// Key/value pairs from the bracketed arguments of one text-format rom or disk line,
        /// cleared for each such line.
        /// </summary>
        private Dictionary<string, string> mD = new Dictionary<string, string>();
        private XmlReader mXR;
        /// <summary>
        /// Configured in the constructor and used for every XML parse.
        /// </summary>
        private XmlReaderSettings mXRS = new XmlReaderSettings();

        /// <summary>
        /// Scratch records refilled for each game, ROM, disk, sample and header as they are parsed,
        /// rather than created anew.
        /// </summary>
        private GameInfo mGI = new GameInfo();
        private DiskInfo mDI = new DiskInfo();
        private ROMInfo mRI = new ROMInfo();
        private SampleInfo mSI = new SampleInfo();
        private HeaderInfo mHI = new HeaderInfo();
        /// <summary>
        /// The accumulated result; Process hands this same object out through dfi.
        /// </summary>
        private DataFileInfo mDFI = new DataFileInfo();

        #endregion

        // properties
        #region properties

        public bool IsBusy {
            get { return mDFP.IsBusy; }
        }

        /// <summary>
        /// Returns the live result object, so what it shows changes with later Process calls.
        /// </summary>
        public DataFileInfo DFI {
            get { return mDFI; }
        }

        #endregion

        #region close read info

        /// <summary>
        /// Closes wrappers before the streams under them: progress stream, XML reader, text reader,
        /// then any MemoryStream or FileStream opened by the byte-array or path overloads. With
        /// dispose false the fields keep their closed objects until the next read assigns them
        /// again; with dispose true they are also set to null.
        /// </summary>
        private void CloseInfo(bool dispose = false) {

            if (mPS != null) {
                if (!dispose)
                    mPS.Close();
                else {
                    mPS.Close();
                    mPS = null;
                }
            }
            if (mXR != null) {
                if (!dispose)
                    mXR.Close();
                else {
                    mXR.Close();
                    mXR = null;
                }
            }
            if (mSR != null) {
                if (!dispose)
                    mSR.Close();
                else {
                    mSR.Close();
                    mSR = null;
                }
            }
            if (mMS != null) {
                if (!dispose)
                    mMS.Close();
                else {
                    mMS.Close();
                    mMS = null;
                }
            }
            if (mFS != null) {
                if (!dispose)
                    mFS.Close();
                else {
                    mFS.Close();
                    mFS = null;
                }
            }
        
        }

        #endregion

        #region read info

        /// <summary>
        /// Sniffs the format: returns 0 for text (a first line not starting with "&lt;?xml"), 1 for
        /// XML once a "&lt;!DOCTYPE" line turns up within the six lines after the first, and -1 for
        /// an empty stream, XML with no such line, or any exception. For "&lt;!DOCTYPE datafile
        /// PUBLIC ...", n points past the first space and i at the second, so DocType becomes
        /// "datafile". With one space only, as in "&lt;!DOCTYPE datafile&gt;", i is -1, Substring
        /// throws and the result is -1.
        /// </summary>
        private int DataFileInfo(Stream stream) {

            string data;
            int n, i;
            int c = 0;

            // Reset first so a failed sniff leaves no format from an earlier call.
            DFInfo.IsXML = false;
            DFInfo.IsUTF8 = false;
            DFInfo.DocType = null;

            try {

                mSR = new StreamReader(stream);
                if ((data = mSR.ReadLine()) != null) {
                    data = data.ToLower();
                    // The declaration line is already lowercased, so encoding="UTF-8" also matches
                    // the utf-8 check.
                    if ((DFInfo.IsXML = data.StartsWith("<?xml"))) 
                        DFInfo.IsUTF8 = data.Contains("utf-8");
                    c++;
                }
                mDFP.Count = 0;
                mDFP.Size = stream.Length;

                // Text needs no more sniffing. An empty stream leaves c at 0, falls through, and
                // ends as -1.
                if (!DFInfo.IsXML && c != 0) return 0;

                while ((data = mSR.ReadLine()) != null) {
                    if (data.ToUpper().StartsWith("<!DOCTYPE")) {
                        n = data.IndexOf(" ") + 1; i = data.IndexOf(" ", n);
                        DFInfo.DocType = data.Substring(n, i - n).ToLower();
                        mSR.BaseStream.Position = 0;
                        return 1;
                    }
                    if (c > 5) break;
                    c++;
                }
                return -1;
            }
            catch { return -1; }
        }

        #endregion

        #region nfo process methods

        private void ReadProgress() {
            int p = (int)(mDFP.Count * 100 / mDFP.Size);
            if (p > mDFP.Progress){
                mDFP.Progress = p;
                if (mDFP.Count < mDFP.Size)
                    OnProgress(p);
                else
                    OnProgress(100);
            }
        }

        /// <summary>
        /// Returns the next line with every tab removed and outer spaces trimmed, or null at the
        /// end of the stream, which is what ends the text-format loops.
        /// </summary>
        private string ReadData(){
            string data = mSR.ReadLine();
            if (data != null){
                return (data.IndexOf("\t") != -1 ? data.Replace("\t","").Trim() : data.Trim());
            } else
                return null;
        }
        
        /// <summary>
        /// Returns the lowercased word from Pos to the next space and moves Pos past that space:
        /// "rom ( name a.bin )" gives "rom" with Pos 4. A line with no space after Pos, such as a
        /// lone ")", gives null, so no case in the callers' switches matches.
        /// </summary>
        private string NFOID(){
            if (mDFP.Data != null){
                int i, j;
                i = mDFP.Pos; j = mDFP.Data.IndexOf(" ", i);
                if (j > i){
                    mDFP.Pos = j + 1;
                    return mDFP.Data.Substring(i, j - i).ToLower();
                }
            }
            return null;
        }

        /// <summary>
        /// Steps to the next line and parses its key; at the end of the stream Data becomes null.
        /// </summary>
        private void NFOReadInfo(){

            mDFP.Pos = 0;
            mDFP.Data = ReadData();
            mDFP.ID = NFOID();
        }

        /// <summary>
        /// Returns the next token of an argument string from Pos. A quoted token runs to the
        /// closing quote and Pos skips that quote and the space after it; otherwise the token runs
        /// to the next space. Each token, the last included, is expected to be followed by a space,
        /// which the trailing space that NFOIDE keeps before ")" supplies. An empty token, such as
        /// a pair of quotes or a double space, gives "".
        /// </summary>
        private string NFOIDA() {
            if (mDFP.Data != null) {
                int i, j = 0;
                i = mDFP.Pos;
                switch (mDFP.Data[i]) {
                    case '\"':
                        i++;
                        j = mDFP.Data.IndexOf("\"", i);
                        mDFP.Pos = j + 2;
                        break;
                    default:
                        j = mDFP.Data.IndexOf(" ", i);
                        mDFP.Pos = j + 1;
                        break;
                }
                if (j > i)
                    return mDFP.Data.Substring(i, j - i);
            }
            return "";
        }

        /// <summary>
        /// Returns the value after the key at Pos. A quoted value runs to the next quote, so name
        /// "Foo Bar" gives Foo Bar. A value opening with "( " skips those two characters, so "rom (
        /// name a.bin size 4 )" gives "name a.bin size 4 " with its trailing space. Any other value
        /// runs to the end of the line. No text gives "" rather than null.
        /// </summary>
        private string NFOIDE() {
            if (mDFP.Data != null) {
                int i, j = 0;
                i = mDFP.Pos;
                switch  (mDFP.Data[i]) {
                    case '\"':
                        i++;
                        j = mDFP.Data.IndexOf("\"", i);
                        mDFP.Pos = j + 1;
                        break;
                    case '(':
                        i += 2;
                        // names may hold brackets, so the args
                        // end at the last ")" of the line
                        j = mDFP.Data.LastIndexOf(')');
                        mDFP.Pos = j;
                        break;
                    default:
                        j = mDFP.Data.Length;
                        mDFP.Pos = j;
                        break;
                }
                if (j > i)
                    return mDFP.Data.Substring(i, j - i);
            }
            return "";
        }
        
        /// <summary>
        /// Parses hex digits without a prefix; Int64.Parse throws FormatException on a string that
        /// is not hex.
        /// </summary>
        private Int64 HexToLong(string data) {
            return Int64.Parse(data, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Removes every "0x" in the string, so "0x1a2b" becomes "1a2b"; null and "" pass through
        /// unchanged.
        /// </summary>
        private string NFOHashInfo(string data) {
            return !string.IsNullOrEmpty(data) ? data.Replace("0x", "") : data;
        }

        /// <summary>
        /// Parses the bracketed arguments of the current line into mD and returns true when nothing
        /// was found, so callers treat true as no entry. Trace for crc 0x00000000: the prefix is
        /// removed, HexToLong gives 0, and the pair is stored as status=nodump with no crc key; an
        /// empty or negative crc goes the same way.
        /// </summary>
        private bool NFOIDAInfo() {

            mDFP.Data = NFOIDE();
            mDFP.Pos = 0;

            mD.Clear();
            // After the last token Pos equals the length, which ends the loop.
            while (mDFP.Pos < mDFP.Data.Length - 1) {

                string id = NFOIDA(), value;
                switch (id) {
                    case "flags":
                        value = NFOIDA();
                        // A flags value other than nodump or baddump is read and dropped.
                        if (value == "nodump" || value == "baddump")
                            mD.Add("status", value);
                        break;
                    case "nodump":
                    case "baddump":
                        // Dictionary.Add throws ArgumentException on a key seen twice in one line,
                        // for example a bare nodump with a zero crc, since both store status.
                        value = id; id = "status";
                        mD.Add(id, value);
                        break;
                    case "crc":
                        value = NFOHashInfo(NFOIDA());
                        if (value.Length == 0 || value.StartsWith("-") || HexToLong(value) == 0) {
                            id = "status"; value = "nodump";
                        }
                        mD.Add(id, value);
                        break;
                    default:
                        // An empty token is skipped without reading a value after it.
                        if (!string.IsNullOrEmpty(id)) {
                            value = NFOIDA();
                            mD.Add(id, value);
                        }
                        break;
                }
            }

            return (mD.Count == 0);
        }
        
        /// <summary>
        /// Missing keys read as "", so fields filled from mD are never null.
        /// </summary>
        private string NFOIDValue(string key) {
            return mD.ContainsKey(key) ? mD[key] : "";
        }
        
        /// <summary>
        /// Fills mRI from the current line and returns false when the argument list was empty. MD5
        /// and SHA1 lose any "0x" here; the CRC already lost it in NFOIDAInfo.
        /// </summary>
        private bool NFOROMInfo() {

            if (NFOIDAInfo()) return false;

            if ((mRI.Name = NFOIDValue("name")) == null) return false;
            mRI.Merge = NFOIDValue("merge");
            mRI.Size = NFOIDValue("size");
            mRI.CRC = NFOIDValue("crc");
            mRI.MD5 = NFOHashInfo(NFOIDValue("md5"));
            mRI.SHA1 = NFOHashInfo(NFOIDValue("sha1"));
            mRI.Status = NFOIDValue("status");

            return true;
        }

        /// <summary>
        /// Adds the size to the total only when it parses as a plain decimal number; a hex or empty
        /// size adds nothing.
        /// </summary>
        private void TotalSizeInfo() {
            long num;
            if (long.TryParse(mRI.Size, out num))
                DFInfo.TotalSize += num;
        }

        /// <summary>
        /// Applies the filters in order (empty name, dropped nodump, repeated name) and counts the
        /// ROM in i only when DFInfo.AddROMInfo accepts it; the caller uses i to decide whether the
        /// game is kept.
        /// </summary>
        private void AddROM(ref int i) {
            if (string.IsNullOrEmpty(mRI.Name)) 
                return;
            if (DFInfo.RemoveNoDump && mRI.Status != null && mRI.Status == "nodump")
                return;
            if (DFInfo.RemoveSameName && DFInfo.ExistROMName(mRI.Name))
                return;
            if (DFInfo.AddROMInfo(mRI)) {
                mGI.AddROM(mRI);
                TotalSizeInfo();
                i++;
            }
        }
        
        /// <summary>
        /// Like NFOROMInfo but for disks, which carry no size or CRC.
        /// </summary>
        private bool NFODiskInfo() {

            if (NFOIDAInfo()) return false;

            if ((mDI.Name = NFOIDValue("name")) == null) return false;
            mDI.Merge = NFOIDValue("merge");
            mDI.MD5 = NFOIDValue("md5");
            mDI.SHA1 = NFOIDValue("sha1");
            mDI.Status = NFOIDValue("status");

            return true;
        }

        /// <summary>
        /// Same filters and counting as AddROM, without adding to the total size.
        /// </summary>
        private void AddDisk(ref int i) {
            if (string.IsNullOrEmpty(mDI.Name)) return;
            if (DFInfo.RemoveNoDump && mDI.Status != null && mDI.Status == "nodump") return;
            if (DFInfo.RemoveSameName && DFInfo.ExistDiskName(mDI.Name)) return;
            if (DFInfo.AddDiskInfo(mDI)) {
                mGI.AddDisk(mDI);
                i++;
            }
        }

        /// <summary>
        /// The sample name is the quoted text after the key, or the rest of the line.
        /// </summary>
        private bool NFOSampleInfo() {
            return ((mSI.Name = NFOIDE()) != null);
        }

        /// <summary>
        /// Only a repeated name is filtered; the nodump rule does not apply to samples.
        /// </summary>
        private void AddSample(ref int i) {
            if (mSI.Name == null) return;
            if (DFInfo.RemoveSameName && DFInfo.ExistSampleName(mSI.Name)) return;
            if (DFInfo.AddSampleInfo(mSI)) {
                mGI.AddSample(mSI);
                i++;
            }
        }

        /// <summary>
        /// Reads one game block line by line until a line that is exactly ")", or the end of the
        /// file. The game is added only if at least one ROM, disk or sample survived the filters,
        /// so empty games never reach mDFI. When bios is true the block was a "resource", and the
        /// game is flagged as BIOS.
        /// </summary>
        private bool NFOGameInfo(bool bios = false) {

            int c = 0;

            // Moves from the opening line, such as "game (", to the first line inside the block.
            NFOReadInfo();

            // Resets the reused record so values from the previous game do not carry over.
            mGI.Clear("", false);

            if (bios) mGI.IsBIOS = "yes";
            // Each entry sits on one line, so the block ends at the first line that is exactly
            // ")"; keys not listed below are skipped.
            while (mDFP.Data != null && mDFP.Data != ")") {
                switch (mDFP.ID) {
                    case "name":
                        if ((mGI.Name = NFOIDE()) == null) return false;
                        break;
                    case "description":
                        mGI.Description = NFOIDE();
                        break;
                    case "year":
                        mGI.Year = NFOIDE();
                        break;
                    case "manufacturer":
                        mGI.Manufacturer = NFOIDE();
                        break;
                    case "cloneof":
                        mGI.CloneOf = NFOIDE();
                        break;
                    case "romof":
                        mGI.ROMOf = NFOIDE();
                        break;
                    case "sampleof":
                        mGI.SampleOf = NFOIDE();
                        break;
                    case "isdevice":
                        mGI.IsDevice = NFOIDE();
                        break;
                    case "ismechanical":
                        mGI.IsMechanical = NFOIDE();
                        break;
                    case "rom":
                        // c counts the ROMs, disks and samples of this game that passed the
                        // filters.
                        if (DFInfo.ROM && NFOROMInfo()) AddROM(ref c);
                        break;
                    case "disk":
                        if (DFInfo.Disk && NFODiskInfo()) AddDisk(ref c);
                        break;
                    case "sample":
                        if (DFInfo.Sample && NFOSampleInfo()) AddSample(ref c);
                        break;
                }
                NFOReadInfo();
            }

            if (c > 0) mDFI.AddGame(mGI);

            return true;
        }

        /// <summary>
        /// Reads the "clrmamepro" header block up to its ")" line, or the end of the file. A
        /// header without a name is discarded.
        /// </summary>
        private bool NFOHeaderInfo() {

            // Moves from the opening line into the block, as in NFOGameInfo.
            NFOReadInfo();

            // Clearing first keeps fields of an earlier header out of this one.
            mHI.Clear("");
            while (mDFP.Data != null && mDFP.Data != ")") {
                switch (mDFP.ID) {
                    case "name":
                        if ((mHI.Name = NFOIDE()) == null) return false;
                        break;
                    case "description":
                        mHI.Description = NFOIDE();
                        break;
                    case "category":
                        mHI.Category = NFOIDE();
                        break;
                    case "version":
                        mHI.Version = NFOIDE();
                        break;
                    case "author":
                        mHI.Author = NFOIDE();
                        break;
                    case "comment":
                        mHI.Comment = NFOIDE();
                        break;
                }
                NFOReadInfo();
            }

            if (!string.IsNullOrEmpty(mHI.Name)) mDFI.Header = mHI;

            return true;
        }

        /// <summary>
        /// Parses the text layout line by line. A top-level key of game or machine starts a game,
        /// resource starts a game flagged as BIOS, and the header key goes to NFOHeaderInfo; other
        /// lines are skipped. Each block reader stops on its closing ")" line, and the NFOReadInfo
        /// at the end of this loop steps past it.
        /// </summary>
        private bool NFORead(Stream stream) {
            try {
                mPS = new ProgressStream(stream);
                mPS.ProgressChanged += delegate (object o, ProgressChangedEventArgs e){
                    OnProgress(mPS.Progress);
                };
                mSR = (!DFInfo.IsUTF8 ? new StreamReader(mPS) : new StreamReader(mPS, Encoding.UTF8));
                mDFP.Progress = 0;

                NFOReadInfo();
                while (mDFP.Data != null) {
                    switch (mDFP.ID) {
                        case "game":
                        case "machine":
                            NFOGameInfo(false);
                            break;
                        case "resource":
                            NFOGameInfo(true);
                            break;
                        case "clrmamepro":
                            NFOHeaderInfo();
                            break;
                    }
                    NFOReadInfo();
                }

                // Reports completion even if the progress stream stopped short of 100.
                OnProgress(100);

                return true;
            }
            catch (ObjectDisposedException ode) {
                System.Console.WriteLine("NFO Message: " + ode.Message);
                return false;
            }
        }
        #endregion

        #region xml process methods

        /// <summary>
        /// Reads up to the element's end tag and returns the last text node found, or "" when there
        /// is none. This leaves the reader on the end tag, or on a self-closing element.
        /// </summary>
        private string XMLIDE(string data = null) {
            if (mXR.IsEmptyElement) return "";
            while (mXR.Read()) {
                if (mXR.NodeType == XmlNodeType.Text) data = mXR.Value;
                else if (mXR.NodeType == XmlNodeType.EndElement) break;
            }
            return (data != null ? data : "");
        }

        /// <summary>
        /// Returns the attribute of the current element, or "" when it is absent.
        /// </summary>
        private string XMLIDA(string data) {
            string result = mXR.GetAttribute(data);
            return (result != null ? result : "");
        }

        /// <summary>
        /// A disk without a name attribute is skipped.
        /// </summary>
        private bool XMLDiskInfo() {
            if ((mDI.Name = XMLIDA("name")) == "") return false;
            mDI.Merge = XMLIDA("merge");
            mDI.MD5 = XMLIDA("md5");
            mDI.SHA1 = XMLIDA("sha1");
            mDI.Status = XMLIDA("status");
            return true;
        }

        /// <summary>
        /// A ROM without a name attribute is skipped; its other fields default to "".
        /// </summary>
        private bool XMLROMInfo() {
            if ((mRI.Name = XMLIDA("name")) == "") return false;
            mRI.Merge = XMLIDA("merge");
            mRI.Size = XMLIDA("size");
            mRI.CRC = XMLIDA("crc");
            mRI.MD5 = XMLIDA("md5");
            mRI.SHA1 = XMLIDA("sha1");
            mRI.Status = XMLIDA("status");
            return true;
        }

        private bool XMLSampleInfo() {
            return ((mSI.Name = XMLIDA("name")) != "");
        }

        /// <summary>
        /// Reads one game or machine element: flags come from its attributes, then child elements
        /// are read until the end tag named id. Description, year and manufacturer go through
        /// XMLIDE, which leaves the reader on their end tags, so the check below only ends on the
        /// game's own end tag. As in the text layout, the game is added only when c shows something
        /// was kept.
        /// </summary>
        private bool XMLGameInfo(string id) {

            int c = 0;

            mGI.Clear("", false);

            if ((mGI.Name = mXR.GetAttribute("name")) == "") return false;

            mGI.IsBIOS = XMLIDA("isbios");
            mGI.IsDevice = XMLIDA("isdevice");
            mGI.IsMechanical = XMLIDA("ismechanical");
            mGI.CloneOf = XMLIDA("cloneof");
            mGI.ROMOf = XMLIDA("romof");
            mGI.SampleOf = XMLIDA("sampleof");

            while (mXR.Read()) {
                if (mXR.NodeType == XmlNodeType.Element) {
                    // The element name goes into mDFP.ID, the same field the text parser uses for
                    // its keys.
                    mDFP.ID = mXR.Name;
                    switch (mDFP.ID) {
                        case "description":
                            mGI.Description = XMLIDE();
                            break;
                        case "year":
                            mGI.Year = XMLIDE();
                            break;
                        case "manufacturer":
                            mGI.Manufacturer = XMLIDE();
                            break;
                        case "rom":
                            if (DFInfo.ROM && XMLROMInfo()) AddROM(ref c);
                            break;
                        case "disk":
                            if (DFInfo.Disk && XMLDiskInfo()) AddDisk(ref c);
                            break;
                        case "sample":
                            if (DFInfo.Sample && XMLSampleInfo()) AddSample(ref c);
                            break;
                        default:
                            break;
                    }
                }
                else if (mXR.NodeType == XmlNodeType.EndElement && mXR.Name == id) break;
            }

            if (c > 0) mDFI.AddGame(mGI);

            return true;
        }

        /// <summary>
        /// Reads header child elements into mHI until the end tag named id; unknown children are
        /// ignored and a header without a name is not stored.
        /// </summary>
        private bool XMLHeaderInfo(string id) {

            mHI.Clear("");

            while (mXR.Read()) {
                if (mXR.NodeType == XmlNodeType.Element) {
                    switch (mXR.Name) {
                        case "name":
                            mHI.Name = XMLIDE();
                            break;
                        case "description":
                            mHI.Description = XMLIDE();
                            break;
                        case "category":
                            mHI.Category = XMLIDE();
                            break;
                        case "version":
                            mHI.Version = XMLIDE();
                            break;
                        case "date":
                            mHI.Date = XMLIDE();
                            break;
                        case "author":
                            mHI.Author = XMLIDE();
                            break;
                        case "homepage":
                            mHI.HomePage = XMLIDE();
                            break;
                        case "url":
                            mHI.URL = XMLIDE();
                            break;
                        case "email":
                            mHI.Email = XMLIDE();
                            break;
                        case "comment":
                            mHI.Comment = XMLIDE();
                            break;
                        case "clrmamepro":
                            break;
                    }
                }
                else if (mXR.NodeType == XmlNodeType.EndElement && mXR.Name == id) break;

            }

            if (!string.IsNullOrEmpty(mHI.Name)) mDFI.Header = mHI;

            return true;
        }
        
        /// <summary>
        /// Finds the root element named after DocType, takes its build attribute, then hands game,
        /// machine and header elements to their readers. DocType was lowercased in DataFileInfo and
        /// element names compare case-sensitively, so a root name with capitals is not matched and
        /// nothing is read. A malformed document ends with false and the XmlException message in
        /// error.
        /// </summary>
        private bool XMLRead(Stream stream, out string error) {
            try {
                
                error = null;

                mPS = new ProgressStream(stream);
                mPS.ProgressChanged += delegate (object o, ProgressChangedEventArgs e){
                    OnProgress(mPS.Progress);
                };
                
                mXR = XmlReader.Create(mPS, mXRS);

                while (mXR.Read()) {
                    if (mXR.NodeType == XmlNodeType.Element && mXR.Name == DFInfo.DocType) {

                        mDFI.Build = XMLIDA("build");

                        // This loop runs to the end of the document, after which the outer Read
                        // also returns false.
                        while (mXR.Read()) {
                            if (mXR.NodeType == XmlNodeType.Element) {
                                mDFP.IDX = mXR.Name;
                                switch (mDFP.IDX) {
                                    case "game":
                                        XMLGameInfo("game");
                                        break;
                                    case "machine":
                                        XMLGameInfo("machine");
                                        break;
                                    case "header":
                                        XMLHeaderInfo("header");
                                        break;
                                }
                            }
                        }
                    }
                    else if (mXR.NodeType == XmlNodeType.EndElement && mXR.Name == DFInfo.DocType) break;
                }

                OnProgress(100);

                return true;
            }
            catch (XmlException xe) {
                System.Console.WriteLine("Error Message: " + xe.Message);
                error = xe.Message;
                return false;
            }
        }

        #endregion

        #region datfile remove dupes

        /// <summary>
        /// Confirms a SHA1 hit: two entries count as the same unless MD5, CRC or size is set on
        /// both and differs, and a field empty on either side does not count against the match.
        /// ExistMD5 and ExistCRC apply the same rule, each leaving out its own hash.
        /// </summary>
        private bool ExistSHA(DFHash dfhl, DFHash dfh){
            if (!string.IsNullOrEmpty(dfh.MD5) && !string.IsNullOrEmpty(dfhl.MD5) && dfh.MD5 != dfhl.MD5) return false;
            if (!string.IsNullOrEmpty(dfh.CRC) && !string.IsNullOrEmpty(dfhl.CRC) && dfh.CRC != dfhl.CRC) return false;
            if (!string.IsNullOrEmpty(dfh.Size) && !string.IsNullOrEmpty(dfhl.Size) && dfh.Size != dfhl.Size) return false;
            return true;
        }

        private bool ExistMD5(DFHash dfhl, DFHash dfh){
            if (!string.IsNullOrEmpty(dfh.SHA1) && !string.IsNullOrEmpty(dfhl.SHA1) && dfh.SHA1 != dfhl.SHA1) return false;
            if (!string.IsNullOrEmpty(dfh.CRC) && !string.IsNullOrEmpty(dfhl.CRC) && dfh.CRC != dfhl.CRC) return false;
            if (!string.IsNullOrEmpty(dfh.Size) && !string.IsNullOrEmpty(dfhl.Size) && dfh.Size != dfhl.Size) return false;
            return true;
        }

        private bool ExistCRC(DFHash dfhl, DFHash dfh){
            if (!string.IsNullOrEmpty(dfh.SHA1) && !string.IsNullOrEmpty(dfhl.SHA1) && dfh.SHA1 != dfhl.SHA1) return false;
            if (!string.IsNullOrEmpty(dfh.MD5) && !string.IsNullOrEmpty(dfhl.MD5) && dfh.MD5 != dfhl.MD5) return false;
            if (!string.IsNullOrEmpty(dfh.Size) && !string.IsNullOrEmpty(dfhl.Size) && dfh.Size != dfhl.Size) return false;
            return true;
        }

        /// <summary>
        /// Returns true when the entry is new and false when it matches a stored one, tried in
        /// order by SHA1, MD5 and CRC, each confirmed by the other fields, and last by the full
        /// key. The key joins type, size and hashes, e.g. "0\1024|abcd1234/|" for a ROM of size
        /// 1024 with only a CRC. dfh goes by ref into each DFMInfo call, and what those calls leave
        /// in it is what the next comparison sees.
        /// </summary>
        private bool ExistHashInfo(DFHash dfhl, ref DFHash dfh){

            if (DFMInfo.ExistHSHA1(ref dfh)){
                if (ExistSHA(dfhl, dfh)) return false;
            }
            if (DFMInfo.ExistHMD5(ref dfh)){
                if (ExistMD5(dfhl, dfh)) return false;
            }
            if (DFMInfo.ExistHCRC(ref dfh)){
                if (ExistCRC(dfhl, dfh)) return false;
            }
            string s = dfhl.Type + "\\" + dfhl.Size + "|" + dfhl.CRC + "/" + dfhl.MD5 + "|" + dfhl.SHA1;
            if (DFMInfo.ExistHInfo(s, ref dfh.ID)) return false;

            return true;
        }

        private void ProcessDFHI(string ft, string sz, string crc, string md5, string sha){
            DFHash dfh = new DFHash();
            dfh.ID = "";
            dfh.Type = ft;
            dfh.Size = sz;
            dfh.CRC = crc.ToLower();
            dfh.MD5 = md5.ToLower();
            dfh.SHA1 = sha.ToLower();
            string s = dfh.Type + "\\" + dfh.Size + "|" + dfh.CRC + "/" + dfh.MD5 + "|" + dfh.SHA1;
            DFMInfo.ExistHInfo(s, ref dfh.ID);
            DFMInfo.ExistHSHA1(ref dfh);
            DFMInfo.ExistHMD5(ref dfh);
            DFMInfo.ExistHCRC(ref dfh);
        }

		/// <summary>
		/// Splits a name at its last dot and returns true when there is one: "a.bin" gives a and
		/// bin, "a" gives a and "" with false, and "a." gives a and "" with true.
		/// </summary>
		private bool FileDataInfo(string data, ref string name, ref string ext) {

			int i = data.LastIndexOf(".") + 1;
			int j = data.Length - i;

			name = data;
			ext = "";
			if (i > 0) {
				name = data.Substring(0, i - 1);
				ext = data.Substring(i, j);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Makes the disk name unique within the game by putting a number before the extension: if
		/// a.bin is taken, a1.bin is tried, then a2.bin, and so on; a name without a dot becomes
		/// a1. Names compare lowercased, but the new name keeps the original case. ROM and disk
		/// names share the per-game table in DFMInfo.HFile, and the chosen name is recorded there.
		/// </summary>
		private void ExistDiskName(string game, ref DiskInfo di) {

			Hashtable h = new Hashtable();
			int i = 0;
			string s = di.Name.ToLower();
			string n = "", e = "";
			bool r = FileDataInfo(di.Name,ref n, ref e);
			string p = n.ToLower(), f = e.ToLower();

			DFMInfo.ExistHFile(game, ref h, true);
			while (h.Contains(s)) {
				i++;
				s = p + i.ToString() + (r ? "." : "") + f;
			}
			if (i > 0) {
				di.Name = n + i.ToString() + (r ? "." : "") + e;
			}
			h.Add(s, null);
			DFMInfo.HFile[game] = h;
		}

		/// <summary>
		/// Same numbering as ExistDiskName, applied to ROM names.
		/// </summary>
		private void ExistROMName(string game, ref ROMInfo ri) {

			Hashtable h = new Hashtable();
			int i = 0;
			string s = ri.Name.ToLower();
			string n = "", e = "";
			bool r = FileDataInfo(ri.Name, ref n, ref e);
			string p = n.ToLower(), f = e.ToLower();

			DFMInfo.ExistHFile(game, ref h, true);
			while (h.Contains(s)) {
				i++;
				s = p + i.ToString() + (r ? "." : "") + f;
			}
			if (i > 0) {
				ri.Name = n + i.ToString() + (r ? "." : "") + e;
			}
			h.Add(s, null);
			DFMInfo.HFile[game] = h;
		}

		/// <summary>
		/// When RemoveDupes is set, merges games of the same name and drops repeated entries. A
		/// game whose lowercased name was already seen is folded into the first one: its new ROMs
		/// and disks are renamed and added there, and the game is removed. Any other game keeps
		/// only entries with new hashes, renamed where names clash, and is removed if no ROM or
		/// disk is left. Hash tables are cleared before and after.
		/// </summary>
		private void DataRemoveDupes(){

			if (!DFInfo.RemoveDupes) return;
            if (mDFI.Game == null) {
                return;
            }

            DFMInfo.ClearHash(false);

			int t = mDFI.Game.Count;
			int h, d = 0, s = 0;
			string n = "";
			int i = 0;
			string a = "";
			bool b = false;
			DFHash dfh;
			DFHash dfhl;

			// On each removal p and t step back so the next game is not skipped; removals happen
			// only at p, so an index i found for an earlier game stays valid.
			for (int p = 0; p < t; p++){
				n = mDFI.Game[p].Name.ToLower();
				i = p;
				b = false;
				a = p.ToString();
                // a goes in as this game's position; on a hit, what comes back is parsed as the
                // index of the game that receives the entries.
                if (DFMInfo.ExistHGame(n, ref a)) {
                    i = int.Parse(a);
					b = true;
				}

                if (b) {
					h = d = mDFI.Game[p].ROM.Count;
					for (int k = 0; k < h; k++) {
						ROMInfo ri = mDFI.Game[p].ROM[k];

						// Hashes are lowercased so keys and comparisons ignore case; fields filled
						// by the parsers here are "" when missing, not null.
						dfhl.ID = ""; dfhl.Type = "0";
						dfhl.Size = ri.Size; dfhl.CRC = ri.CRC.ToLower(); dfhl.MD5 = ri.MD5.ToLower(); dfhl.SHA1 = ri.SHA1.ToLower();

						dfh.ID = dfhl.ID; dfh.Type = dfhl.Type; 
						dfh.Size = dfhl.Size; dfh.CRC = dfhl.CRC; dfh.MD5 = dfhl.MD5; dfh.SHA1 = dfhl.SHA1; 
						if (ExistHashInfo(dfhl, ref dfh)){
							ExistROMName(n, ref ri);
							mDFI.Game[i].AddROM(ri);
						}
						
						// Every entry leaves the duplicate game, kept or not; k and h step back
						// because Remove shifts the list.
						mDFI.Game[p].ROM.Remove(ri); k--; h--;
					}

					s = h = mDFI.Game[p].Disk.Count;
					for (int k = 0; k < h; k++){
						DiskInfo di = mDFI.Game[p].Disk[k];
			
						// Disks use type 1 and leave size and CRC empty, so only MD5 and SHA1
						// decide.
						dfhl.ID = ""; dfhl.Type = "1"; 
						dfhl.Size = ""; dfhl.CRC = ""; dfhl.MD5 = di.MD5.ToLower(); dfhl.SHA1 = di.SHA1.ToLower();
						
						dfh.ID = dfhl.ID; dfh.Type = dfhl.Type; 
						dfh.Size = dfhl.Size; dfh.CRC = dfhl.CRC; dfh.MD5 = dfhl.MD5; dfh.SHA1 = dfhl.SHA1; 
						if (ExistHashInfo(dfhl, ref dfh)){
							ExistDiskName(n, ref di);
							mDFI.Game[i].AddDisk(di);
						}

						mDFI.Game[p].Disk.Remove(di); k--; h--;
					}

					// The duplicate game is dropped together with its samples.
					mDFI.Game.RemoveAt(p);
					p--;
					t--;
				} else {
					// Here d and s count what remains, for the emptiness check below.
					d = mDFI.Game[p].ROM.Count;
					for (int k = 0; k < d; k++){
						ROMInfo ri = mDFI.Game[p].ROM[k];
			
						dfhl.ID = ""; dfhl.Type = "0"; 
						dfhl.Size = ri.Size; dfhl.CRC = ri.CRC.ToLower(); dfhl.MD5 = ri.MD5.ToLower(); dfhl.SHA1 = ri.SHA1.ToLower();

						dfh.ID = dfhl.ID; dfh.Type = dfhl.Type; 
						dfh.Size = dfhl.Size; dfh.CRC = dfhl.CRC; dfh.MD5 = dfhl.MD5; dfh.SHA1 = dfhl.SHA1; 
						// Kept entries are renamed within this game; entries whose hashes were
						// seen earlier are removed.
						if (ExistHashInfo(dfhl, ref dfh)){
							ExistROMName(n, ref ri);
						} else { 
							mDFI.Game[p].ROM.Remove(ri); k--; d--;
						}
					}

					s = mDFI.Game[p].Disk.Count;
					for (int k = 0; k < s; k++){
						DiskInfo di = mDFI.Game[p].Disk[k];
			
						dfhl.ID = ""; dfhl.Type = "1";
						dfhl.Size = ""; dfhl.CRC = ""; dfhl.MD5 = di.MD5.ToLower(); dfhl.SHA1 = di.SHA1.ToLower();

						dfh.ID = dfhl.ID; dfh.Type = dfhl.Type; 
						dfh.Size = dfhl.Size; dfh.CRC = dfhl.CRC; dfh.MD5 = dfhl.MD5; dfh.SHA1 = dfhl.SHA1; 
						if (ExistHashInfo(dfhl, ref dfh)){
							ExistDiskName(n, ref di);
						} else { 
							mDFI.Game[p].Disk.Remove(di); k--; s--;
						}
					}

					// Samples are not counted, so a game holding only samples is removed at this
					// point, and its name is freed so that a later game of that name is kept.
					if (d + s == 0){
						DFMInfo.HGame.Remove(n);
						mDFI.Game.RemoveAt(p);
						p--;
						t--;
					}
				}
			}

			DFMInfo.ClearHash(false);
		}

        #endregion

        #region datfile sort

        /// <summary>
        /// Sorts the games, then each game's disks, ROMs and samples, by their types' default
        /// ordering; lists of one entry are left as they are.
        /// </summary>
        private void DataSort() {
            if (mDFI.Game == null) return;
            mDFI.Game.Sort();
            int t = mDFI.Game.Count;
            for (int p = 0; p < t; p++) {
                if (mDFI.Game[p].Disk.Count > 1) mDFI.Game[p].Disk.Sort();
                if (mDFI.Game[p].ROM.Count > 1) mDFI.Game[p].ROM.Sort();
                if (mDFI.Game[p].Sample.Count > 1) mDFI.Game[p].Sample.Sort();
            }
        }

        #endregion

        #region read process

        /// <summary>
        /// Reads one data file into mDFI and returns the parser's result. With clear false, new
        /// games are added to what earlier calls left, yet TotalSize restarts at zero, so it covers
        /// only this stream. The stream must be seekable, since Position is reset before sniffing
        /// and again before parsing. dfi and CloseInfo are handled in finally, on every return and
        /// exception path.
        /// </summary>
        public bool Process(Stream stream, out DataFileInfo dfi, out string error, bool clear = true) {

            try {
                
                error = null;

                // With no content type selected nothing would be kept, so no read happens; dfi
                // still gets mDFI.
                if (!DFInfo.Disk && !DFInfo.ROM && !DFInfo.Sample) return false;
                
                if (clear) {
                    mDFI.Clear(null, false);
                    GC.Collect();
                }

                DFInfo.TotalSize = 0;
                stream.Position = 0;
                // -1 covers an empty stream and XML without a readable DOCTYPE line.
                if (DataFileInfo(stream) == -1) return false;
                stream.Position = 0;

                if (DFInfo.IsXML)
                    mDFP.Result = XMLRead(stream, out error);
                else 
                    mDFP.Result = NFORead(stream);

                // Duplicate removal and sorting run even when the parser returned false, on
                // whatever was read.
                DataRemoveDupes();

                if (DFInfo.Sort && mDFI != null) 
                    DataSort();
                
                return mDFP.Result;
            }
            catch (ObjectDisposedException ode) {
                error = null;
                System.Console.WriteLine("Process Message: " + ode.Message);
                if (mDFI != null) mDFI.Clear(null, false);
                return false;
            }
            finally {
                // dfi is this instance's own mDFI, so later calls and Dispose act on the object
                // the caller holds. StreamReader.Close also closes the stream it reads, so the
                // caller's stream may be closed once this returns.
                dfi = mDFI;
                CloseInfo();
            }
        }

        /// <summary>
        /// Keeps the file in mFS so CloseInfo closes it after the read; a missing file throws here,
        /// before the inner Process runs.
        /// </summary>
        public bool Process(string file, out DataFileInfo dfi, out string error) {
            mFS = new FileStream(file, FileMode.Open, FileAccess.Read);
            return (Process(mFS, out dfi, out error));
        }

        /// <summary>
        /// Wraps the bytes in mMS, which CloseInfo closes after the read.
        /// </summary>
        public bool Process(byte[] data, out DataFileInfo dfi, out string error) {
            mMS = new MemoryStream(data);
            return (Process(mMS, out dfi, out error));
        }

        #endregion

        #region constructor - destructor

        /// <summary>
        /// On the first call with disposing true, closes and nulls the readers and streams, clears
        /// and drops the result and scratch records, and clears DFInfo's hash data; mDisposed makes
        /// later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing) {
            
            if (!mDisposed) {
                
                if (disposing) {

                    CloseInfo(true);

                    if (mDFI != null) { 
                        mDFI.Clear(null, true);
                        mDFI = null;
                    }
                    
                    if (mHI != null) {
                        mHI.Clear(null);
                        mHI = null;
                    }

                    if (mGI != null) {
                        mGI.Clear(null, true);
                        mGI = null;
                    }

                    if (mRI != null) {
                        mRI.Clear(null);
                        mRI = null;
                    }

                    if (mDI != null) {
                        mDI.Clear(null);
                        mDI = null;
                    }

                    if (mSI != null) {
                        mSI.Clear(null);
                        mSI = null;
                    }

                    if (mD != null) {
                        mD.Clear();
                        mD = null;
                    }

                    if (mXRS != null) mXRS = null;

                    DFInfo.ClearHashInfo(true);
                }
                mDisposed = true;
            }
        }

        private bool mDisposed = false;

        /// <summary>
        /// clear false skips DFInfo.ClearHashInfo, leaving whatever DFInfo already holds; the
        /// result and the busy and cancel flags are reset either way.
        /// </summary>
        public DataFileRead(bool clear = true){

            if (clear) DFInfo.ClearHashInfo(false);
            mDFI.Clear(null, false);
            mDFP.IsBusy = false;
            mDFP.Cancel = false;
            // XmlReaderSettings defaults to DtdProcessing.Prohibit, which throws an XmlException
            // on the DOCTYPE line that every XML input here carries; Ignore lets the reader pass
            // it.
            mXRS.DtdProcessing = DtdProcessing.Ignore;
            mXRS.ValidationType = ValidationType.None;
        }

        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
