/*
 * Reads and writes the CAN communication and programming-file settings kept in a project XML file
 * at settings.XML_PROJECT_FILE_PATH. ReadSettings copies the four Communication values and every
 * FileInfo child of ProgrammingFiles into the settings object it was given, then publishes that
 * object through Module1.settings. WriteSettings loads the same file and overwrites the
 * Communication values. It then replaces the whole ProgrammingFiles element with one FileInfo per
 * dictionary entry and saves in place. Both methods catch every exception and print it to the
 * console: reading returns the possibly partly filled object, and writing returns false.
 */
using FlasherDataModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using FenveZa;


namespace FenveZa
{
    public class CANSettings : FlashConfigAttributes
    {
        /// <summary>
        /// Mutates and returns the same object it receives. n counts every child of
        /// ProgrammingFiles, not only FileInfo elements, so keys follow child position; children
        /// FileInfo, comment, FileInfo give keys File1 and File3.
        /// </summary>
        public override CanDeviceSettingsAttributes ReadSettings(CanDeviceSettingsAttributes settings)
        {                 int n=0;
            try
            {
                

                XmlDocument doc = new XmlDocument();
                doc.Load(settings.XML_PROJECT_FILE_PATH);

                XmlNode root = doc.DocumentElement;

                XmlNode communicationNode = root.SelectSingleNode("Communication");
                if (communicationNode != null)
                {
                    // A missing child element makes SelectSingleNode return null, and reading
                    // InnerText then throws; the catch returns settings holding only the values
                    // assigned before that point. The element name "BuadRate" must match the file
                    // as spelled, as WriteSettings uses it too.
                    settings.BaudRate = communicationNode.SelectSingleNode("BuadRate").InnerText;
                    settings.PhysicalCANID = communicationNode.SelectSingleNode("PhysicalCANID").InnerText;
                    settings.FunctionalCANID = communicationNode.SelectSingleNode("FunctionalCANID").InnerText;
                    settings.ResponseCANID = communicationNode.SelectSingleNode("ResponseCANID").InnerText;

                }

                XmlNode programmingFilesNode = root.SelectSingleNode("ProgrammingFiles");
                if (programmingFilesNode != null)
                {
                    // The dictionary is replaced only when ProgrammingFiles exists; otherwise
                    // settings keeps whatever dictionary it already had.
                    settings.Datablocksettings = new Dictionary<string, DataBlockAttributes>();

                    foreach (XmlNode node in programmingFilesNode.ChildNodes)
                    {   n=n + 1;
                        if (node.Name == "FileInfo")
                        {
                            DataBlockAttributes fileInfo = new DataBlockAttributes();
                            // Select is true only for the exact text "True", which is what
                            // bool.ToString writes in WriteSettings, so the value round-trips; a
                            // missing Select attribute throws.
                            fileInfo.Select = node.Attributes["Select"].Value == "True";
                            fileInfo.Type = node.SelectSingleNode("Type").InnerText;
                            fileInfo.Datablock = node.SelectSingleNode("Datablock").InnerText;
                            fileInfo.Checksum = node.SelectSingleNode("Checksum").InnerText;
                            fileInfo.Signature = node.SelectSingleNode("Signature").InnerText;
                            fileInfo.Path = node.SelectSingleNode("Path").InnerText;
                            // sec_dll_path is a single value, so when there are several FileInfo
                            // elements the last one read wins.
                            settings.sec_dll_path = node.SelectSingleNode("Security_Dll_Path").InnerText;
                            // n grows on every child, so keys never repeat and Add cannot hit a
                            // duplicate.
                            settings.Datablocksettings.Add("File" + n, fileInfo);
                        }
                    }
                }

                // Only reached when the whole read succeeds; the error path returns settings
                // without updating Module1.settings.
                Module1.settings = settings;
                return settings;


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return settings;
            }
        }
      
        /// <summary>
        /// The project file must already exist, because it is loaded rather than created;
        /// dictionary keys are not written, as ReadSettings rebuilds them from position.
        /// </summary>
        public override bool WriteSettings(CanDeviceSettingsAttributes settings)
        {
            try
            {
                

                XmlDocument doc = new XmlDocument();
                doc.Load(settings.XML_PROJECT_FILE_PATH);

                XmlNode root = doc.DocumentElement;

                XmlNode communicationNode = root.SelectSingleNode("Communication");
                if (communicationNode != null)
                {
                    // If any of these elements is missing the exception skips Save, so the file on
                    // disk stays unchanged.
                    communicationNode.SelectSingleNode("BuadRate").InnerText = settings.BaudRate;
                    communicationNode.SelectSingleNode("PhysicalCANID").InnerText = settings.PhysicalCANID;
                    communicationNode.SelectSingleNode("FunctionalCANID").InnerText = settings.FunctionalCANID;
                    communicationNode.SelectSingleNode("ResponseCANID").InnerText = settings.ResponseCANID;
                }

                XmlNode programmingFilesNode = root.SelectSingleNode("ProgrammingFiles");
                if (programmingFilesNode != null)
                {
                    // Removing and re-appending moves ProgrammingFiles to the end of the root's
                    // children; it is recreated even when the dictionary is empty, leaving an
                    // empty element.
                    root.RemoveChild(programmingFilesNode);
                }
                programmingFilesNode = doc.CreateElement("ProgrammingFiles");
                root.AppendChild(programmingFilesNode);
                
            // A null Datablocksettings throws here and the method returns false without saving.
            foreach (var fileInfo in settings.Datablocksettings)
        {
                    XmlNode fileNode = doc.CreateElement("FileInfo");
                    XmlAttribute selectAttribute = doc.CreateAttribute("Select");
                    selectAttribute.Value = fileInfo.Value.Select.ToString();
                    fileNode.Attributes.Append(selectAttribute);

                    XmlNode typeNode = doc.CreateElement("Type");
                    typeNode.InnerText = fileInfo.Value.Type;
                    fileNode.AppendChild(typeNode);

                    XmlNode datablockNode = doc.CreateElement("Datablock");
                    datablockNode.InnerText = fileInfo.Value.Datablock;
                    fileNode.AppendChild(datablockNode);

                    XmlNode checksumNode = doc.CreateElement("Checksum");
                    checksumNode.InnerText = fileInfo.Value.Checksum;
                    fileNode.AppendChild(checksumNode);

                    XmlNode signatureNode = doc.CreateElement("Signature");
                    signatureNode.InnerText = fileInfo.Value.Signature;
                    fileNode.AppendChild(signatureNode);

                    XmlNode pathNode = doc.CreateElement("Path");
                    pathNode.InnerText = fileInfo.Value.Path;
                    fileNode.AppendChild(pathNode);
            // The same sec_dll_path is written into every FileInfo, matching how ReadSettings
            // keeps only one.
            XmlNode secpathNode = doc.CreateElement("Security_Dll_Path");
            secpathNode.InnerText = settings.sec_dll_path;
            fileNode.AppendChild(secpathNode);

            programmingFilesNode.AppendChild(fileNode);
        }
        // Saving happens only after every node is built, so a failure part way through leaves the
        // file untouched.
        doc.Save(settings.XML_PROJECT_FILE_PATH);


                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return false;
            }
        }
    }

   
}
