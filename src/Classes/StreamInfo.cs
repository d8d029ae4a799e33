using System.IO;

namespace Classes
{
    public static class StreamInfo
    {
        public static void SaveToFile(string file, byte[] data)
        {
            // File.Create overwrites an existing file. Both handles are closed even if the write
            // fails.
            using (FileStream fsT = File.Create(file)) using (BinaryWriter bwT = new BinaryWriter(fsT))
                bwT.Write(data);
        }
        public static void SaveToFile(string file, string info)
        {
            // Uses the system ANSI code page, so characters outside it are lost.
            SaveToFile(file, System.Text.Encoding.Default.GetBytes(info));
        }
    }
}
