/*
 * Loads one hex file for flashing and reports the result to the user. ReadFile first makes a fresh
 * temp folder with CreateTemp. It then has FlashFileUtil.Load parse the file and write its binary
 * block into that folder. Each known parse error shows a message box, clears Module1.zk and
 * Module1.zl, and ends with "fail". On success each parsed block's path, segment, length and start
 * address are copied into the caller's list, tagged with the given type.
 */
using FlasherDataModels;
using LanleVex;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace FenveZa
{ 
    public class HexFile_FO
    {
        /// <summary>
        /// Static, so it holds the root temp folder from the most recent CreateTemp call on any
        /// instance.
        /// </summary>
        public static string Folder_path;
        public Datablocks datablockproperties;
        public List<Datablocks> dataList;
        protected string tempararyfilepath = "";
		
		public string ReadFile(string Hexfilepath, string Type, List<Datablocks> list_datablocks)
		{
            try
            {
                CreateTemp();
                // dataList is replaced with a new empty list on every call; the results go to
                // list_datablocks instead.
                dataList = new List<Datablocks>();
                FlashFileUtil flashfileutil = new FlashFileUtil();
                string text = "success";
                FileOperationError fileOperationError = flashfileutil.Load(Hexfilepath, tempararyfilepath, Type);
                if (FileOperationError.MULTIPLE_BLOCKS == fileOperationError)
                {
                    MessageBox.Show("HEXFile contains multiple blocks,please load proper HEXFile");
                    Module1.zk = 0;
                    text = "fail";
                }
                else if (FileOperationError.PART_NUM_MISMATCH == fileOperationError)
                {
                    MessageBox.Show("Part Number  Mismatch in HEXFile");
                    Module1.zk = 0;
                    text = "fail";
                }
                else if (FileOperationError.HARDWARE_NUM_MISMATCH == fileOperationError)
                {
                    MessageBox.Show("Hardware Number Mismatch in HEXFile");
                    Module1.zk = 0;
                    text = "fail";
                }
                else if (FileOperationError.GAP_IN_ADDRESS == fileOperationError)
                {
                    MessageBox.Show("Address Mismatch Large Gap in HEXFile");
                    Module1.zk = 0;
                    text = "fail";
                }
                else if (FileOperationError.PART_NUM_OR_HARDWARE_NUM_UNAVAILABLE == fileOperationError)
                {
                    MessageBox.Show("Part Number or Hardware Number Not Available in HEXFile");
                    Module1.zk = 0;
                    text = "fail";
                }
                // Only the five named errors turn into "fail"; NO_ERROR, or any other value, goes
                // on to copy the blocks.
                if (text != "success")
                {
                    Module1.zl = false;
                    return text;
                }
                // Load adds at most one block, so this loop adds zero or one entry.
                IEnumerator<FileDataBlock> enumerator = flashfileutil.dataBlocksList.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    FileDataBlock current = enumerator.Current;
                    // Each pass writes the same datablockproperties field and then adds it, so
                    // entries are filled from whichever block is current.
                    datablockproperties.path = current.filepath;
                    datablockproperties.segmentNo = (int)current.segment;
                    datablockproperties.total_length = current.total_length;
                    datablockproperties.startAddress = current.startAddress;
                    datablockproperties.path = current.filepath;
                    datablockproperties.Type = Type;
                    list_datablocks.Add(datablockproperties);
                }
                return "success";
            }
            catch (Exception ex)
			{
				MessageBox.Show("Error: " + ex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				// An exception returns null, not "fail", and skips the Module1 flag updates, so
				// callers must handle three outcomes.
				return null;
			}
		}
        /// <summary>
        /// Builds LocalApplicationData\Temp\&lt;fixed folder&gt;\Flashing_&lt;timestamp&gt; and
        /// stores it in tempararyfilepath for Load to write into. Returns 0 on success and -1 after
        /// logging any exception.
        /// </summary>
        protected int CreateTemp()
        {
            string text;
            text = "";
            int result;
            checked
            {
                try
                {
                    string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Temp");
                    text = Path.Combine(path, "TorleniaFlashingFiles");
                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                    Folder_path = text;
                    // Two calls within the same second give the same name, so the existing folder
                    // is reused rather than a new one made.
                    text = Path.Combine(text, "Flashing_" + DateTime.Now.ToString("yyyyMMddHHmmssms"));
                    if (!Directory.Exists(text))
                    {
                        Directory.CreateDirectory(text);
                    }
                    tempararyfilepath = text;
                    result = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Error: " + ex.Message);
                    result = -1;
                }
            }
            return result;
        }
    }
}
