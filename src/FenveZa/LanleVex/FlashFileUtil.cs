/*
 * Parses an Intel HEX text file into a single contiguous byte block. It scans for ':' records and
 * decodes fields from uppercase hex characters. Extended segment and linear address records set a
 * base offset. Data records must follow each other at consecutive addresses. If XMLFileOperation
 * asks for it, Load checks part and hardware number strings at a fixed address inside the block.
 * It then writes the block to a .bin file and records it in dataBlocksList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using FenveZa;

namespace LanleVex
{
    public enum FileOperationError
    {
        NO_ERROR,
        MULTIPLE_BLOCKS,
        PART_NUM_MISMATCH,
        HARDWARE_NUM_MISMATCH,
        GAP_IN_ADDRESS,
        PART_NUM_OR_HARDWARE_NUM_UNAVAILABLE
    }

    public class FileDataBlock
	{
		public uint startAddress;

		public string filepath;

		public uint segment;

		public uint total_length;
    }

    public class FlashFileUtil
	{
        public List<FileDataBlock> dataBlocksList;
        public unsafe static sbyte* first_part_;
        public unsafe static sbyte* first_hardware;
        protected uint TotalLength;

        public bool result;
        public static int creation_of_array = 1;
        public static int to_next_c = 1;
        private static int add_flag_for_num = 0;

        /// <summary>
        /// Points into the byte array only while Load keeps it pinned with fixed.
        /// </summary>
        unsafe sbyte* mappedView;
		private FileOperationError parseResult;
		private uint address;
		private uint offset;
		private uint NextExpectedAddress;

		/// <summary>
		/// Uses byte wraparound to test ranges: ch+208 wraps to ch-'0', so 0..9 means a digit, and
		/// ch+191 wraps to ch-'A', so 0..5 means A-F. For example 'B' (66) gives 257, which wraps
		/// to 1, so the result is 66-55=11. Lowercase letters and any other characters give 0.
		/// </summary>
		private int hexCharToInt(sbyte ch)
		{
			if ((byte)(ch + 208) <= 9u)
			{
				return ch - 48;
			}
			if ((byte)(ch + 191) <= 5u)
			{
				return ch - 55;
			}
			return 0;
		}

		/// <summary>
		/// Reads four hex characters most-significant first, so "1A2F" gives 1&lt;&lt;12 |
		/// 10&lt;&lt;8 | 2&lt;&lt;4 | 15 = 0x1A2F.
		/// </summary>
		private unsafe ushort extractAddress(sbyte* start)
		{
			sbyte b = *start;
			int i;
			if ((byte)(b + 208) <= 9u)
			{
				i = b - 48;
			}
			else if ((byte)(b + 191) <= 5u)
			{
				i = b - 55;
			}
			else
			{
				i = 0;
			}
			b = start[1];
			int j;
			if ((byte)(b + 208) <= 9u)
			{
				j = b - 48;
			}
			else if ((byte)(b + 191) <= 5u)
			{
				j = b - 55;
			}
			else
			{
				j = 0;
			}
			b = start[2];
			int k;
			if ((byte)(b + 208) <= 9u)
			{
				k = b - 48;
			}
			else if ((byte)(b + 191) <= 5u)
			{
				k = b - 55;
			}
			else
			{
				k = 0;
			}
			b = start[3];
			int l;
			if ((byte)(b + 208) <= 9u)
			{
				l = b - 48;
			}
			else if ((byte)(b + 191) <= 5u)
			{
				l = b - 55;
			}
			else
			{
				l = 0;
			}
			return (ushort)((int)i << 12 | (int)j << 8 | (int)k << 4 | l);
		}

		/// <summary>
		/// Reads two hex characters as one byte, high nibble first, so "3C" gives 0x3C; invalid
		/// characters count as 0.
		/// </summary>
		private unsafe byte extractByte(sbyte* start)
		{
			sbyte b = *start;
			int i;
			if ((byte)(b + 208) <= 9u)
			{
                i = b - 48;
			}
			else if ((byte)(b + 191) <= 5u)
			{
				i = b - 55;
			}
			else
			{
				i = 0;
			}
			b = start[1];
			int j;
			if ((byte)(b + 208) <= 9u)
			{
				j = b - 48;
			}
			else if ((byte)(b + 191) <= 5u)
            {
				j = b - 55;
			}
			else
			{
				j = 0;
			}
			return (byte)((int)i << 4 | (int)j);
		}

        public FlashFileUtil()
        {
            dataBlocksList = new List<FileDataBlock>();
            result = false;
            address = 0u;
            offset = 0u;
            NextExpectedAddress = 0u;
        }

		/* Reads an Intel HEX file into one data block and writes the block's bytes to a file in tempFolder */
		public unsafe FileOperationError Load(string hexPath, string tempFolder, string type)
		{
			byte[] text = File.ReadAllBytes(hexPath);
			List<byte> data = new List<byte>();
			uint segment = 0u, blockSegment = 0u;
			bool newAddress = false;
			parseResult = FileOperationError.NO_ERROR;
			fixed (byte* view = text)
			{
				mappedView = (sbyte*)view;
				// Eleven characters is the shortest record: ':' plus length (2), address (4), type
				// (2) and checksum (2). Searching again from i+1 skips any text between records.
				for (int i = Array.IndexOf(text, (byte)':'); i >= 0 && i + 11 <= text.Length; i = Array.IndexOf(text, (byte)':', i + 1))
				{
					sbyte* record = mappedView + i + 1;
					byte length = extractByte(record);
					byte recordType = extractByte(record + 6);
					// An end-of-file record stops parsing, as does a record whose 2*length data
					// characters run past the end of the file; the bytes read so far are kept.
					if (recordType == 1 || i + 11 + 2 * length > text.Length)
					{
						break;
					}
					if (recordType == 2 || recordType == 4)
					{
						uint previous = offset;
						segment = extractAddress(record + 8);
						// Type 2 is a segment base (value times 16) and type 4 sets the upper 16
						// address bits, so a type 4 value of 0x0800 gives offset 0x08000000.
						offset = recordType == 2 ? segment << 4 : segment << 16;
						// Stays set until the next data record, so a break in addresses right
						// after a changed base reads as MULTIPLE_BLOCKS, and any other break reads
						// as GAP_IN_ADDRESS.
						newAddress = newAddress || offset != previous;
					}
					else if (recordType == 0)
					{
						uint recordAddress = offset + extractAddress(record + 2);
						// The first data record fixes the block's start address, the address
						// expected next, and the segment used in the output file name.
						if (data.Count == 0)
						{
							address = recordAddress;
							NextExpectedAddress = recordAddress;
							blockSegment = segment;
						}
						else if (recordAddress != NextExpectedAddress)
						{
							return parseResult = newAddress ? FileOperationError.MULTIPLE_BLOCKS : FileOperationError.GAP_IN_ADDRESS;
						}
						for (int k = 0; k < length; k++)
						{
							// Data characters start after length, address and type, which is eight
							// characters past the ':'.
							data.Add(extractByte(record + 8 + 2 * k));
						}
						NextExpectedAddress += length;
						// TotalLength is never reset in Load, so it counts every data byte this
						// instance has read.
						TotalLength += length;
						newAddress = false;
					}
				}
			}
			byte[] block = data.ToArray();
			// The part number is n characters at absolute address partAddress_Ptr, and the
			// hardware number is the next n characters. For example, with the block at 0x1000,
			// partAddress_Ptr 0x1010 and n 8, at is 16 and the block needs at least 32 bytes.
			if (XMLFileOperation.number_checking == 1)
			{
				int n = XMLFileOperation.lenght_of_number;
				long at = XMLFileOperation.partAddress_Ptr - (long)address;
				if (block.Length == 0 || at < 0 || at + 2 * n > block.Length)
				{
					return parseResult = FileOperationError.PART_NUM_OR_HARDWARE_NUM_UNAVAILABLE;
				}
				fixed (byte* numbers = block)
				{
					// These static pointers point into block only while it is pinned by this fixed
					// statement.
					first_part_ = (sbyte*)numbers + at;
					first_hardware = first_part_ + n;
					if (new string(first_part_, 0, n) != XMLFileOperation.portNumber)
					{
						return parseResult = FileOperationError.PART_NUM_MISMATCH;
					}
					if (new string(first_hardware, 0, n) != XMLFileOperation.hardwareNumber)
					{
						return parseResult = FileOperationError.HARDWARE_NUM_MISMATCH;
					}
				}
			}
			// An empty block writes no file and adds no entry, yet still returns NO_ERROR.
			if (block.Length != 0)
			{
				// The name is built from the hex file's base name, the type and the segment as
				// four hex digits, for example fw_App_0800.bin.
				string filepath = Path.Combine(tempFolder, Path.GetFileNameWithoutExtension(hexPath) + "_" + type + "_" + blockSegment.ToString("X4") + ".bin");
				File.WriteAllBytes(filepath, block);
				dataBlocksList.Add(new FileDataBlock { startAddress = address, filepath = filepath, segment = blockSegment, total_length = TotalLength });
			}
			// result is set only on this path; every early error return leaves it false.
			result = true;
			return parseResult;
		}
    }
}
