/*
 * Tests CANSettings reading and writing a project's CAN IDs, baud rate and programming files,
 * RecentProjects' saved list, and XMLFileOperation.Loadtemplates grouping templates by OEM. Each
 * test works in a fresh temporary folder. The template test also changes the current directory and
 * puts it back afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FlasherDataModels;
using Xunit;

namespace FenveZa.Tests
{
    public class ProjectFileTests
    {
        /// <summary>
        /// One FileInfo, which ReadSettings returns under the key File1; its Security_Dll_Path is
        /// read into sec_dll_path.
        /// </summary>
        const string Project = "<Project><Communication><BuadRate>500000</BuadRate><PhysicalCANID>7E0</PhysicalCANID>"
            + "<FunctionalCANID>7DF</FunctionalCANID><ResponseCANID>7E8</ResponseCANID></Communication>"
            + "<ProgrammingFiles><FileInfo Select=\"True\"><Type>APP</Type><Datablock>1</Datablock><Checksum>CRC</Checksum>"
            + "<Signature>None</Signature><Path>APP.hex</Path><Security_Dll_Path>sec.dll</Security_Dll_Path></FileInfo></ProgrammingFiles></Project>";

        [Fact]
        public void CanSettingsWrittenAreReadBack()
        {
            string path = Path.Combine(TestFiles.NewFolder(), "p.sProj");
            File.WriteAllText(path, Project);
            CANSettings canSettings = new CANSettings();
            CanDeviceSettingsAttributes settings = canSettings.ReadSettings(new CanDeviceSettingsAttributes { XML_PROJECT_FILE_PATH = path });
            Assert.Equal("7E8", settings.ResponseCANID);
            // The changes are written with WriteSettings and then read back from the file.
            settings.BaudRate = "250000";
            settings.PhysicalCANID = "7E1";
            settings.Datablocksettings["File1"].Path = "NEW.hex";
            settings.Datablocksettings.Add("File2", new DataBlockAttributes { Select = false, Type = "CAL", Datablock = "2", Checksum = "", Signature = "", Path = "CAL.hex" });
            Assert.True(canSettings.WriteSettings(settings));

            CanDeviceSettingsAttributes read = canSettings.ReadSettings(new CanDeviceSettingsAttributes { XML_PROJECT_FILE_PATH = path });
            // FunctionalCANID, ResponseCANID and sec_dll_path were not touched, so they must
            // survive the write unchanged.
            Assert.Equal(new[] { "250000", "7E1", "7DF", "7E8", "sec.dll" }, new[] { read.BaudRate, read.PhysicalCANID, read.FunctionalCANID, read.ResponseCANID, read.sec_dll_path });
            // The added File2 comes back after File1, keeping Select False, type and path.
            Assert.Equal(new[] { "True APP NEW.hex", "False CAL CAL.hex" }, read.Datablocksettings.Values.Select(f => f.Select + " " + f.Type + " " + f.Path));
        }

        [Fact]
        public void CanSettingsOfAMissingFileAreGivenBackUnchanged()
        {
            CanDeviceSettingsAttributes settings = new CanDeviceSettingsAttributes { XML_PROJECT_FILE_PATH = Path.Combine(TestFiles.NewFolder(), "none.sProj"), BaudRate = "125000" };
            // For a missing file ReadSettings hands back the same object without changing
            // BaudRate, and WriteSettings returns false.
            Assert.Same(settings, new CANSettings().ReadSettings(settings));
            Assert.Equal("125000", settings.BaudRate);
            Assert.False(new CANSettings().WriteSettings(settings));
        }

        [Fact]
        public void RecentProjectsAreSavedAndLoadedNewestFirstKeepingTen()
        {
            // The list file points into a new folder and the static list is cleared, so earlier
            // runs leave nothing behind.
            RecentProjects.recentItemsFile = Path.Combine(TestFiles.NewFolder(), "RecentItems.xml");
            RecentProjects.RecentItems.Clear();
            // After twelve adds the newest ten are p11 down to p2. Adding p5 again moves it to the
            // front with no duplicate.
            for (int i = 0; i < 12; i++)
                RecentProjects.AddRecentItem("p" + i + ".sProj");
            RecentProjects.AddRecentItem("p5.sProj");
            RecentProjects.SaveRecentItems();
            // The list is cleared again, so LoadRecentItems alone fills it.
            RecentProjects.RecentItems.Clear();

            RecentProjects.LoadRecentItems();
            Assert.Equal(new[] { "p5", "p11", "p10", "p9", "p8", "p7", "p6", "p4", "p3", "p2" }, RecentProjects.RecentItems.Select(Path.GetFileNameWithoutExtension));
        }

        [Fact]
        public void TemplatesAreGroupedByOem()
        {
            string working = Directory.GetCurrentDirectory();
            try
            {
                Directory.SetCurrentDirectory(TestFiles.NewFolder());
                // An empty current directory gives no templates.
                Assert.Empty(XMLFileOperation.Loadtemplates());

                // on Linux the folder is listed under its name with backslashes, and XmlDocument opens its files under slashes
                string[] templates = { "OEM1 T1 APP CAL", "OEM2 T2 BOOT", "OEM1 T3 APP" };
                foreach (string folder in new[] { "\\Torlenia\\FLASHER\\ExistingTempletes", "Torlenia/FLASHER/ExistingTempletes" })
                {
                    Directory.CreateDirectory(folder);
                    for (int i = 0; i < templates.Length; i++)
                    {
                        string[] t = templates[i].Split(' ');
                        // Each template names an OEM, a template name and its supported types,
                        // taken from the rest of the line.
                        File.WriteAllText(Path.Combine(folder, "t" + i + ".sTemp"), "<TemplateInfo><OEM>" + t[0] + "</OEM><TemplateName>" + t[1] + "</TemplateName><SupportedDatablockTypes>"
                            + string.Concat(t.Skip(2).Select(type => "<Type>" + type + "</Type>")) + "</SupportedDatablockTypes></TemplateInfo>");
                    }
                }

                Dictionary<string, List<XMLFileOperation.TemplateAttributes>> oems = XMLFileOperation.Loadtemplates();
                // OEM1 gets T1 and T3 and OEM2 gets T2; the keys and templates are sorted before
                // comparing.
                Assert.Equal(new[] { "OEM1", "OEM2" }, oems.Keys.OrderBy(k => k));
                Assert.Equal(new[] { "T1 APP,CAL", "T3 APP" }, oems["OEM1"].Select(t => t.TemplateName + " " + string.Join(",", t.Types)).OrderBy(t => t));
                Assert.Equal("T2 BOOT", oems["OEM2"].Select(t => t.TemplateName + " " + string.Join(",", t.Types)).Single());
            }
            finally
            {
                Directory.SetCurrentDirectory(working);
            }
        }
    }
}
