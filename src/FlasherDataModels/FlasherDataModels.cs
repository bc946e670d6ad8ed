using System.Collections.Generic;

namespace FlasherDataModels
{
    /* One data block of a loaded HEX file, as HexFile_FO hands it to the flasher */
    public struct Datablocks
    {
        public string path;
        public string Type;
        public int segmentNo;
        public uint startAddress;
        public uint total_length;
    }

    public enum UDSResponse
    {
        UDS_POSITIVE_RESPONSE,
        UDS_NEGATIVE_RESPONSE,
        PROGRAMMING_SUCCESS,
        PROGRAMMING_FAILED
    }

    /* A project's CAN settings and programming files (.sProj) */
    public class CanDeviceSettingsAttributes
    {
        public string XML_PROJECT_FILE_PATH;
        public string BaudRate;
        public string PhysicalCANID;
        public string FunctionalCANID;
        public string ResponseCANID;
        public string sec_dll_path;
        public Dictionary<string, DataBlockAttributes> Datablocksettings;
    }

    public class DataBlockAttributes
    {
        public bool Select;
        public string Type;
        public string Datablock;
        public string Checksum;
        public string Signature;
        public string Path;
    }
}
