/*
 * Scans the .sTemp template XML files in a fixed folder under Program Files (x86) and groups them
 * by OEM. For each file Loadtemplates reads OEM and TemplateName, collects the datablock type
 * names through SupportedDatablockTypes, and adds a TemplateAttributes entry under that OEM's key.
 * While scanning it also sets the static fields from Customercode and FileVersion sections. These
 * fields are shared across all files, so each later file overwrites values from earlier ones. A
 * missing folder yields an empty dictionary.
 */
using FlasherDataModels;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Windows.Forms;

namespace FenveZa
{
    public class XMLFileOperation
    {
        /// <summary>
        /// One entry per template file; Types holds the text of each element under
        /// SupportedDatablockTypes.
        /// </summary>
        public class TemplateAttributes
        {
            public string TemplateName;
            public string FilePath;
            public List<string> Types;
        }
        /// <summary>
        /// number_checking is set to 1 once any scanned file has FileVersion/Used equal to "true",
        /// and nothing here sets it back to 0.
        /// </summary>
        public static int number_checking = 0, lenght_of_number;
        public static int partAddress_Ptr;
        public static string portNumber;
        public static string Customercode;
        public static string hardwareNumber;

        public static Dictionary<string, List<TemplateAttributes>> Loadtemplates()
        {
            XmlDocument doc = null;
            XmlNodeList partNameNodeList = null;
            XmlNode partNameNode = null, usedNode = null, partNumberNode = null, hardwareNumberNode = null;

            Dictionary <string, List<TemplateAttributes >> dict = new Dictionary<string, List<TemplateAttributes>>();
            
            string appdata = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
            appdata = appdata + "\\Torlenia\\FLASHER\\ExistingTempletes";
            

            try
            {
                // Check if the folder exists
                if (!Directory.Exists(appdata))
                {
                    throw new DirectoryNotFoundException("Directory not found: " + appdata);
                }
                // The order of the returned files is not guaranteed, and it decides which file's
                // values are left in the static fields.
                string[] fileNames = Directory.GetFiles(appdata, "*.sTemp");
                // One XmlDocument is reused, and each Load replaces its previous contents.
                doc = new XmlDocument();
                List<string> supportedTypes;
                string OEM, templateName;
                TemplateAttributes Temp;
                List<TemplateAttributes> Temp_list;
                XmlNode OEMNode, templateNameNode;
                XmlNode forcedSingleBlockNode = null;
                XmlNode customercodeNode = null;

                foreach (string path in fileNames)
                {
                    doc.Load(path);
                    OEMNode = doc.SelectSingleNode("/TemplateInfo/OEM");
                    templateNameNode = doc.SelectSingleNode("/TemplateInfo/TemplateName");
                    forcedSingleBlockNode = doc.SelectSingleNode("/TemplateInfo/ForcedToSingleBlock");
                    customercodeNode = doc.SelectSingleNode("/TemplateInfo/Customercode");
                    if (customercodeNode != null)
                    {
                        Customercode = customercodeNode.InnerText;
                    }
                    

                    partNameNode = doc.SelectSingleNode("//FileVersion");

                    

                    if (partNameNode != null)
                    {
                        usedNode = partNameNode.SelectSingleNode("Used");
                        
                        if (usedNode != null)
                        {
                            if (usedNode.InnerText.ToLower() == "true")
                            {
                                number_checking = 1;
                                // The leading "//" searches the whole document, not just under
                                // Used, so the first Address element in the file is parsed.
                                // Non-numeric text throws FormatException, which none of the
                                // catches here handle, so it leaves Loadtemplates.
                                partAddress_Ptr = int.Parse(usedNode.SelectSingleNode("//Address").InnerText);
                                try
                                {
                                    // Every Name element in the document is visited, so the values
                                    // from the last one remain; each must have a Length child or
                                    // the lookup throws.
                                    partNameNodeList = doc.SelectNodes("//Name");

                                    foreach (XmlNode node in partNameNodeList)
                                    {
                                        lenght_of_number = int.Parse(node.SelectSingleNode("Length").InnerText);
                                        partNumberNode = node.SelectSingleNode("PartNumber");
                                        if (partNumberNode != null)
                                        {
                                            portNumber = partNumberNode.InnerText;
                                        }
                                        hardwareNumberNode = node.SelectSingleNode("HardWareNmuber");
                                        if (hardwareNumberNode != null)
                                        {
                                            hardwareNumber = hardwareNumberNode.InnerText;
                                        }
                                            
                                    }
                                }
                                catch (DirectoryNotFoundException e)
                                {
                                    MessageBox.Show("Error: " + e.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return dict;
                                }
                            }
                          
                            
                        }
                                              

                        
                    }
                    
                        // SupportedDatablockTypes loads the file again from its path rather than
                        // using doc.
                        supportedTypes = new List<string>();
                        supportedTypes = SupportedDatablockTypes(supportedTypes, path);
                    
                    

                    // Files lacking OEM or TemplateName are skipped from the result, though their
                    // Customercode and FileVersion values were already stored in the static
                    // fields.
                    if (OEMNode!=null && templateNameNode != null)
                    {

                        OEM = OEMNode.InnerText;
                        templateName = templateNameNode.InnerText;
                        Temp = new TemplateAttributes();
                        Temp.TemplateName = templateName;
                        Temp.FilePath = path;
                        Temp.Types = new List<string>(supportedTypes);
                        // Two files with the same OEM text end up as a list of two entries under
                        // one key.
                        if (dict.ContainsKey(OEM))
                        {
                            dict[OEM].Add(Temp);
                        }
                        else
                        {
                            Temp_list  = new List<TemplateAttributes>();
                            Temp_list.Add(Temp);
                            dict.Add(OEM, Temp_list);
                        }
                    }
              }     
                return dict;
            }
            catch (DirectoryNotFoundException) {
                return dict;
            }
            catch (FileNotFoundException){ return dict; }
           
}
        /// <summary>
        /// Appends to the given list and returns that same list. Types are collected only when
        /// exactly one SupportedDatablockTypes element exists; zero or several leave the list
        /// unchanged, and only element children count.
        /// </summary>
        public static List <string> SupportedDatablockTypes(List<string> supportedTypes, string path)
        {

            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            XmlNodeList datablockTypesNodes = doc.GetElementsByTagName("SupportedDatablockTypes");
            
             
            
            if (datablockTypesNodes.Count == 1)
              {
                foreach (XmlNode node in datablockTypesNodes[0].ChildNodes)
                {
                    // Check if the node is of type Element (i.e., "<TypesName1>", "<TypesName2>", "<TypesName3>")
                    if (node.NodeType == XmlNodeType.Element)
                    {
                        supportedTypes.Add(node.InnerText);
                    }
                }

               
             }
            return supportedTypes;
        }
       
       }
        
    }
