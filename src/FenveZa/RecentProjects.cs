/*
 * Keeps a most-recently-used list of project paths in a static list and persists it as XML in a
 * folder under the user's application data directory. LoadRecentItems fills the list from the
 * file, or creates the folder and an empty RecentItems file when none exists. AddRecentItem
 * changes only the list in memory, so SaveRecentItems must be called to persist it; saving
 * rewrites the whole file from the list. Every error is swallowed without notice.
 */
using System;
using System.Collections.Generic;
using System.IO;

using System.Xml;

namespace FenveZa
{
    public class RecentProjects
    {
        static public string recentItemsFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Torlenia\\FLASHER\\Recents\\RecentItems.xml";
        protected static List<string> recentItemsList = new List<string>();
        protected static int maxRecentItems = 10;

        /// <summary>
        /// Returns the live static list, so callers' changes become part of what SaveRecentItems
        /// writes.
        /// </summary>
        public static List<string> RecentItems
        {
            get { return recentItemsList; }
        }

        public static void LoadRecentItems()
        {

            XmlDocument doc, doc_1;
            XmlElement rootNode;
            string directoryPath = null;
            XmlNodeList recentItemNodes=null;
            doc = null;
            rootNode = null;
            try
            {
                if (File.Exists(recentItemsFile))
                {
                    doc_1 = new XmlDocument();
                    doc_1.Load(recentItemsFile);
                    // GetElementsByTagName finds RecentItem elements at any depth; if Load throws,
                    // the catch leaves the existing list uncleared.
                    recentItemNodes = doc_1.GetElementsByTagName("RecentItem");
                    recentItemsList.Clear();
                    foreach (XmlNode recentItemNode in recentItemNodes)
                    {
                        recentItemsList.Add(recentItemNode.InnerText);
                    }
                }

                else
                {
                    directoryPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Torlenia\\FLASHER\\Recents";
                    Directory.CreateDirectory(directoryPath);
                    // Create the file if it doesn't exist
                    doc = new XmlDocument();
                    rootNode = doc.CreateElement("RecentItems");
                    doc.AppendChild(rootNode);
                    doc.Save(recentItemsFile);
                }
            }
            catch (Exception)
            {

            }
        }
        public static void SaveRecentItems()
        {
            XmlDocument doc;
            XmlElement itemNode=null;

            try
            {

                doc = new XmlDocument();
                XmlElement rootNode = doc.CreateElement("RecentItems");

            // Writes items in list order, so index 0, the most recent, comes first and is reloaded
            // first.
            for (int i = 0; i < recentItemsList.Count; i++)
            {
                itemNode = doc.CreateElement("RecentItem");
                itemNode.InnerText = recentItemsList[i];
                rootNode.AppendChild(itemNode);
            }
                doc.AppendChild(rootNode);
                doc.Save(recentItemsFile);

            }
            catch (Exception) { }
            
        }

        public static void AddRecentItem(string itemPath)
        {
            try
            {


                // Remove drops only the first exact, case-sensitive match. With 10 items, adding a
                // new path gives 11 and the oldest is dropped; re-adding an existing path just
                // moves it to the front.
                recentItemsList.Remove(itemPath);
                recentItemsList.Insert(0, itemPath);

                if (recentItemsList.Count > maxRecentItems)
                {
                    recentItemsList.RemoveAt(recentItemsList.Count - 1);
                }
            }
            catch (Exception) { }
        }
    }


}
