/*
 * Collects Word output settings in a Windows Forms dialog. The caller sets TemplateDocument,
 * OutputDirectory and CreateTaskSheets; the Load handler copies them into the controls, and the OK
 * handler copies the controls back. OK and Cancel close the form through the DialogResult values
 * set on them, so Cancel leaves the properties as they were.
 */
using System;
using System.Windows.Forms;
using System.IO;
using SPAInternal;

namespace Renderers
{
    public partial class WordDriverSettings : Form
    {
        public WordDriverSettings()
        {
            InitializeComponent();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Reset();
            fileDialog.Filter = "Word Document Templates (*.dot; *.dotx)|*.dot;*.dotx";
            // The picker opens in the Templates folder under the path that
            // Win32Helper.GetSPALocation returns.
            fileDialog.InitialDirectory = Path.Combine(Win32Helper.GetSPALocation(), "Templates");
            fileDialog.Multiselect = false;

            if (fileDialog.ShowDialog() == DialogResult.OK)
                textBoxDocumentTemplate.Text = fileDialog.FileName;
        }

        private void buttonBrowseOutputDirectory_Click(object sender, EventArgs e)
        {
            // No starting folder is set, and only a confirmed choice replaces the text box.
            FolderBrowserDialog fileDialog = new FolderBrowserDialog();

            if (fileDialog.ShowDialog() == DialogResult.OK)
                textBoxOutputFolder.Text = fileDialog.SelectedPath;
        }

        public string OutputDirectory { get; set; }

        public string TemplateDocument { get; set; }

        public bool CreateTaskSheets { get; set; }


        private void WordDriverSettings_Load(object sender, EventArgs e)
        {
            // Null properties show as empty text boxes, since TextBox turns null Text into an
            // empty string.
            textBoxDocumentTemplate.Text = TemplateDocument;
            textBoxOutputFolder.Text = OutputDirectory;
            checkBoxCreateTaskSheets.Checked = CreateTaskSheets;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // This runs before the form closes through the button's DialogResult of OK, so the
            // caller reads updated values.
            TemplateDocument = textBoxDocumentTemplate.Text;
            OutputDirectory = textBoxOutputFolder.Text;
            CreateTaskSheets = checkBoxCreateTaskSheets.Checked;
        }
    }
}
