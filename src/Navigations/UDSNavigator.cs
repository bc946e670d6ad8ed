/*
 * Runs an ECU flashing session driven by an XML project file. UDSCore loads the project and
 * computes a CRC16 or CRC32 for each single-block entry in the static Flashingfiles map. It can
 * start a tester-present thread, then runs the pre-programming services, the per-datablock
 * services and the post-programming services in that order, switching to the fail procedure when
 * one of them fails. programming hands each Services node to a SERVICE_xx method chosen by its SID
 * text. DataBlockprogramming sets code_address, code_length and file_path for each block before
 * running that block's services. Progress is reported through four events, and the CRC lists,
 * their indexes and abort_check are static, so all instances share them.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Threading;
using IO = System.IO;
using System.IO.MemoryMappedFiles;
using FlasherDataModels;
using System.Runtime.CompilerServices;
using FenveZa;

namespace UDSClientAccess
{
    public partial class UDSNavigator
    {
        /// <summary>
        /// UDSCore sets this to 2 after data block programming succeeds and again after
        /// post-programming succeeds.
        /// </summary>
        public static byte E_FLAG = 0;
        public static int dumy_for_kb = 0;
        public int Progress;
        public int code_length;
        public int code_address;
        public unsafe static byte* RX_pinnedPtr;
        public unsafe static byte* TX_pinnedPtr;
        public string file_path;
        public ushort data_length_36;
        public string temppath;
        /// <summary>
        /// Set to 1 on each failure path in programming and DataBlockprogramming, before the 100 ms
        /// pause and the failed result.
        /// </summary>
        public static int abort_check = 0;
        /// <summary>
        /// Holds the block read for CRC in UDSCore, and later the block whose services
        /// DataBlockprogramming is running.
        /// </summary>
        public ValueType CurrentFlashingfile;

        /// <summary>
        /// The CRC indexes and the two lists below are static, so every instance shares them.
        /// UDSCore appends to the lists in the order Flashingfiles enumerates, and both dis_connect
        /// and the end of UDSCore clear them and set the indexes back to 0.
        /// </summary>
        public static int CRC_32_INDEX = 0;
        public static int CRC_16_INDEX = 0;
        public static List<ushort> CRC16List = new List<ushort>();
        public static List<UInt32> CRC32List = new List<UInt32>();
        public static int log_flag = 1;
        public static int app_sequence_num = 0;
        /// <summary>
        /// UDSCore sets this to 1 right after connecting the device.
        /// </summary>
        public static int trace_clear = 0;
        public static int can_deviceconnection_intial = 0;

        public event ProgressChangedHandler ProgressChanged;
        /// <summary>
        /// Each raise_ helper uses a null-conditional invoke, so raising an event with no
        /// subscribers does nothing.
        /// </summary>
        protected void raise_ProgressChanged()
        {
            ProgressChanged?.Invoke();
        }
        public event ProcessingResultsGridEvent ProcessingResults;
        protected void raise_ProcessingResults(System.String value0)
        {
            ProcessingResults?.Invoke(value0);
        }

        public event InformationUpdater InformationBox;
        protected void raise_InformationBox(System.String value0)
        {
            InformationBox?.Invoke(value0);
        }

        public event TraceUpdater TraceBox;
        protected void raise_TraceBox(System.String value0, System.UInt16 value1)
        {
            TraceBox?.Invoke(value0, value1);
        }

        public string serviceActivityMessage;  // Member to hold the service activity message

        /// <summary>
        /// Must be assigned before UDSCore runs. Otherwise the foreach over it throws, the general
        /// catch reports "Fail" and no service runs. Only lists holding exactly one block are
        /// checksummed or programmed.
        /// </summary>
        public static Dictionary<string, List<Datablocks>> Flashingfiles;

        public XmlDocument sProj = new XmlDocument();
        public bool processActive;
        /// <summary>
        /// Resets the per-run fields. processActive starts true and is only cleared when UDSCore
        /// finishes its main try block.
        /// </summary>
        public UDSNavigator()
        {
            Progress = 0;
            code_length = 0;
            code_address = 0;
            data_length_36 = 0;
            temppath = "";
            serviceActivityMessage = null; // Initialize the member variable to null
            sProj = new XmlDocument();
            processActive = true;
        }

        public delegate void ProgressChangedHandler();
        public delegate void TraceUpdater(String Message, ushort length);
        public delegate void ProcessingResultsGridEvent(String Message);
        public delegate void InformationUpdater(String Message);

        /// <summary>
        /// Takes an object so it can serve as a parameterized thread start. A null or non-string
        /// argument is ignored, and the UDSResponse from UDSCore is discarded.
        /// </summary>
        public void UDSCoreThreadMethod(Object pathObj)
        {
            string Path = pathObj as string;
            if (Path != null)
            {
                UDSCore(ref Path);
            }
        }

        /// <summary>
        /// Clears the shared CRC state, as the end of UDSCore does, but calls Abort_Fun where
        /// UDSCore calls DisConnect_Device.
        /// </summary>
        public static void dis_connect()
        {
            CRC16List.Clear();
            CRC32List.Clear();
            CRC_32_INDEX = 0;
            CRC_16_INDEX = 0;
            Module1.Abort_Fun();
        }

        /// <summary>
        /// The session runs in this order: connect, load the project, compute CRCs, optionally
        /// start the tester-present thread, then run the pre, datablock and post procedures.
        /// Cleanup follows, deleting the hex folder, clearing CRC state and disconnecting. Failures
        /// are reported through ProcessingResults and InformationBox rather than through the return
        /// value.
        /// </summary>
        public UDSResponse UDSCore(ref string Path)
        {
            bool UDS_ENABLE = true;
            MemoryMappedViewAccessor accessor = null;
            MemoryMappedFile mmf = null;
            int itr;
            XmlNodeList nodes = null;
            string[] types = null;
            List<Datablocks> filelist = null;
            int i;
            byte[] file_data = null;

            String path;


            // UDS_ENABLE is always true, so this block always runs. It also serves as the literal
            // true when CRC_ENABLE and Test_Present are compared below.
            if (UDS_ENABLE.Equals(true))
            {
                raise_ProcessingResults("File CRC Calculating");
                raise_TraceBox("CRC", 0);

                // The device is connected before the project loads. If the load fails, the general
                // catch reports it and cleanup still reaches DisConnect_Device.
                Module1.Connect_Device();
                trace_clear = 1;
                try
                {
                    sProj.Load(Path);

                    /*Datablocks Type Sorting*/
                    //Sorting for read appropriate flash file for appropriate typeid
                    var Type_Node = sProj.SelectSingleNode("//SupportedDatablockTypes");
                    // Without a SupportedDatablockTypes node, nothing below runs: no CRCs, no
                    // programming. The method still goes through cleanup and returns a positive
                    // response.
                    if (Type_Node != null)
                    {
                        nodes = Type_Node.SelectNodes("./Type");
                        types = new String[nodes.Count];
                        for (itr = 0; itr < nodes.Count; itr++)
                        {
                            types[itr] = nodes[itr].InnerText;
                        }
                        
                        foreach (KeyValuePair<string, List<Datablocks>> alist in Flashingfiles)
                        {
                            filelist = alist.Value;

                            // Entries whose list holds zero or several blocks are skipped here and
                            // again in DataBlockprogramming.
                            if (filelist.Count == 1)
                            {
                                foreach (Datablocks block in filelist)
                                {
                                    for (i = 0; i < nodes.Count; i++)
                                    {
                                        // The block is processed only if its Type equals one of
                                        // the supported types.
                                        if (block.Type == types[i])
                                        {
                                            CurrentFlashingfile = block;
                                            accessor = null;
                                            mmf = null;

                                            // The buffer and the read-only view both span
                                            // total_length bytes from offset 0. Any failure to
                                            // open, map or read the file shows an error and ends
                                            // the run.
                                            file_data = new byte[block.total_length];
                                            try
                                            {
                                                mmf = MemoryMappedFile.CreateFromFile(block.path, FileMode.Open);
                                                accessor = mmf.CreateViewAccessor(0, block.total_length, MemoryMappedFileAccess.Read);

                                                for (itr = 0; itr < block.total_length; itr++)
                                                    file_data[itr] = accessor.ReadByte(itr);
                                            }
                                            catch (Exception err)
                                            {
                                                MessageBox.Show("Error: " + err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                GC.KeepAlive(this);
                                                // This return happens inside the outer try, so the
                                                // finally still clears processActive. The folder
                                                // deletion, the CRC reset and DisConnect_Device
                                                // below are not reached on this path.
                                                return UDSResponse.UDS_NEGATIVE_RESPONSE;
                                            }
                                            finally
                                            {
                                                // The accessor is disposed before the mapped file,
                                                // on both the success path and the error path.
                                                if (accessor != null)
                                                {
                                                    accessor.Dispose();
                                                }

                                                if (mmf != null)
                                                {
                                                    mmf.Dispose();
                                                }
                                            }

                                            var crc_node = sProj.SelectSingleNode("//Checksum");
                                            if (crc_node != null)
                                            {
                                                // bool.Parse accepts only "true" or "false" in any
                                                // letter case. Any other text, or a missing Used
                                                // child, throws and ends in the general catch with
                                                // "Fail".
                                                bool CRC_ENABLE = bool.Parse(crc_node.SelectSingleNode("Used").InnerText);
                                                if (UDS_ENABLE == CRC_ENABLE)
                                                {
                                                    // A width of 16 stores crc16 of the whole buffer,
                                                    // and 32 stores CalCrc32 over total_length bytes.
                                                    // Any other width stores nothing, so the lists can
                                                    // hold fewer entries than there are blocks.
                                                    int CRC_BIT = int.Parse(crc_node.SelectSingleNode("CRC").InnerText);
                                                    if (CRC_BIT == 16)
                                                    {
                                                        CRC16List.Add(Module1.crc16(file_data)); /*CRC16............................. crcList*/
                                                    }

                                                    else if (CRC_BIT == 32)
                                                    {
                                                        uint crc32;
                                                        crc32 = Module1.CalCrc32(block.total_length, file_data);
                                                        CRC32List.Add(crc32); /*CRC32............................. crcList*/
                                                    }
                                                }
                                            }

                                            // Leaves the type loop after the first match, so each
                                            // block is read and checksummed once.
                                            break;
                                        }
                                    }
                                }
                            }

                        }

                        raise_InformationBox("File CRC is Calculating Completed !");

                        /*Tester Present Thread*/
                        var feature_support = sProj.SelectSingleNode("//Perodic_Tester_Present");
                        if (feature_support != null)
                        {
                            // The tester-present thread is started only when the node text parses
                            // as true. Text that does not parse throws and is caught by the
                            // general catch.
                            bool Test_Present = bool.Parse(feature_support.InnerText);
                            if (UDS_ENABLE == Test_Present)
                                Module1.create_tester_present_thread();
                        }

                        //Programming
                        if (programming(sProj.SelectNodes("//PreProgrammingProcedure/Services")) != UDSResponse.PROGRAMMING_SUCCESS)
                        {
                            raise_ProcessingResults("Fail");
                            throw new PreProgrammingFailedException();
                        }
                        if (DataBlockprogramming(sProj.SelectSingleNode("//DataBlockProgrammingProcedure"), Flashingfiles) != UDSResponse.PROGRAMMING_SUCCESS)
                        {
                            raise_ProcessingResults("Fail");
                            throw new DataBlockProgrammingFailedException();
                        }
                        // E_FLAG becomes 2 once the data blocks succeed, before the
                        // post-programming services run.
                        E_FLAG = 2;
                        raise_ProcessingResults("ECU FLASHED SUCCESSFULLY");
                        raise_InformationBox("ECU FLASHED SUCCESSFULLY !");
                        Thread.Sleep(10);
                        if(programming(sProj.SelectNodes("//PostProgrammingProcedure/Services")) != UDSResponse.PROGRAMMING_SUCCESS)
                        {
                            raise_ProcessingResults("Fail");
                            throw new PostProgrammingFailedException();
                        }
                        // Programming Done
                        E_FLAG = 2;
                        raise_ProcessingResults("ECU VALIDATED SUCCESSFULLY");
                        raise_InformationBox("ECU VALIDATED SUCCESSFULLY !");

                        // An empty result is the last message of a fully successful run.
                        raise_ProcessingResults("");
                    }
                }
                catch (PreProgrammingFailedException)
                {
                    // Runs the FailProgrammingProcedure services and ignores their result. "Fail"
                    // was already raised before the throw.
                    programming(sProj.SelectNodes("//FailProgrammingProcedure/Services"));
                }

                catch (DataBlockProgrammingFailedException)
                {
                    programming(sProj.SelectNodes("//FailProgrammingProcedure/Services"));
                }

                catch (PostProgrammingFailedException)
                {
                    programming(sProj.SelectNodes("//FailProgrammingProcedure/Services"));
                }

                catch (Exception e)
                {
                    // Other errors, such as a failed load, a parse error or a null map, are only
                    // reported. The fail procedure does not run for them.
                    raise_ProcessingResults("Fail");
                    raise_InformationBox("Error: " + e.Message);
                }

                finally
                {
                    // Cleared whether the run succeeded, failed or returned early after a file
                    // read error.
                    processActive = false;
                }
            }

            // Runs after both success and failure. After a 100 ms pause the hex folder is deleted
            // recursively, and an error here is shown but does not stop the reset below.
            try
            {
                path = FenveZa.HexFile_FO.Folder_path;
                if (Directory.Exists(path))
                {
                    Thread.Sleep(100);
                    Directory.Delete(path, true);
                }
            }
            catch (Exception err)
            {
                MessageBox.Show("Error: " + err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            /*Settings are placed as default*/
            CRC16List.Clear();
            // This reset matches dis_connect, except that it ends with DisConnect_Device.
            CRC32List.Clear();
            CRC_32_INDEX = 0;
            CRC_16_INDEX = 0;
            Module1.DisConnect_Device();

            GC.KeepAlive(this);
            // Every run that gets here returns positive, failed runs included, so success has to
            // be read from the events or from E_FLAG.
            return UDSResponse.UDS_POSITIVE_RESPONSE;
        }

        /// <summary>
        /// Runs each Services node in document order and stops at the first failure. A null list
        /// fails at once. Nodes without a SID child, and SIDs that match no branch, are skipped
        /// without error.
        /// </summary>
        public UDSResponse programming(XmlNodeList XML_Node)
        {
            string service_num;
            XmlNode node2 = null;
            XmlDocument XML_Doc = null;

            if (XML_Node != null)
            {
                try
                {
                    foreach (XmlNode node in XML_Node)
                    {
                        node2 = node.SelectSingleNode("./SID");

                        if (node2 != null)
                        {
                            service_num = node2.InnerText;
                            // Surrounding quotes are removed, so "\"10H\"" becomes "10H". The
                            // comparisons below are exact and case-sensitive, so "10h" matches no
                            // branch.
                            service_num = service_num.Trim('"');

                            // Each service gets its own document built from this node, so the "//"
                            // queries inside SERVICE_xx see only this service's elements.
                            XML_Doc = new XmlDocument();
                            XML_Doc.LoadXml(node.OuterXml);

                            {
                                if (service_num == "10H")
                                {
                                    // Only UDS_NEGATIVE_RESPONSE counts as a failure. Any other
                                    // value lets the loop go on to the next service.
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_10(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "11H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_11(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "27H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_27(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "28H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_28(ref XML_Doc))
                                    { abort_check = 1; 
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED; }
                                }

                                else if (service_num == "31H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_31(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "34H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_34(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "35H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_35(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "36H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_36(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "37H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_37(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "3EH")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_3E(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "85H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_85(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                else if (service_num == "22H")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_22(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                                
                                else if (service_num == "2EH")
                                {
                                    if (UDSResponse.UDS_NEGATIVE_RESPONSE == SERVICE_2E(ref XML_Doc))
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any exception while parsing or running a service marks the abort, shows the
                    // message and fails the whole procedure.
                    abort_check = 1;
                    Thread.Sleep(100);
                    MessageBox.Show("Error: " + err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return UDSResponse.PROGRAMMING_FAILED;
                }

                GC.KeepAlive(this);
                // This is also the result for an empty list or a list in which no node has a SID.
                return UDSResponse.PROGRAMMING_SUCCESS;
            }
            else
            {
                // A null list is treated as a failed procedure, with the same abort flag and pause
                // as a service failure.
                abort_check = 1;
                Thread.Sleep(100);
                GC.KeepAlive(this);
                return UDSResponse.PROGRAMMING_FAILED;
            }
        }

        /*DataBlock Programming................*/

        public UDSResponse DataBlockprogramming(XmlNode XML_Node, Dictionary<String, List<Datablocks>> files)
        {
            // Builds a map from each DataBlock's Name attribute to its Services nodes. Then, for
            // each single-block file list, it runs the services keyed by the block's matched type.
            int i,j;
            XmlNodeList nodes,Reqdownloadnode = null;
            IEnumerator enumerator = null;
            XmlNode subnode = null;
            XmlAttribute attribute = null;
            string[] types = null;
            List<Datablocks> filelist = null;
            UDSResponse Prog_result = new UDSResponse();
            Dictionary<string, XmlNodeList> dict = null;

            XmlNodeList node3 = null;

            Thread.Sleep(100);

            // "//Type" matches every Type element anywhere in the project, not only those under
            // SupportedDatablockTypes. This list can therefore differ from the one UDSCore builds.
            nodes = sProj.SelectNodes("//Type");
            types = new string[nodes.Count];

            for (j = 0; j < nodes.Count; j++)
            {
                types[j] = nodes[j].InnerText;

            }

            try
            {
                dict = new Dictionary<string, XmlNodeList>();
                if (XML_Node != null)
                {
                    Reqdownloadnode = XML_Node.SelectNodes("DataBlock");
                    enumerator = Reqdownloadnode.GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            subnode = (XmlNode)enumerator.Current;
                            // A DataBlock without a Name attribute is left out of the map. A
                            // repeated Name makes Add throw, which ends in the outer catch as a
                            // failure.
                            attribute = subnode.Attributes["Name"];

                            if (attribute != null) {
                                dict.Add(attribute.Value, subnode.SelectNodes("./Services"));
                            }
                        }
                    }
                    finally
                    {
                        // The enumerator is disposed only if it implements IDisposable.
                        if (enumerator is IDisposable)
                        {
                            ((IDisposable)enumerator).Dispose();
                        }
                    }
                }
                foreach (KeyValuePair<string, List<Datablocks>> listpaire in files)
                {
                    filelist = listpaire.Value;
                    if (filelist.Count == 1)
                    {
                        foreach (Datablocks block in filelist)
                        {
                            // Assigned before the type match, so this field holds the block even
                            // when none of its types match.
                            CurrentFlashingfile = block;
                            for (i = 0; i < nodes.Count; i++)
                            {
                                if (block.Type == types[i])
                                {
                                    try
                                    {
                                        // These fields are set before programming runs, so they
                                        // carry this block's address, length and path for the
                                        // whole of its service run.
                                        code_address = (int)block.startAddress;
                                        code_length = (int)block.total_length;
                                        file_path = block.path;
                                        // If no DataBlock has a Name equal to the matched type,
                                        // the lookup throws KeyNotFoundException. The inner catch
                                        // shows it and fails.
                                        node3 = dict[types[i]];
                                        Prog_result = programming(node3);
                                        if (UDSResponse.PROGRAMMING_FAILED == Prog_result)
                                        {
                                            abort_check = 1;
                                            Thread.Sleep(100);
                                            GC.KeepAlive(this);
                                            return UDSResponse.PROGRAMMING_FAILED;
                                        }
                                        // Stops after the first matching type, so each block's
                                        // services run once.
                                        break;
                                    }

                                    catch (Exception err)
                                    {
                                        abort_check = 1;
                                        Thread.Sleep(100);
                                        MessageBox.Show("Error: " + err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        GC.KeepAlive(this);
                                        return UDSResponse.PROGRAMMING_FAILED;
                                    }
                                }
                            }
                        }
                    }
                }
                Thread.Sleep(100);
                GC.KeepAlive(this);
                return UDSResponse.PROGRAMMING_SUCCESS;
            }
            catch (Exception err)
            {
                // Errors raised while building the map, such as a duplicate Name, end here. This
                // path has no 100 ms pause.
                abort_check = 1;
                MessageBox.Show("Error: " + err.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                GC.KeepAlive(this);
                return UDSResponse.PROGRAMMING_FAILED;
            }
        }
        /*service_35................*/

        private UDSResponse SERVICE_35(ref XmlDocument service35Node)
        {            
            // Both lookups run on the standalone document that programming builds, so "//"
            // searches only this service's element. The method returns a positive response every
            // time.
            XmlNode subfunctionnode = service35Node.SelectSingleNode("//Service_Process_Name");
            XmlNode timingnode;
            string actname;
            string procname;

            if (subfunctionnode != null)
                procname = subfunctionnode.InnerText;

            timingnode = service35Node.SelectSingleNode("//Service_Name");
            if (timingnode != null)
                actname = timingnode.InnerText;

            GC.KeepAlive(this);
            return UDSResponse.UDS_POSITIVE_RESPONSE;
        }
    }
}
