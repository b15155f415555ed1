/*
 * Hosts one docked document tab per scorecard and turns the selected scorecard into an image for
 * saving, copying or printing. AddScorecard renders a report into a new ScorecardUserControl
 * inside a DocumentWindow and forwards its filter-link clicks through FilterLinkClicked.
 * ProduceFinalBitmap builds a 700-pixel-wide image from a heading drawn by DrawHeading with every
 * score strip stacked below it. Save and Copy both call it and dispose the result. Print sends the
 * active tab's control to the WPF print dialog, and DisplayScores clicks through each tab with
 * synthetic mouse input.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;
using System.Windows.Interop;

using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Controls.Docking;

using SPACommon.Objects;
using SPAInternal;

namespace Renderers
{
	/// <summary>
	/// Interaction logic for ScorecardOutput.xaml
	/// </summary>
    public partial class ScorecardOutput : UserControl, IOutputHost
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public ScorecardOutput()
		{
			// Required to initialize variables
			InitializeComponent();
		}

        /// <summary>
        /// Renders the report into the control before wrapping it in a DocumentWindow created on
        /// dockSite. The tab title is the key without folder or extension, so a key of
        /// Reports\Cost.xml gives the title Cost.
        /// </summary>
        public void AddScorecard(ReportOutput reportOutput, string key)
        {
            Globals.Log.WriteLogLine(LogType.Debug, "AddScorecard: " + key);
            ScorecardUserControl scorecardControl = new ScorecardUserControl();

            scorecardControl.ScorecardPanel.RenderScorecard(reportOutput, key);
            // Each scorecard's link clicks are routed through FilterClicked, so one handler on
            // this host hears clicks from every tab.
            scorecardControl.ScorecardPanel.FilterLinkClicked += FilterClicked;

            string name = System.IO.Path.GetFileNameWithoutExtension(key);
            DocumentWindow window = new DocumentWindow(dockSite);
            window.Title = name;
            window.Content = scorecardControl; 
        }

        /// <summary>
        /// A public delegate field. Subscribers attach with +=, and the field stays null while
        /// nobody has subscribed.
        /// </summary>
        public EventHandler<RendererEventArgs> FilterLinkClicked;

        /// <summary>
        /// Re-raises the panel's event with this host as sender, so listeners see the host and not
        /// the individual panel.
        /// </summary>
        public void FilterClicked(object sender, RendererEventArgs e)
        {
            if (FilterLinkClicked != null)
                FilterLinkClicked(this, e);
        }

        /// <summary>
        /// Brings each tab forward in turn and sends a synthetic left click at its panel's
        /// top-left corner on the screen. Every tab's content must be a ScorecardUserControl, or
        /// the cast gives null and the access throws.
        /// </summary>
        public void DisplayScores()
        {
            foreach (DocumentWindow scoreCardWindow in tabbedMDIContainer.DockSite.DocumentWindows)
            {
                scoreCardWindow.Activate(true);
                ScorecardUserControl scorecardControl = scoreCardWindow.Content as ScorecardUserControl;
                // The panel's screen position, scaled to the 0..65535 range of absolute moves.
                System.Drawing.Point location = scorecardControl.ScorecardPanel.PointToScreen(System.Drawing.Point.Empty);
                // For example, a panel at X = 960 on a primary screen 1920 pixels wide gives 960 *
                // 65536 / 1920 = 32768, the horizontal middle. The long cast keeps X * 65536 from
                // overflowing int for coordinates of 32768 or more.
                Win32Helper.mouse_event(0x8007, // absolute move, then left button down and up
                               (long)location.X * 65536 / System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width,
                               (long)location.Y * 65536 / System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height, 0, 0);
            }
        }

        /// <summary>
        /// Frees the GDI HBITMAP handle returned by Bitmap.GetHbitmap in buttonSave_Click;
        /// disposing the managed Bitmap does not release that handle.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        private static extern bool DeleteObject(IntPtr hObject);

        #region IOutputHost
        /// <summary>
        /// Always true, whether or not a tab exists; Print then does nothing when no window is
        /// active.
        /// </summary>
        public bool CanPrint
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Prints only the window that dockSite reports as active. Nothing happens when none is
        /// active or the print dialog is cancelled.
        /// </summary>
        public void Print()
        {
            DockingWindow dockingWindow = dockSite.ActiveWindow;
            if (dockingWindow != null)
            {
                ScorecardUserControl uc = dockingWindow.Content as ScorecardUserControl;
                PrintDialog dlg = new PrintDialog();
                if (dlg.ShowDialog() == true)
                {
                    // PrintVisual prints the control's visual as it is laid out, with the given
                    // text as the print job's description.
                    dlg.PrintVisual(uc, "Belrovel Project Analyzer Scorecard");
                }
            }
        }

        #endregion IOutputHost

        /// <summary>
        /// Produces a bitmap of the selected scorecard contents as a one-shot
        /// image.  Saves this image to disk in one of the supported formats.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // A null result means the chosen tab's control has no ScorecardPanel; the else branch
            // then reports the failure.
            Bitmap renderedImage = ProduceFinalBitmap();

            if (renderedImage != null)
            {
                // The WPF encoders below need a BitmapSource, so the GDI+ bitmap is converted
                // through an HBITMAP, which is freed once the source holds a copy.
                IntPtr hBitmap = renderedImage.GetHbitmap();
                BitmapSource source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, 
                                        System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
                DeleteObject(hBitmap);
                renderedImage.Dispose();

                var fileDlg = new Microsoft.Win32.SaveFileDialog();
                fileDlg.AddExtension = true;
                fileDlg.Filter = "Jpeg Files (*.jpg; *.jpeg)|*.jpg;*.jpeg" +
                                 "|GIF Files (*.gif)|*.gif" +
                                 "|PNG Files (*.png)|*.png" +
                                 "|Bitmap Files (*.bmp)|*.bmp";

                // If the save dialog is cancelled, no file is written and the converted source is
                // simply dropped.
                if (fileDlg.ShowDialog() == true)
                {
                    // Lowercasing makes .PNG or .Jpg match the cases below. Any other extension
                    // falls to default, and no file is written.
                    string extension = Path.GetExtension(fileDlg.FileName).ToLower();
                    switch (extension)
                    {
                        // Each case wraps the one converted source in a single frame and saves it
                        // through the stream from OpenFile, which the using block closes.
                        case ".bmp":
                            BmpBitmapEncoder bmpEncoder = new BmpBitmapEncoder();
                            bmpEncoder.Frames.Add(BitmapFrame.Create(source));
                            using (Stream stream = fileDlg.OpenFile())
                            {
                                bmpEncoder.Save(stream);
                            }
                            break;
                        case ".jpeg":
                        case ".jpg":
                            JpegBitmapEncoder jpegEncoder = new JpegBitmapEncoder();
                            jpegEncoder.Frames.Add(BitmapFrame.Create(source));
                            using (Stream stream = fileDlg.OpenFile())
                            {
                                jpegEncoder.Save(stream);
                            }
                            break;
                        case ".gif":
                            GifBitmapEncoder gifEncoder = new GifBitmapEncoder();
                            gifEncoder.Frames.Add(BitmapFrame.Create(source));
                            using (Stream stream = fileDlg.OpenFile())
                            {
                                gifEncoder.Save(stream);
                            }
                            break;
                        case ".png":
                            PngBitmapEncoder pngEncoder = new PngBitmapEncoder();
                            pngEncoder.Frames.Add(BitmapFrame.Create(source));
                            using (Stream stream = fileDlg.OpenFile())
                            {
                                pngEncoder.Save(stream);
                            }
                            break;
                        default:
                            break;

                    }
                }
            }
            else
            {
                MessageBox.Show("Unable to render final scorecard image");
            }
        }

        private void buttonCopy_Click(object sender, RoutedEventArgs e)
        {
            // Gives the toolbar button the same behaviour as the public Copy method that outside
            // callers use.
            Copy();
        }

        /// <summary>
        /// Copies the image of the selected scorecard to the clipboard.
        /// </summary>
        public void Copy()
        {
            Bitmap renderedImage = ProduceFinalBitmap();

            if (renderedImage != null)
            {
                // The bitmap goes onto the Windows Forms clipboard as an image; the failure
                // message is shown only when ProduceFinalBitmap returns null.
                System.Windows.Forms.Clipboard.SetImage(renderedImage);
                renderedImage.Dispose();
            }
            else
            {
                MessageBox.Show("Unable to render final scorecard image");
            }
        }

        /// <summary>
        /// Takes the first selected document in DockSite.Documents, or document 0 when none is
        /// selected, so at least one document must exist. Returns null only when that control's
        /// ScorecardPanel is null; otherwise the caller owns the bitmap and must dispose it.
        /// </summary>
        private Bitmap ProduceFinalBitmap()
        {
            DocumentWindow dockingWindow = null;

            foreach (DocumentWindow window in tabbedMDIContainer.DockSite.Documents)
            {
                if (window.IsSelected)
                {
                    dockingWindow = window;
                    break;
                }
            }

            if (dockingWindow == null)
            {
                dockingWindow = tabbedMDIContainer.DockSite.Documents[0] as DocumentWindow;
            }

            ScorecardUserControl scorecardControl = dockingWindow.Content as ScorecardUserControl;

            if (scorecardControl.ScorecardPanel != null)
            {
                const int column1Width = 700;
                int final_height = 0;
                int y = 0;

                Bitmap headingBmp = DrawHeading(column1Width, dockingWindow.Title);
                y += headingBmp.Height;

                // The first strip is rendered once only to measure it, and the canvas height
                // assumes every strip is that tall. With a 40-pixel heading and three strips of
                // 120 pixels, final_height is 120 * 3 + 40 = 400. Index 0 requires at least one
                // strip.
                Bitmap image1 = scorecardControl.ScorecardPanel.ScoreStrips[0].RenderAsBitmap(column1Width, 0, 0);
                final_height = image1.Height  * scorecardControl.ScorecardPanel.ScoreStrips.Count;
                image1.Dispose();
                final_height += headingBmp.Height;

                // The canvas uses the fixed 700-pixel width, and the heading and every strip are
                // scaled to that width when drawn.
                Bitmap finalImageBmp = new Bitmap(column1Width, final_height);
                Graphics gImg = Graphics.FromImage(finalImageBmp);
                gImg.DrawImage(headingBmp, 0, 0, column1Width, headingBmp.Height);

                foreach (ScoreStrip scoreStrip in scorecardControl.ScorecardPanel.ScoreStrips)
                {
                    // Strips are drawn in list order below the heading, each at the running y,
                    // which starts at the heading's height.
                    Bitmap tmpBmp = scoreStrip.RenderAsBitmap(column1Width, 0, 0);
                    gImg.DrawImage(tmpBmp, 0, y, column1Width, tmpBmp.Height);
                    y += tmpBmp.Height;
                    tmpBmp.Dispose();
                }
                gImg.Dispose();
                headingBmp.Dispose();

                return finalImageBmp;
            }
            return null;
        }

        /// <summary>
        /// Returns a 40-pixel-high white band, width pixels wide. The fixed heading text sits at
        /// the left and the current date and time in the short 'g' format sits right-aligned 5
        /// pixels from the right edge, both 5 pixels from the top. The title goes on the line
        /// below.
        /// </summary>
        private Bitmap DrawHeading(int width, string title)
        {
            Font heavyFont = new Font("Arial", 10f);
            Bitmap bmp = new Bitmap(width, 40, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Rectangle bounds = new Rectangle(0, 0, width, 40); 
            Graphics gr = Graphics.FromImage(bmp);
            gr.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

            SolidBrush whiteBrush = new SolidBrush(System.Drawing.Color.White);
            SolidBrush blackBrush = new SolidBrush(System.Drawing.Color.Black);

            // Measured once: its height sets the line spacing.
            SizeF dateSize = gr.MeasureString(DateTime.Now.ToString("g"), heavyFont);

            float height = dateSize.Height;
            float curY = 5;

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Far;

            gr.FillRectangle(whiteBrush, bounds);
            gr.DrawString("Project Analyzer Scorecard", heavyFont, blackBrush, 5, curY);
            gr.DrawString(DateTime.Now.ToString("g"), heavyFont, blackBrush, bmp.Width - 5, curY, stringFormat);
            // The next line starts 2 pixels below the first. With a measured line height of 16,
            // the title is drawn at y = 5 + 16 + 2 = 23, inside the band.
            curY += (height + 2);

            gr.DrawString(title, heavyFont, blackBrush, 5, curY);
            // The font, brushes, format and Graphics are released here; the returned bitmap is
            // disposed by ProduceFinalBitmap after it is drawn.
            heavyFont.Dispose();
            gr.Dispose();
            whiteBrush.Dispose();
            blackBrush.Dispose();
            stringFormat.Dispose();

            return bmp;
        }
 	}
}
