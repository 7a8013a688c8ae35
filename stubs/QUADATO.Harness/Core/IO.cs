// Stand-in for the host application's file-system helpers (QUADATO.Harness.IO).
using System;
using System.IO;
using QUADATO.Harness.ProjectCore;

namespace QUADATO.Harness.IO
{
    /// <summary>The rules of the file system that holds a folder.</summary>
    public class FILE_SYSTEM
    {
        public char[] InvalidFileNameChars { get; } = Path.GetInvalidFileNameChars();
        public int MaxFileNameLength { get; } = 255;
    }

    public static class FlexIOBase
    {
        public static bool FileExists(string path) => File.Exists(path);
        public static string BuildPath(string folder, string file) => Path.Combine(folder, file);
        public static string GetParentPath(string path) => Path.GetDirectoryName(path);
        public static FILE_SYSTEM GetFileSystem(string location) => new FILE_SYSTEM();

        public static bool IsValidFileName(string name, FILE_SYSTEM fs)
        {
            fs = fs ?? new FILE_SYSTEM();
            return !string.IsNullOrEmpty(name) && name != "." && name != ".." && name.Length <= fs.MaxFileNameLength
                && name.IndexOfAny(fs.InvalidFileNameChars) < 0;
        }
    }

    public static class IOUtils
    {
        /// <summary>Really writes, reads back and removes a file in the current project's folder.</summary>
        public static bool HpdCanReadWrite(out string message)
        {
            string folder = FlexProject.CurrentProject?.Location;
            string probe = Path.Combine(folder ?? Path.GetTempPath(), ".rw-check-" + Guid.NewGuid().ToString("N"));
            try
            {
                File.WriteAllText(probe, "rw");
                bool ok = File.ReadAllText(probe) == "rw";
                File.Delete(probe);
                message = ok ? string.Empty : "The project folder cannot be read back: " + folder;
                return ok;
            }
            catch (Exception ex)
            {
                message = "The project folder cannot be written: " + ex.Message;
                return false;
            }
        }
    }
}
