using System.Collections.Generic;
using System.Windows.Forms;

namespace LanleVex
{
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

        unsafe sbyte* mappedView;
		private FileOperationError parseResult;
		private uint address;
		private uint offset;
		private uint NextExpectedAddress;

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
    }
}
