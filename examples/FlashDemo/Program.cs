/*
 * Reads CAN settings from the project file given as the first argument, or from a default beside
 * the executable, and prints them. The data file of each selected block is read into the static
 * UDSNavigator.Flashingfiles map before any navigator runs. A navigator with console handlers then
 * runs on a worker thread that receives the project path. Main waits for that thread, then adds
 * the project to the recent list and saves it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using FenveZa;
using FlasherDataModels;
using UDSClientAccess;

// Reads a .sProj project, loads its HEX files and flashes the ECU through the J2534 device.
class Program
{
    static void Main(string[] args)
    {
        // GetFullPath keeps projectDir absolute even when the argument is relative.
        string projectPath = Path.GetFullPath(args.Length > 0 ? args[0]
            : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Demo.sProj"));
        string projectDir = Path.GetDirectoryName(projectPath);

        RecentProjects.LoadRecentItems();

        var s = new CANSettings().ReadSettings(new CanDeviceSettingsAttributes { XML_PROJECT_FILE_PATH = projectPath });
        Console.WriteLine("BaudRate " + s.BaudRate + ", PhysicalCANID " + s.PhysicalCANID
            + ", FunctionalCANID " + s.FunctionalCANID + ", ResponseCANID " + s.ResponseCANID);

        UDSNavigator.Flashingfiles = new Dictionary<string, List<Datablocks>>();
        foreach (var block in s.Datablocksettings.Values)
        {
            // Unselected blocks get no entry in the map.
            if (!block.Select) continue;
            // Block paths are relative to the project's folder, but a rooted Path replaces that
            // folder in Path.Combine.
            string path = Path.Combine(projectDir, block.Path);
            var list = new List<Datablocks>();
            new HexFile_FO().ReadFile(path, block.Type, list);
            UDSNavigator.Flashingfiles[path] = list;
            Console.WriteLine("Loaded " + block.Type + " " + path);
        }

        var nav = new UDSNavigator();
        nav.TraceBox += (message, length) => Console.WriteLine("Trace: " + message);
        nav.InformationBox += message => Console.WriteLine("Info: " + message);
        nav.ProcessingResults += message => Console.WriteLine("Result: " + message);
        nav.ProgressChanged += () => Console.WriteLine("Progress: " + nav.Progress + "%");

        var t = new Thread(nav.UDSCoreThreadMethod);
        t.Start(projectPath);
        // Join holds Main until the thread method returns, so the recent list is saved only after
        // that.
        t.Join();

        RecentProjects.AddRecentItem(projectPath);
        RecentProjects.SaveRecentItems();
        Console.WriteLine("Recent projects: " + string.Join(", ", RecentProjects.RecentItems));
    }
}
