/*
 * Collects Excel output settings in a WPF dialog. The caller sets OutputDirectory,
 * TemplateDocument and CreateTaskSheets, shows the window, and reads them back when the result is
 * true. Window_Loaded copies the properties into the controls, and the browse buttons fill the
 * text boxes. Only OK writes the controls back into the properties, so Cancel leaves them as they
 * were.
 */
using System;
using System.IO;

using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Forms;
using SPAInternal;

namespace Renderers
{
    public partial class ExcelGraphicsDriverSettings : Window
    {
        public ExcelGraphicsDriverSettings()
        {
            InitializeComponent();
            // Makes the application's main window the owner, so the dialog stays in front of it.
            Owner = System.Windows.Application.Current.MainWindow;
        }

        public string OutputDirectory { get; set; }

        public string TemplateDocument { get; set; }

        public string SheetName { get; set; }

        public bool CreateTaskSheets { get; set; }

        private void buttonBrowse_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog fileDialog = new FolderBrowserDialog();
            // The folder browser starts at the value passed in, not at text typed into the box
            // since loading.
            fileDialog.SelectedPath = OutputDirectory;

            if (fileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                textBoxOutputDirectory.Text = fileDialog.SelectedPath;
        }

        private void buttonBrowseTemplate_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            fileDialog.Reset();
            fileDialog.Filter = "Excel Files (*.xls; *.xlsx)|*.xls;*.xlsx";
            fileDialog.Multiselect = false;
            fileDialog.InitialDirectory = Path.Combine(Win32Helper.GetSPALocation(), "Templates");

            if (fileDialog.ShowDialog() == true)
                textBoxExcelTemplate.Text = fileDialog.FileName;
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            OutputDirectory = textBoxOutputDirectory.Text;
            TemplateDocument = textBoxExcelTemplate.Text;
            // IsChecked is a nullable bool, and .Value expects the check box not to be in its
            // null, indeterminate state.
            CreateTaskSheets = checkBoxCreateTaskSheets.IsChecked.Value;

            // Setting DialogResult closes the window, and ShowDialog returns true to the caller.
            DialogResult = true;
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Null or empty properties leave the text boxes as the XAML defines them.
            if (!String.IsNullOrEmpty(TemplateDocument))
                textBoxExcelTemplate.Text = TemplateDocument;

            if (!String.IsNullOrEmpty(OutputDirectory))
                textBoxOutputDirectory.Text = OutputDirectory;

            checkBoxCreateTaskSheets.IsChecked = CreateTaskSheets;
        }
    }
}
