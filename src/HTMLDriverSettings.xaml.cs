/*
 * Edits HTML output settings in a WPF dialog: a template file, an output folder and a list of
 * extra files. Window_Loaded fills the text boxes from the properties and binds the list box to
 * editedFiles, a copy of AdditionalFiles. The add and remove buttons change only that copy. OK
 * writes the text boxes back and replaces the contents of AdditionalFiles with the copy; Cancel
 * closes with no property changed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using SPAInternal;

namespace Renderers
{
    /// <summary>
    /// Interaction logic for HTMLDriverSettings.xaml
    /// </summary>
    public partial class HTMLDriverSettings : Window
    {
        public HTMLDriverSettings()
        {
            InitializeComponent();
            Owner = System.Windows.Application.Current.MainWindow;
        }

        public string OutputDirectory { get; set; }

        public string TemplateDocument { get; set; }

        private List<string> additionalFiles;

        /// <summary>
        /// The getter creates the list on first use, so it never returns null, even after null is
        /// assigned. Assigning a list stores that reference, so OK writes the edits into the
        /// caller's own list.
        /// </summary>
        public List<string> AdditionalFiles
        {
            get
            {
                if (additionalFiles == null)
                {
                    additionalFiles = new List<string>();
                }
                return additionalFiles;
            }
            set
            {
                additionalFiles = value;
            }
        }

        // The dialog edits this copy, so Cancel leaves AdditionalFiles as it was.
        private List<string> editedFiles;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (!String.IsNullOrEmpty(TemplateDocument))
                textBoxHTMLTemplate.Text = TemplateDocument;

            if (!String.IsNullOrEmpty(OutputDirectory))
                textBoxOutputDirectory.Text = OutputDirectory;

            // Taking the copy here means it reflects whatever list the caller assigned before
            // showing the dialog.
            editedFiles = new List<string>(AdditionalFiles);
            listBoxFileList.ItemsSource = editedFiles;
        }

        private void buttonAddFiles_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();

            // The last filter entry, All Files, lets any file type be added, not just the listed
            // content and style types.
            fileDialog.Filter = "Content and Style Files (*.htm; *.html; *.css; *.gif; *.bmp; *.png; *.jpg; *.jpeg)|*.htm;*.html;*.css;*.gif;*.bmp;*.png;*.jpg;*.jpeg|All Files|*.*";
            fileDialog.Multiselect = true;

            if (fileDialog.ShowDialog() == true)
            {
                // Duplicates are not filtered, so picking a file that is already listed adds it a
                // second time.
                editedFiles.AddRange(fileDialog.FileNames);
                // A List<string> raises no change notifications, so the list box only shows the
                // new entries once ItemsSource is cleared and set again.
                listBoxFileList.ItemsSource = null;
                listBoxFileList.ItemsSource = editedFiles;
            }
        }

        private void buttonRemove_Click(object sender, RoutedEventArgs e)
        {
            var itemsToRemove = listBoxFileList.SelectedItems;

            // RemoveAll drops every entry equal to a selected item, so each copy of a path listed
            // twice goes, even if only one was selected.
            editedFiles.RemoveAll(p => itemsToRemove.Contains(p));
            listBoxFileList.ItemsSource = null;
            listBoxFileList.ItemsSource = editedFiles;
        }

        private void ListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected, so Remove is enabled only while at
            // least one file is selected.
            buttonRemove.IsEnabled = listBoxFileList.SelectedIndex > -1;
        }

        private void buttonBrowseTemplate_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Reset();
            fileDialog.Filter = "HTML Files (*.htm; *.html)|*.htm;*.html";
            fileDialog.Multiselect = false;
            // The picker opens in the Templates folder under the path that
            // Win32Helper.GetSPALocation returns.
            fileDialog.InitialDirectory = Path.Combine(Win32Helper.GetSPALocation(), "Templates");

            if (fileDialog.ShowDialog() == true)
                textBoxHTMLTemplate.Text = fileDialog.FileName;
        }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog fileDialog = new FolderBrowserDialog();
            // The folder browser starts at the OutputDirectory passed in, not at later edits to
            // the text box.
            fileDialog.SelectedPath = OutputDirectory;

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                textBoxOutputDirectory.Text = fileDialog.SelectedPath;
        }

        /// <summary>
        /// The two text boxes are copied here, and the edited files replace the entries of
        /// AdditionalFiles in place.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            OutputDirectory = textBoxOutputDirectory.Text;
            TemplateDocument = textBoxHTMLTemplate.Text;
            AdditionalFiles.Clear();
            AdditionalFiles.AddRange(editedFiles);

            // Closes the window, and ShowDialog returns true to the caller.
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
