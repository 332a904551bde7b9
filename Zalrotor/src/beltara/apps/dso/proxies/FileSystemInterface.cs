/*
 * Groups file and directory operations on one object. The current directory and two warning states
 * are string properties, and directory contents come back as an ArrayList. File contents move in
 * and out as MemoryStream objects through read and write.
 */
using System.IO;
using System.Collections;

namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of FileSystemProxy class.
    /// </summary>
    public interface FileSystemInterface
    {

        string Cwd { get; set; }
        string DelwarnState { get; set; }
        ArrayList Dir { get; }
        int Freespace { get; }
        string OverwriteState { get; set; }
        void copy(string source, string destination);
        /// <summary>
        /// crc16 returns a short, the same type isAppCRCValid takes as its second argument, so a
        /// value from one can be passed straight to the other.
        /// </summary>
        short crc16(string path);
        void delete(string filepath);
        void format(string drive);
        bool isAppCRCValid(string path, short crc);
        void mkdir(string dirpath);
        void print(string filepath, string port);
        MemoryStream read(string filepath);
        void rename(string oldfilepath, string newfilepath);
        void rmdir(string dirpath);
        void write(string filepath, MemoryStream data);
        void verifyProxyCommands();

    }
}
