using System.IO;

namespace Classes
{
    public static class StreamInfo
    {
        public static void SaveToFile(string file, byte[] data)
        {
            // File.Create overwrites an existing file. A write error leaves both handles open.
            FileStream fsT = File.Create(file); BinaryWriter bwT = new BinaryWriter(fsT);
            bwT.Write(data); bwT.Close(); fsT.Close();
        }
        public static void SaveToFile(string file, string info)
        {
            // Uses the system ANSI code page, so characters outside it are lost.
            SaveToFile(file, System.Text.Encoding.Default.GetBytes(info));
        }
    }
}
