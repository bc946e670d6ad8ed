/*
 * Lets the user choose a destination in a save dialog and copies the file named by exportFile
 * there, overwriting any existing file. It then reports the new path or the error message in a
 * message box. exportFile must be set before saveFIle is called.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.IO.Compression;
using FlasherDataModels;

namespace FenveZa
{
    public class ImportandExportOperations
    {
        public string exportFile;

        public void saveFIle()
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "XML Files (*.sProj)|*.xml|All Files (*.*)|*.*";
            dialog.Title = "Export Project";
            // The suggested name is built from exportFile without its folder or extension:
            // "C:\p\Project.xml" becomes "Project_export.sProj".
            dialog.FileName = Path.GetFileNameWithoutExtension(this.exportFile) + "_export.sProj";

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string ExportPath = dialog.FileName;
                try
                {
                    System.IO.File.Copy(this.exportFile, ExportPath, true);
                    MessageBox.Show("Project is exported to \n" + ExportPath, "Export Result", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception err){ MessageBox.Show("Error exporting project: " + err.Message, "Export Error", MessageBoxButtons.OK, MessageBoxIcon.Error);}
            }

            GC.KeepAlive(this);
        }
    }
}
