/*
 * Finds files whose names contain the text in tb_filename, either under a folder picked with a
 * folder dialog or across the computer's drives. On load, the drive list is built from DriveInfo
 * and bound to dg_laufwerke. When no folder is chosen, the execute button searches the checked
 * drives; otherwise it searches the chosen folder. The search-all button covers every drive. Every
 * search walks folders level by level with a queue, and unreadable folders are skipped. During
 * drive searches the main window is hidden, then shown again with the number of files found.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace SearchFileName
{
    /// <summary>
    /// Interaktionslogik für Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Filled once in window1_Loaded; btn_execute_Click reads checkValue from these same
        /// objects that dg_laufwerke shows, so this must be set before execute runs.
        /// </summary>
        List<DatagridviewObject> dgList;

        public Window1()
        {
            InitializeComponent();
        }

        private void window1_Loaded(object sender, RoutedEventArgs e)
        {
            dgList = initDgvoList();
            dg_laufwerke.ItemsSource = this.dgList;
        }

        public List<DatagridviewObject> initDgvoList()
        {
            List<DatagridviewObject> dgList = new List<DatagridviewObject>();
            foreach (string drive in GetAllDrives())
            {
                // Every drive starts unchecked, so no drive is searched until the user checks its
                // row.
                dgList.Add(new DatagridviewObject() { checkValue = false, drivename = drive });
            }
            return dgList;
        }

        /// <summary>
        /// Searches for fileNameToSearchFor, searches by standard even in Subfolders
        /// </summary>
        /// <param name="root">First to start with searching process</param>
        /// <param name="fileNameToSearchFor">what is there to search for</param>
        /// <param name="searchSubfolders">whether subfolders are searched as well</param>
        public static List<string> GetAllFilesFromFolderWithFileName(string root, string fileNameToSearchFor, bool searchSubfolders = true)
        {
            // Holds folders still waiting to be listed; taking from the front visits the tree
            // level by level instead of recursing, so deep trees do not grow the call stack.
            Queue<string> pending = new Queue<string>();
            List<string> foundFiles = new List<string>();
            pending.Enqueue(root);
            while (pending.Count != 0)
            {
                var path = pending.Dequeue();
                // Any error while listing files, such as access denied, is swallowed so the rest
                // of the tree is still searched.
                try
                {
                    var files = Directory.GetFiles(path, "*.*", SearchOption.TopDirectoryOnly);
                    foreach (var file in files)
                    {
                        // This is a case-sensitive substring test on the file name only: "port"
                        // finds "Report.txt" but not "PORT.log", and an empty search text matches
                        // every file.
                        if (Path.GetFileName(file).Contains(fileNameToSearchFor))
                        {
                            foundFiles.Add(file);
                        }
                    }
                }
                catch { }
                // Subfolders are listed in a separate try, so a folder whose files cannot be read
                // may still have its children queued.
                try
                {
                    if (searchSubfolders)
                    {
                        var subDirs = Directory.GetDirectories(path, "*.*", SearchOption.TopDirectoryOnly);
                        foreach (var dir in subDirs)
                        {
                            pending.Enqueue(dir);
                        }
                    }
                }
                catch { }
            }
            return foundFiles;
        }

        private void btn_choosePath_Click(object sender, RoutedEventArgs e)
        {
            // Create a Vista style dialog
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.InitialDirectory = "C:\\Users";
            dialog.IsFolderPicker = true;

            // Show the dialog for folder selection
            if (dialog.ShowDialog() == CommonFileDialogResult.Ok)
            {
                // A non-empty label switches btn_execute_Click from drive mode to folder mode.
                lbl_directoryPath.Content = dialog.FileName ?? "";
            }
        }

        private void btn_execute_Click(object sender, RoutedEventArgs e)
        {
            // An empty label means no folder was chosen, so the checked drives are searched
            // instead.
            if (lbl_directoryPath.Content.Equals(""))
            {
                List<string> foundFiles = new List<string>();
                // Stays true until the first checked drive is reached, so the start message and
                // the hiding happen only once, and an empty selection is detected after the loop.
                Boolean firsttime = true;
                foreach (DatagridviewObject dg in this.dgList)
                {
                    if (dg.checkValue)
                    {
                        if (firsttime)
                        {
                            firsttime = false;
                            MessageBox.Show("Searching starts, it can take 1 minute!");
                            Application.Current.MainWindow.Hide();
                        }
                        // Appending a backslash turns a name like "C:" back into the root "C:\";
                        // "C:" alone would refer to that drive's current directory.
                        foundFiles.AddRange(GetAllFilesFromFolderWithFileName(dg.drivename + "\\", tb_filename.Text));
                    }
                }
                if (firsttime)
                {
                    MessageBox.Show("You did not choose anything");
                    return;
                }
                lb_foundFiles.ItemsSource = foundFiles;
                Application.Current.MainWindow.Show();
                MessageBox.Show("Finished " + lb_foundFiles.Items.Count + " files found");
            }
            else
            {
                // Folder mode neither hides the window nor reports a count; adding "" turns the
                // label content into a string.
                lb_foundFiles.ItemsSource = GetAllFilesFromFolderWithFileName(lbl_directoryPath.Content + "", tb_filename.Text);
            }
        }

        /// <summary>
        /// Searches every drive, regardless of which rows are checked in dg_laufwerke.
        /// </summary>
        private void btn_searchInAllDirectories_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show("Searching starts, it can take 1 minute!");
            Application.Current.MainWindow.Hide();
            List<string> foundFiles = new List<string>();
            foreach (string drive in GetAllDrives())
            {
                foundFiles.AddRange(GetAllFilesFromFolderWithFileName(drive + "\\", tb_filename.Text));
            }
            lb_foundFiles.ItemsSource = foundFiles;
            Application.Current.MainWindow.Show();
            MessageBox.Show("Suche beendet" + lb_foundFiles.Items.Count + " Dateien gefunden");
        }

        private List<string> GetAllDrives()
        {
            List<string> liste = new List<string>();
            foreach (var drive in DriveInfo.GetDrives())
            {
                // DriveInfo names end in a backslash, so "C:\" becomes "C:"; callers add the
                // backslash back before searching.
                liste.Add(drive.Name.Trim('\\'));
            }
            return liste;
        }

        private void btn_delPath_Click(object sender, RoutedEventArgs e)
        {
            // Clearing the label sends the next execute back to searching the checked drives.
            lbl_directoryPath.Content = "";
        }

    }
}
