/*
 * Helpers for test inputs: a fresh temporary folder for each call, Intel HEX records with
 * checksums, HEX files closed with an end-of-file record, and repeatable byte patterns. They are
 * imported statically by the test classes.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Tests share the statics of Module1, UDSNavigator, XMLFileOperation and RecentProjects: they run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FenveZa.Tests
{
    static class TestFiles
    {
        public static string NewFolder()
        {
            // A new GUID for each call keeps tests from sharing files.
            string folder = Path.Combine(Path.GetTempPath(), "FenveZa.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        // one Intel HEX record, with its checksum
        public static string Record(int type, int address, params byte[] data)
        {
            // Only the low 16 address bits fit in a record; higher addresses need type 4 records.
            byte[] bytes = new[] { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type }.Concat(data).ToArray();
            // The checksum makes all bytes sum to zero mod 256, so Record(1, 0) is :00000001FF.
            byte checksum = (byte)-bytes.Sum(b => b);
            return ":" + string.Concat(bytes.Concat(new[] { checksum }).Select(b => b.ToString("X2"))) + "\n";
        }

        // data records from address on, 16 bytes each
        public static string Records(int address, byte[] data)
        {
            // 600 bytes make (600 + 15) / 16 = 38 records, the last holding 8 bytes.
            return string.Concat(Enumerable.Range(0, (data.Length + 15) / 16).Select(i => Record(0, address + 16 * i, data.Skip(16 * i).Take(16).ToArray())));
        }

        public static string Write(string folder, string name, params string[] records)
        {
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, string.Concat(records) + Record(1, 0));
            return path;
        }

        public static byte[] Bytes(int count, int seed)
        {
            // The byte cast wraps i * 7, and seed shifts the start: Bytes(3, 1) gives 7, 14, 21.
            return Enumerable.Range(seed, count).Select(i => (byte)(i * 7)).ToArray();
        }
    }
}
