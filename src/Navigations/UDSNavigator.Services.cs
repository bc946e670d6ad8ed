/*
 * Runs the UDS services described by <Services> XML nodes. Request builds the bytes from the
 * node's SID and Data, putting in the current block's address and length and the next CRC.
 * Exchange sends them and waits through response-pending answers, and Report posts positive or
 * negative under the node's Service_Name. 34H stores the block length that 36H then uses to send
 * the current block's file, so 34H must come first. The CRC list indices advance with every CRC
 * placeholder used.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using FlasherDataModels;

namespace UDSClientAccess
{
    public class PreProgrammingFailedException : Exception { }

    public class DataBlockProgrammingFailedException : Exception { }

    public class PostProgrammingFailedException : Exception { }

    /* The UDS services that programming() runs, each from its <Services> node */
    public partial class UDSNavigator
    {
        private const uint P2_TIMEOUT = 5000;

        /// <summary>
        /// This service and the next seven use nothing from the answer: each sends the request
        /// built from its node and returns only positive or negative.
        /// </summary>
        private UDSResponse SERVICE_10(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_11(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_28(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_31(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_37(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_3E(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_85(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_2E(ref XmlDocument service) { return Service(service, Request(service), out _); }

        private UDSResponse SERVICE_22(ref XmlDocument service)
        {
            byte[] answer;
            UDSResponse response = Service(service, Request(service), out answer);
            // Skipping three bytes drops 62 and the two identifier bytes, so in the tests 62 F1 99
            // 20 26 shows as "Data Read: 20 26".
            if (response == UDSResponse.UDS_POSITIVE_RESPONSE)
                raise_InformationBox("Data Read: " + Hex(answer, 3));
            return response;
        }

        /* Security access: the seed asked for with Data's sub-function, the key (the seed under AES) sent with the next one */
        private UDSResponse SERVICE_27(ref XmlDocument service)
        {
            byte[] seed;
            // The answer is 67, the sub-function and the seed, and bytes 2 to 17 are encrypted; a
            // negative answer ends the service before any key is made.
            if (Service(service, Request(service), out seed) != UDSResponse.UDS_POSITIVE_RESPONSE)
                return UDSResponse.UDS_NEGATIVE_RESPONSE;
            XmlNode iv = service.SelectSingleNode("//IV");
            string key = AESHelper.Encrypt(seed.Skip(2).Take(16).ToArray(), service.SelectSingleNode("//Key").InnerText, iv != null ? iv.InnerText : "00000000000000000000000000000000");
            // The key goes out under the next sub-function: a seed asked for with 11 arrives as 67
            // 11 and is answered as 27 12. The second answer decides the result.
            return Service(service, AESHelper.StringToByteArray("27" + (seed[1] + 1).ToString("X2") + key), out seed);
        }

        /* Request download: the answer's maxNumberOfBlockLength sets the size of the 36H blocks */
        private UDSResponse SERVICE_34(ref XmlDocument service)
        {
            byte[] answer;
            UDSResponse response = Service(service, Request(service), out answer);
            if (response == UDSResponse.UDS_POSITIVE_RESPONSE)
            {
                data_length_36 = 0;
                // The high nibble of answer[1] counts the length bytes that follow, so 74 20 0F FA
                // gives two bytes and 0x0FFA = 4090. With more than two bytes the ushort keeps
                // only the value of the last two.
                for (int i = 0; i < answer[1] >> 4; i++)
                    data_length_36 = (ushort)(data_length_36 << 8 | answer[2 + i]);
            }
            return response;
        }

        /* Transfer data: the current block's file in blocks of data_length_36 - 2 bytes, until done or aborted */
        private UDSResponse SERVICE_36(ref XmlDocument service)
        {
            byte[] code = File.ReadAllBytes(file_path), answer;
            byte counter = 0;
            UDSResponse response = UDSResponse.UDS_POSITIVE_RESPONSE;
            raise_ProcessingResults(service.SelectSingleNode("//Service_Process_Name")?.InnerText);
            // With data_length_36 = 258 each block carries 256 bytes, so 600 bytes go as 256, 256
            // and 88 with progress 42, 85 and 100. A code_length of zero sends nothing and reports
            // positive.
            for (int sent = 0; sent < code_length && response == UDSResponse.UDS_POSITIVE_RESPONSE; sent += data_length_36 - 2)
            {
                if (Module1.abortRequested)
                    return Report(service, UDSResponse.UDS_NEGATIVE_RESPONSE);
                // The counter starts at 1 and wraps from 255 to 0; the ECU must echo it in
                // answer[1], or the block counts as failed and the loop stops.
                counter++;
                byte[] request = new byte[2 + Math.Min(data_length_36 - 2, code_length - sent)];
                request[0] = 0x36;
                request[1] = counter;
                Array.Copy(code, sent, request, 2, request.Length - 2);
                response = Exchange(request, out answer);
                if (response == UDSResponse.UDS_POSITIVE_RESPONSE && (answer.Length < 2 || answer[1] != counter))
                    response = UDSResponse.UDS_NEGATIVE_RESPONSE;
                Progress = (int)((sent + request.Length - 2) * 100L / code_length);
                raise_ProgressChanged();
            }
            return Report(service, response);
        }

        /* The request of a <Services> node: its SID and Data, where ADDRESS, LENGTH and CRC stand for the current block's */
        private byte[] Request(XmlDocument service)
        {
            // A quoted SID such as "34H" becomes 34; without a Data node only the SID is sent.
            string data = service.SelectSingleNode("//SID").InnerText.Trim('"').TrimEnd('H') + service.SelectSingleNode("//Data")?.InnerText;
            // Address 0x4000 and length 600 turn 31 01 FF 00 ADDRESS LENGTH into 31 01 FF 00 00 00
            // 40 00 00 00 02 58 once the spaces are removed.
            data = data.Replace("ADDRESS", code_address.ToString("X8")).Replace("LENGTH", code_length.ToString("X8"));
            if (data.Contains("CRC"))
            {
                bool crc16 = int.Parse(sProj.SelectSingleNode("//Checksum/CRC").InnerText) == 16;
                // Each request with CRC takes the next list entry, so the CRC services must run in
                // the lists' block order. CRC16 gives four hex digits, CRC32 eight.
                data = data.Replace("CRC", crc16 ? CRC16List[CRC_16_INDEX++].ToString("X4") : CRC32List[CRC_32_INDEX++].ToString("X8"));
            }
            return AESHelper.StringToByteArray(Regex.Replace(data, @"\s", ""));
        }

        private UDSResponse Service(XmlDocument service, byte[] request, out byte[] answer)
        {
            raise_ProcessingResults(service.SelectSingleNode("//Service_Process_Name")?.InnerText);
            return Report(service, Exchange(request, out answer));
        }

        private UDSResponse Report(XmlDocument service, UDSResponse response)
        {
            raise_InformationBox(service.SelectSingleNode("//Service_Name")?.InnerText + (response == UDSResponse.UDS_POSITIVE_RESPONSE ? ": Positive Response" : ": Negative Response"));
            return response;
        }

        /* Sends one request to the physical CAN ID and waits for its answer; 7F SID 78 (response pending) waits on */
        private UDSResponse Exchange(byte[] request, out byte[] answer)
        {
            raise_TraceBox("Tx: " + Hex(request, 0), (ushort)request.Length);
            Module1.Send_Data_I15765_Physical_CAN_ID(request, request.Length);
            do
            {
                answer = Module1.Read_Data_I15765(P2_TIMEOUT);
                if (answer == null)
                {
                    raise_TraceBox("Rx: no answer", 0);
                    return UDSResponse.UDS_NEGATIVE_RESPONSE;
                }
                raise_TraceBox("Rx: " + Hex(answer, 0), (ushort)answer.Length);
            } while (answer.Length == 3 && answer[0] == 0x7F && answer[1] == request[0] && answer[2] == 0x78);
            // A positive answer starts with the SID plus 40H, for example 50 for 10; 7F 10 12 and
            // an empty answer are negative.
            return answer.Length > 0 && answer[0] == request[0] + 0x40 ? UDSResponse.UDS_POSITIVE_RESPONSE : UDSResponse.UDS_NEGATIVE_RESPONSE;
        }

        private static string Hex(byte[] bytes, int from)
        {
            return string.Join(" ", bytes.Skip(from).Select(b => b.ToString("X2")));
        }
    }
}
