/*
 * Tests HEX file loading. HexFile_FO.ReadFile turns a file into a Datablocks entry whose path
 * holds the raw bytes. FlashFileUtil.Load returns a FileOperationError for a gap, a second block
 * or part and hardware numbers that fail the check set in XMLFileOperation's statics. A run of
 * data across an extended-address record still loads as one block.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FlasherDataModels;
using LanleVex;
using Xunit;
using static FenveZa.Tests.TestFiles;

namespace FenveZa.Tests
{
    public class HexFileTests
    {
        [Fact]
        public void HexFileIsLoadedIntoOneDataBlock()
        {
            string folder = NewFolder();
            byte[] data = Bytes(40, 1);
            // The type 4 record sets the upper address to 0x0001, so data written at 0x2000 lands
            // at 0x12000.
            string hex = Write(folder, "APP.hex", Record(4, 0, 0x00, 0x01), Records(0x2000, data));
            List<Datablocks> blocks = new List<Datablocks>();

            Assert.Equal("success", new HexFile_FO().ReadFile(hex, "APP", blocks));
            Datablocks block = Assert.Single(blocks);
            Assert.Equal(new object[] { 0x12000u, 40u, "APP", 1 }, new object[] { block.startAddress, block.total_length, block.Type, block.segmentNo });
            Assert.Equal(data, File.ReadAllBytes(block.path));
        }

        [Theory]
        [InlineData("gap", FileOperationError.GAP_IN_ADDRESS)]
        [InlineData("second block", FileOperationError.MULTIPLE_BLOCKS)]
        [InlineData("across extended address", FileOperationError.NO_ERROR)]
        public void AddressesMakeOneBlockOrAnError(string layout, FileOperationError expected)
        {
            string folder = NewFolder();
            // Gap leaves 0x108 to 0x10F empty. Second block jumps to a new upper address with new
            // data. The last layout runs from 0x1FFF8 to 0x1FFFF and continues at 0x20000, with a
            // type 3 record in between that does not split it.
            string[] records =
                layout == "gap" ? new[] { Record(0, 0x100, Bytes(8, 0)), Record(0, 0x110, Bytes(8, 8)) }
                : layout == "second block" ? new[] { Record(0, 0x100, Bytes(8, 0)), Record(4, 0, 0x00, 0x02), Record(0, 0x100, Bytes(8, 8)) }
                : new[] { Record(4, 0, 0x00, 0x01), Record(0, 0xFFF8, Bytes(8, 0)), Record(4, 0, 0x00, 0x02), Record(3, 0, 0, 0, 0, 0), Record(0, 0x0000, Bytes(8, 8)) };
            FlashFileUtil util = new FlashFileUtil();

            Assert.Equal(expected, util.Load(Write(folder, "f.hex", records), folder, "APP"));
            if (expected == FileOperationError.NO_ERROR)
            {
                FileDataBlock block = Assert.Single(util.dataBlocksList);
                Assert.Equal(new[] { 0x1FFF8u, 16u, 1u }, new[] { block.startAddress, block.total_length, block.segment });
                Assert.Equal(Bytes(16, 0), File.ReadAllBytes(block.filepath));
            }
        }

        [Theory]
        [InlineData("PN001HW002", 0x104, FileOperationError.NO_ERROR)]
        [InlineData("PN009HW002", 0x104, FileOperationError.PART_NUM_MISMATCH)]
        [InlineData("PN001HW009", 0x104, FileOperationError.HARDWARE_NUM_MISMATCH)]
        [InlineData("PN001HW002", 0x10C, FileOperationError.PART_NUM_OR_HARDWARE_NUM_UNAVAILABLE)]
        public void PartAndHardwareNumbersAreChecked(string numbers, int address, FileOperationError expected)
        {
            string folder = NewFolder();
            // Four bytes come first, so the part number sits at 0x104 and HW002 follows right
            // after it. At 0x10C five bytes would run past the record's 16 bytes, so the numbers
            // count as unavailable.
            byte[] data = new byte[] { 1, 2, 3, 4 }.Concat(Encoding.ASCII.GetBytes(numbers)).Concat(new byte[] { 5, 6 }).ToArray();
            // These are statics, so number_checking is reset in finally to keep other tests from
            // checking numbers.
            XMLFileOperation.number_checking = 1;
            XMLFileOperation.partAddress_Ptr = address;
            XMLFileOperation.lenght_of_number = 5;
            XMLFileOperation.portNumber = "PN001";
            XMLFileOperation.hardwareNumber = "HW002";
            try
            {
                FlashFileUtil util = new FlashFileUtil();
                Assert.Equal(expected, util.Load(Write(folder, "f.hex", Record(0, 0x100, data)), folder, "APP"));
                // A failed check leaves no block in the list.
                Assert.Equal(expected == FileOperationError.NO_ERROR ? 1 : 0, util.dataBlocksList.Count);
            }
            finally
            {
                XMLFileOperation.number_checking = 0;
            }
        }
    }
}
