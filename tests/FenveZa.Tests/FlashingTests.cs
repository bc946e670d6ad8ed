/*
 * Tests flashing end to end. Each test writes a .sProj project with pre-, data-block, post- and
 * fail-procedures and turns byte arrays into HEX files loaded through HexFile_FO. It then runs
 * UDSNavigator.UDSCore and checks the trace, the process results and the information messages it
 * raised. Requests and answers are parsed back from the "Tx:" and "Rx:" trace lines, so frames are
 * compared byte for byte: block counters, the data's CRC32 and the AES key sent for the seed.
 * Further tests cover a CRC16 project, an ECU refusal, an unreadable checksum setting, a
 * disconnect, AESHelper and TimeKeeper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using FlasherDataModels;
using UDSClientAccess;
using Xunit;
using static FenveZa.Tests.TestFiles;

namespace FenveZa.Tests
{
    // Flashing against the J2534 stand-in (stubs/setup.sh registers it)
    public class FlashingTests
    {
        /// <summary>
        /// Hex AES key written into the 27H node; ProjectIsFlashedAndValidated rebuilds the
        /// expected key from this same text.
        /// </summary>
        const string Key = "2B7E151628AED2A6ABF7158809CF4F3C";

        /// <summary>
        /// Service_Name becomes "&lt;sid&gt; Service", so reports read like "10H Service: Negative
        /// Response"; extra appends nodes such as &lt;Key&gt; inside the node.
        /// </summary>
        static string Service(string sid, string data, string extra = "")
        {
            return "<Services><SID>" + sid + "</SID><Service_Name>" + sid + " Service</Service_Name><Service_Process_Name>" + sid
                + " Process</Service_Process_Name><Data>" + data + "</Data>" + extra + "</Services>";
        }

        /// <summary>
        /// session is the 10H request's Data, and crc picks 16 or 32 for the CRC placeholder. The
        /// APP block's 31H and 34H carry ADDRESS and LENGTH, and the last 31H carries CRC.
        /// Post-programming writes F1 99 as 20 26 and reads it back, and the fail procedure sends
        /// 11 01.
        /// </summary>
        static string Project(string session = "02", int crc = 32)
        {
            return "<Project><Communication><BuadRate>500000</BuadRate><PhysicalCANID>7E0</PhysicalCANID><FunctionalCANID>7DF</FunctionalCANID>"
                + "<ResponseCANID>7E8</ResponseCANID></Communication><Checksum><Used>True</Used><CRC>" + crc + "</CRC></Checksum>"
                + "<Perodic_Tester_Present>True</Perodic_Tester_Present><SupportedDatablockTypes><Type>APP</Type></SupportedDatablockTypes>"
                + "<PreProgrammingProcedure>" + Service("10H", session) + Service("27H", "11", "<Key>" + Key + "</Key>") + "</PreProgrammingProcedure>"
                + "<DataBlockProgrammingProcedure><DataBlock Name=\"APP\">" + Service("31H", "01 FF 00 ADDRESS LENGTH") + Service("34H", "00 44 ADDRESS LENGTH")
                + Service("36H", "") + Service("37H", "") + Service("31H", "01 02 02 CRC") + "</DataBlock></DataBlockProgrammingProcedure>"
                + "<PostProgrammingProcedure>" + Service("2EH", "F1 99 20 26") + Service("22H", "F1 99") + "</PostProgrammingProcedure>"
                + "<FailProgrammingProcedure>" + Service("11H", "01") + "</FailProgrammingProcedure></Project>";
        }

        class Run
        {
            /// <summary>
            /// Trace gets TraceBox messages, Results gets ProcessingResults and Information gets
            /// InformationBox.
            /// </summary>
            public List<string> Trace = new List<string>(), Results = new List<string>(), Information = new List<string>();

            // the bytes of the requests (Tx) or answers (Rx) that start with the given bytes
            public List<byte[]> Frames(string start)
            {
                // Substring(4) drops the "Tx: " or "Rx: " prefix and each space-separated pair is
                // parsed as a hex byte; "Tx: 36" matches every transfer request.
                return Trace.Where(t => t.StartsWith(start)).Select(t => t.Substring(4).Split(' ').Select(b => Convert.ToByte(b, 16)).ToArray()).ToList();
            }
        }

        // reads the project and loads its files as the FLASHER window does, then flashes
        static Run Flash(string project, Action<UDSNavigator> prepare, params Tuple<string, byte[]>[] files)
        {
            string folder = NewFolder(), path = Path.Combine(folder, "p.sProj");
            File.WriteAllText(path, project);
            new CANSettings().ReadSettings(new CanDeviceSettingsAttributes { XML_PROJECT_FILE_PATH = path });
            // Flashingfiles is static, so it is replaced on each run to keep blocks of earlier
            // tests out.
            UDSNavigator.Flashingfiles = new Dictionary<string, List<Datablocks>>();
            foreach (Tuple<string, byte[]> file in files)
            {
                List<Datablocks> blocks = new List<Datablocks>();
                // The data starts at 0x4000, which is why the 31 01 FF request carries 00 00 40
                // 00.
                new HexFile_FO().ReadFile(Write(folder, file.Item1 + ".hex", Records(0x4000, file.Item2)), file.Item1, blocks);
                UDSNavigator.Flashingfiles.Add(file.Item1, blocks);
            }
            UDSNavigator navigator = new UDSNavigator();
            Run run = new Run();
            navigator.TraceBox += (message, length) => run.Trace.Add(message);
            navigator.ProcessingResults += message => run.Results.Add(message);
            navigator.InformationBox += message => run.Information.Add(message);
            // prepare runs after the handlers are attached and before UDSCore, so it can hook
            // further events, as the disconnect test does.
            prepare?.Invoke(navigator);
            navigator.UDSCore(ref path);
            return run;
        }

        /// <summary>
        /// Reflected CRC-32 with polynomial 0xEDB88320, starting from all ones and returned without
        /// a final inversion.
        /// </summary>
        static uint Crc32(byte[] data)
        {
            uint crc = uint.MaxValue;
            foreach (byte b in data)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                    crc = (crc & 1) != 0 ? crc >> 1 ^ 0xEDB88320u : crc >> 1;
            }
            return crc;
        }

        [Fact]
        public void ProjectIsFlashedAndValidated()
        {
            byte[] data = Bytes(600, 3);
            Run run = Flash(Project(), null, Tuple.Create("APP", data));

            Assert.Contains("ECU FLASHED SUCCESSFULLY", run.Results);
            Assert.Contains("ECU VALIDATED SUCCESSFULLY", run.Results);
            Assert.Contains("Data Read: 20 26", run.Information);
            // 600 bytes is 0x258 and the file starts at 0x4000.
            Assert.Equal("31 01 FF 00 00 00 40 00 00 00 02 58", string.Join(" ", run.Frames("Tx: 31 01 FF").Single().Select(b => b.ToString("X2"))));
            List<byte[]> blocks = run.Frames("Tx: 36");
            // 600 bytes go as three 36H blocks counted 1, 2 and 3, and their joined payloads must
            // equal the data with nothing lost or repeated.
            Assert.Equal(new byte[] { 1, 2, 3 }, blocks.Select(b => b[1]));
            Assert.Equal(data, blocks.SelectMany(b => b.Skip(2)));
            // Skip(4) passes over 31 01 02 02. Reverse gives the CRC most significant byte first
            // from BitConverter's little-endian bytes on a little-endian machine.
            Assert.Equal(BitConverter.GetBytes(Crc32(data)).Reverse(), run.Frames("Tx: 31 01 02 02").Single().Skip(4));

            byte[] seed = run.Frames("Rx: 67 11").Single().Skip(2).ToArray();
            Aes aes = Aes.Create();
            aes.Key = Enumerable.Range(0, 16).Select(i => Convert.ToByte(Key.Substring(2 * i, 2), 16)).ToArray();
            // TransformFinalBlock pads 16 bytes of input with a second block under Aes's default
            // PKCS7 padding, and Take(16) drops it. The key is sent under sub-function 12, one
            // past the seed's 11.
            Assert.Equal(aes.CreateEncryptor(aes.Key, new byte[16]).TransformFinalBlock(seed, 0, 16).Take(16), run.Frames("Tx: 27 12").Single().Skip(2));
        }

        [Fact]
        public void Crc16ProjectSendsTheBlocksCrc16AndSkipsUnsupportedTypes()
        {
            // Only APP is a supported type, so the BOOT file is never sent. The expected 29 B1 is
            // the well-known CRC-16/CCITT-FALSE check value of "123456789".
            Run run = Flash(Project("02", 16), null, Tuple.Create("BOOT", Bytes(32, 0)), Tuple.Create("APP", Encoding.ASCII.GetBytes("123456789")));

            Assert.Contains("ECU VALIDATED SUCCESSFULLY", run.Results);
            Assert.Equal("31 01 02 02 29 B1", string.Join(" ", run.Frames("Tx: 31 01 02 02").Single().Select(b => b.ToString("X2"))));
            Assert.Equal(Encoding.ASCII.GetBytes("123456789"), run.Frames("Tx: 36").Single().Skip(2));
        }

        [Fact]
        public void EcuRefusalRunsTheFailProcedure()
        {
            // Session 7F makes the request 10 7F, which is refused with 7F 10 12. No further
            // pre-programming request follows, only the fail procedure's reset; trace lines
            // starting with CRC are left out of the comparison.
            Run run = Flash(Project("7F"), null, Tuple.Create("APP", Bytes(16, 0)));

            Assert.Contains("Rx: 7F 10 12", run.Trace);
            Assert.Contains("10H Service: Negative Response", run.Information);
            Assert.Equal(new[] { "Tx: 10 7F", "Rx: 7F 10 12", "Tx: 11 01", "Rx: 51 01" }, run.Trace.Where(t => !t.StartsWith("CRC")));
            Assert.Contains("Fail", run.Results);
            Assert.DoesNotContain("ECU FLASHED SUCCESSFULLY", run.Results);
        }

        [Fact]
        public void UnreadableChecksumSettingFailsTheRunAndCleansUp()
        {
            // Used set to "Yes" makes the run fail before any request is sent, and the extracted
            // block folder is removed.
            Run run = Flash(Project().Replace("<Used>True</Used>", "<Used>Yes</Used>"), null, Tuple.Create("APP", Bytes(16, 0)));

            Assert.Contains("Fail", run.Results);
            Assert.DoesNotContain(run.Trace, t => t.StartsWith("Tx:"));
            Assert.False(Directory.Exists(HexFile_FO.Folder_path));
        }

        [Fact]
        public void DisconnectStopsTheTransfer()
        {
            // dis_connect runs on the first progress event after block one, and SERVICE_36 checks
            // Module1.abortRequested before each block. One 36H request, a 36H negative report and
            // the fail procedure's 11 01 are expected.
            Run run = Flash(Project(), navigator => navigator.ProgressChanged += UDSNavigator.dis_connect, Tuple.Create("APP", Bytes(600, 0)));

            Assert.Single(run.Frames("Tx: 36"));
            Assert.Contains("36H Service: Negative Response", run.Information);
            Assert.Contains("Fail", run.Results);
            Assert.Contains("Tx: 11 01", run.Trace);
        }

        [Fact]
        public void AesEncryptsOneBlockOnly()
        {
            // NIST SP 800-38A F.2.1, CBC-AES128.Encrypt, first block
            byte[] plaintext = Enumerable.Range(0, 16).Select(i => Convert.ToByte("6bc1bee22e409f96e93d7e117393172a".Substring(2 * i, 2), 16)).ToArray();
            // Encrypt returns one 16-byte block as upper-case hex and throws ArgumentException for
            // 15 bytes.
            Assert.Equal("7649ABAC8119B246CEE98E9B12E9197D", AESHelper.Encrypt(plaintext, Key, "000102030405060708090A0B0C0D0E0F"));
            Assert.Throws<ArgumentException>(() => AESHelper.Encrypt(new byte[15], Key, "000102030405060708090A0B0C0D0E0F"));
        }

        [Fact]
        public void ElapsedTimeReadsAsHoursMinutesSecondsHundredths()
        {
            TimeKeeper.Restart();
            // Just after Restart the time reads as hours:minutes:seconds.hundredths, all with two
            // digits.
            Assert.Matches(new Regex(@"^00:00:\d\d\.\d\d$"), TimeKeeper.GetElapsedTime());
        }
    }
}
