namespace Classes
{
    /// <summary>
    /// Working state of one read by DataFileRead or DataListRead: Count and Size feed the
    /// progress, Data and Pos walk the current text line, ID and IDX hold the element names.
    /// </summary>
    public struct DataFileProcess
    {
        public bool IsBusy, Cancel, Result;
        public long Count, Size;
        public int Progress, Pos;
        public string Data, ID, IDX;
    }

    public delegate void DFIProgressHandler(int percent);
    public delegate void DFIStatusHandler(string data);
    public delegate void DLIProgressHandler(int percent);
    public delegate void DLIStatusHandler(string data);

    /// <summary>
    /// One ROM (Type "0") or disk (Type "1") hash record for dupe removal and the catalog lookup.
    /// </summary>
    public struct DFHash
    {
        public string ID, Type, Size, CRC, MD5, SHA1;
    }

    /// <summary>
    /// The catalog shown in the main window: datafiles or software lists.
    /// </summary>
    public enum DFType { DataFile, SoftwareList }

    public enum DFProcess { LSave }

    /// <summary>
    /// What DataListSave asks to be written: ID1 is the target version, ID2 the source, Folder
    /// where the files go, and one switch for each kind of file.
    /// </summary>
    public struct DFSave
    {
        public DFProcess Process;
        public string ID1, ID2, Folder;
        public bool SDA, SDR, SDD, SDI, SUA, SUR, SUD, SUI, SRA, SRR, SRD, SRI;
    }

    public enum DFHeader { Yes }

    public enum DBFile { MAME, MESS, NonMAME }

    public enum DBMode { DF, SL }
}
