/*
 * Builds one row of a scorecard as a WinForms strip for a single criterion and its score: a status
 * LED, the criterion name, a clickable task count, an info or additional-info button, and a
 * right-anchored ColorBarGauge or a text label explaining which filter is missing. The constructor
 * stores the criterion and score first, because GetLEDImage and the click handlers read those two
 * fields later. GetScoreValue and GetLEDType turn the score into an LED index under the
 * criterion's grading. RenderAsBitmap draws the same content onto a bitmap, and clicking the count
 * raises FilterLinkClicked with the score and criterion.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using SPACommon;
using SPACommon.Objects;
using SPAInternal;
using System.Reflection;

namespace Renderers
{
    public partial class ScoreStrip : UserControl
    {
      
        /// <summary>
        /// LED indices follow the order of the image keys set on imgLEDs in InitializeComponent:
        /// green, yellow, red, gray.
        /// </summary>
        const int LED_GREEN = 0;
        const int LED_YELLOW = 1;
        const int LED_RED = 2;
        const int LED_GRAY = 3;

        /// <summary>
        /// Indices into imgButtons, in the order its image keys are set in InitializeComponent.
        /// </summary>
        const int BTN_INFO = 0;
        const int BTN_EDIT = 1;
        const int BTN_ADDITIONAL_INFO = 2;

        const int margin = 6;
        const int vert_margin = 4;
        const int led_y = vert_margin;
        /// <summary>
        /// Extra right-hand spacing subtracted together with margin when the gauge is placed
        /// against the right edge.
        /// </summary>
        const int wpfRightMargin = 16;

        PictureBox led;
        
        Criteria crit;
        Score score;

        List<IBelrovelTask> filteredTasks;
        /// <summary>
        /// Control that gets focus back after the info dialogs close. The constructor sets it to
        /// the task-count link.
        /// </summary>
        Control focusControl;

        /// <summary>
        /// A public delegate field, not an event. linkClicked invokes it only when something is
        /// attached.
        /// </summary>
        public EventHandler<RendererEventArgs> FilterLinkClicked;

        /// <summary>
        /// Word-wraps text for tooltips; text shorter than width comes back unchanged, so short
        /// multi-line text keeps its own breaks. chars is the sb length at which the current output
        /// line must end. A word that would pass it starts a new line, and chars becomes that
        /// line's start plus width. With width 10, "aaaa bbbb cccc" gives "aaaa bbbb " (length 10),
        /// then "cccc" would reach 14, so it moves to a new line. Words are never split, and every
        /// source line ends with a line break.
        /// </summary>
        private string WrapString(string text, int width)
        {
            var sb = new StringBuilder();
            
            if(string.IsNullOrEmpty(text)||text.Length<width)
            {
                return text;
            }
            int chars = width;

            // Carriage returns are dropped so that "\r\n" and "\n" both split on "\n" alone.
            foreach(var line in text.Replace("\r","").Split("\n".ToCharArray()))
            {
                var  words = line.Split(" ".ToCharArray());
                foreach (var word in words)
                {
                    if (sb.Length + word.Length > chars)
                    {
                        sb.AppendLine("");
                        chars = sb.Length + width;
                    }
                    sb.AppendFormat("{0} ", word);
                }
                
                sb.AppendLine("");
                chars = sb.Length + width;
            }

            return sb.ToString();
        } 

        /// <summary>
        /// Every tooltip goes through WrapString at 65 characters so the balloon stays narrow.
        /// </summary>
        private void SetToolTip(Control c, string text)
        {
            toolTip1.SetToolTip(c, WrapString(text,65));
        }
              

        /// <summary>
        /// Needs crit and score to be set. PrerequisitesSatisfied decides between the gray LED and
        /// a graded colour.
        /// </summary>
        public Image GetLEDImage()
        {
            return imgLEDs.Images[GetLEDType(crit, GetScoreValue(crit, score), score.PrerequisitesSatisfied)];
        }

        /// <summary>
        /// The value that the criterion's score type grades.
        /// </summary>
        internal static double GetScoreValue(Criteria crit, Score score)
        {
            double value;

            // An unrecognised score type falls through to default and is graded by percent, like
            // PercentCompliance.
            switch(crit.ScoreType)
            {
                default:
                case ScoreType.PercentCompliance:
                    value = score.Percent;
                    break;
                case ScoreType.SuccessCount:
                    value = score.Matched;
                    break;
                case ScoreType.Averge:
                    value = score.Raw;
                    break;
            }
            return value;
        }

        /// <summary>
        /// The LED index of a value under the criterion's grading.
        /// </summary>
        internal static int GetLEDType(Criteria crit, double value, bool prerequisitesSatisfied)
        {
            int ledType = LED_GREEN;

            if(!prerequisitesSatisfied)
            {
                ledType = LED_GRAY;
            }
            else
            {
                // Range grading: LeftValue is the centre, MiddleValue the half-width of the green
                // band, and EndValue the width of the yellow band on each side. With 50, 10 and 5,
                // green is 40 to 60, yellow is 35 to under 40 and over 60 to 65, and anything else
                // stays red.
                if (crit.Grading == GradingType.Range)
                {
                    ledType = LED_RED;

                    var center = crit.LeftValue;
                    var green = crit.MiddleValue;
                    var ycutoff = crit.EndValue;

                    var gmin = center - green;
                    var gmax = center + green;
                    var ymin = gmin - ycutoff;
                    var ymax = gmax + ycutoff;

                    if (value >= gmin && value <= gmax)
                    {
                        ledType = LED_GREEN;
                    }

                    if (value > gmax && value <= ymax)
                    {
                        ledType = LED_YELLOW;
                    }

                    if (value < gmin && value >= ymin)
                    {
                        ledType = LED_YELLOW;
                    }
                }
                else
                {
                    // Red grading treats any nonzero value as red and only exactly zero as green.
                    if (crit.Grading == GradingType.Red)
                    {

                        if (value != 0)
                        {
                            ledType = LED_RED;
                        }
                        else
                        {
                            ledType = LED_GREEN;
                        }
                    }
                    else
                    {
                        

                        // Lower grading is green at or below LeftValue, yellow below MiddleValue,
                        // and red from there up; any other grading mirrors this. With Lower,
                        // LeftValue 5 and MiddleValue 10: 3 is green, 7 is yellow, 12 is red.
                        if (value <= crit.LeftValue)
                        {
                            ledType = (crit.Grading == GradingType.Lower ? LED_GREEN : LED_RED);
                        }
                        else
                        {
                            if (value < crit.MiddleValue)
                            {
                                ledType = LED_YELLOW;
                            }
                            else
                            {
                                ledType = (crit.Grading == GradingType.Lower ? LED_RED: LED_GREEN);
                            }

                        }
                    }
                }
            }
            // With two colours, yellow collapses to green under Lower grading and to red under
            // every other grading, including Range.
            if (crit.ScoreColorCount == 2 && ledType == LED_YELLOW)
            {
                ledType = (crit.Grading == GradingType.Lower ? LED_GREEN : LED_RED);
            }
            return ledType;

        }

        /// <summary>
        /// Builds the whole strip at construction time. Positions come from the designer width of
        /// 624, and anchors keep the right-hand parts on the right edge when the strip is resized.
        /// </summary>
        public ScoreStrip(Criteria crit,Score score,bool bReadOnly)
        {
            InitializeComponent();

            this.crit = crit;
            this.score = score;



            Font normalFont = new Font("Tahoma", 9);


            bool bVisTotal,
                 bVisScore;

            // Outside Red grading, a Matched of -1 hides the count, and the gauge also needs a
            // Total other than -1 or 0. Under Red grading the count shows only when something
            // matched, and the gauge is always shown.
            if (crit.Grading != GradingType.Red)
            {
                bVisTotal = score.Matched != -1;
                bVisScore = (bVisTotal) && (score.Total != -1) && (score.Total!=0);
            }
            else
            {
                bVisTotal = score.Matched > 0;
                bVisScore = true;
            }

      

            ColorBarGauge barGauge = new ColorBarGauge(crit, score);
            // The gauge sits against the right edge. The 62 pixels left of it (canvasLeft - 62)
            // hold the info button, and the task link goes left of that slot.
            int canvasLeft = this.Width-barGauge.Width-(margin+wpfRightMargin);
            barGauge.Location = new Point(canvasLeft,0);
            barGauge.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            Controls.Add(barGauge);


          

            led = new PictureBox();
            led.Image = GetLEDImage();
            led.Location = new Point(margin,led_y);
            led.Size = new Size(16, 16);
            Controls.Add(led);

            LinkLabel linkTotal = new LinkLabel();
            linkTotal.AutoSize = true;
            string plural = (score.Matched==1 ? "":"s");
            linkTotal.Text = "(" + score.Matched + " task" +plural+ ")";
            // The link covers the number and the word, not the parentheses. For Matched 12 the
            // text is "(12 tasks)": the link starts at index 1 and has length 2 + 5 + 1 = 8, which
            // covers "12 tasks".
            int linkLength = score.Matched.ToString().Length+5+plural.Length;
            linkTotal.LinkArea = new LinkArea(1, linkLength);
            linkTotal.Font = normalFont;
            linkTotal.LinkClicked += new LinkLabelLinkClickedEventHandler(linkClicked);  
            linkTotal.Visible = score.PrerequisitesSatisfied;
            // focusControl is still null at this point, so the link becomes the focus target for
            // the dialog handlers.
            if(focusControl==null)
            {
                focusControl=linkTotal;
            }
            Controls.Add(linkTotal);


            // A count of zero stays visible but cannot be clicked.
            if (score.Matched == 0)
            {
                linkTotal.Enabled = false;
            }

            Label lblCritName = new Label();
            lblCritName.Location = new Point(led.Right+margin,led_y);
            lblCritName.Text = crit.Name;            
            lblCritName.Font = normalFont;
            lblCritName.AutoEllipsis = true;

            Controls.Add(lblCritName);


            linkTotal.Location = new Point((canvasLeft - 62) - linkTotal.Width - margin, lblCritName.Top);
            linkTotal.Anchor = AnchorStyles.Right;
            // The name label stretches from just right of the LED to the link's left edge.
            // AutoEllipsis shortens long names.
            lblCritName.Size = new Size(linkTotal.Left - lblCritName.Left, lblCritName.Size.Height);

         
            toolTip1.IsBalloon = true;
            toolTip1.ShowAlways = true;
            toolTip1.ToolTipTitle = crit.Name;
            // 25 seconds, so long wrapped descriptions stay up long enough to read.
            toolTip1.AutoPopDelay = 25000;

            // Additional information takes precedence: only one of the two buttons is created, and
            // both use the same slot left of the gauge. Its Tag carries the text that
            // additionalInfoButtonClicked shows, while its tooltip still shows the criterion
            // description.
            if (!string.IsNullOrEmpty(score.AdditionalInformation))
            {
                Button btnAdditionalInfo = new Button();
                btnAdditionalInfo.Size = new Size(30, vert_margin * 5);
                btnAdditionalInfo.Location = new Point((canvasLeft-62), 0);
                btnAdditionalInfo.Image = imgButtons.Images[BTN_ADDITIONAL_INFO];
                btnAdditionalInfo.Text = "";
                btnAdditionalInfo.FlatStyle = FlatStyle.Flat;
                btnAdditionalInfo.FlatAppearance.BorderSize = 0;
                btnAdditionalInfo.UseVisualStyleBackColor = true;
                btnAdditionalInfo.Tag = score.AdditionalInformation;
                btnAdditionalInfo.Visible = score.PrerequisitesSatisfied;
                btnAdditionalInfo.TabStop = false;
                btnAdditionalInfo.ForeColor = Color.White;
                btnAdditionalInfo.FlatAppearance.BorderColor = Color.White;
                SetToolTip(btnAdditionalInfo,crit.Description);
                btnAdditionalInfo.Click += new EventHandler(additionalInfoButtonClicked);
                Controls.Add(btnAdditionalInfo);
                btnAdditionalInfo.Anchor = AnchorStyles.Right;
            }
            else if (!string.IsNullOrEmpty(crit.Description))
            {
                Button btnInfo = new Button();
                btnInfo.Size = new Size(30, vert_margin * 5);
                btnInfo.Location = new Point((canvasLeft - 62), 0);
                btnInfo.Image = imgButtons.Images[BTN_INFO];
                btnInfo.FlatAppearance.BorderSize = 0;
                btnInfo.FlatStyle = FlatStyle.Flat;
                btnInfo.UseVisualStyleBackColor = true;
                btnInfo.Visible = score.PrerequisitesSatisfied;
                btnInfo.ForeColor = Color.White;
                btnInfo.TabStop = false;
                btnInfo.FlatAppearance.BorderColor = Color.White;
                SetToolTip(btnInfo,crit.Description);
                btnInfo.Click += new EventHandler(infoButtonClicked);
                Controls.Add(btnInfo);
                btnInfo.Anchor = AnchorStyles.Right;                
            }

            #region ToolTips

            SetToolTip(linkTotal,"View matching tasks");
      



            #endregion

            lblCritName.Anchor = (AnchorStyles.Left | AnchorStyles.Right);

    

            // When prerequisites are unmet, the link keeps the hidden state set when it was
            // created, whatever bVisTotal says.
            if (score.PrerequisitesSatisfied)
            {
                linkTotal.Visible = bVisTotal;

            }
            barGauge.Visible = bVisScore;

            // A success-count gauge is shown whenever a count exists, even if Total is -1 or 0.
            if (!barGauge.Visible && crit.ScoreType == ScoreType.SuccessCount && score.Matched!=-1)
            {
                barGauge.Visible = true;
            }

            // For Red grading the count is hidden when nothing matched, but only a count of -1
            // means the first filter is missing.
            if (score.Matched == -1 || !bVisScore)
            {
               
                // Only percent-compliance criteria get the explanatory label, placed over the
                // gauge's bounds. When Total is 0 under Red grading with no error text, the label
                // has no text.
                if (crit.ScoreType == ScoreType.PercentCompliance)
                {
                    Label lblMissingValues = new Label();
                    lblMissingValues.Location = barGauge.Location;
                    lblMissingValues.Size = barGauge.Size;
                    if (!bVisTotal)
                        lblMissingValues.Text = "Missing first filter";
                    else
                    {
                        if (score.Total == 0)
                        {
                            if(!string.IsNullOrEmpty(score.ErrorText))
                            {
                                lblMissingValues.Text = score.ErrorText;
                            }
                            else if (crit.Grading != GradingType.Red)
                            {
                                lblMissingValues.Text = "No records match the second filter";
                            }
                        }
                        else
                        {
                            lblMissingValues.Text = "Missing second filter";
                        }
                    }
                    lblMissingValues.AutoEllipsis = true;
                    lblMissingValues.Anchor = AnchorStyles.Right;
                    Controls.Add(lblMissingValues);
                }
            }

            // A success count of -1 gets its own label in the gauge's place.
            if (crit.ScoreType == ScoreType.SuccessCount && score.Matched == -1)
            {
                Label lblMissingValues = new Label();
                lblMissingValues.Location = barGauge.Location;
                lblMissingValues.Size = barGauge.Size;
                lblMissingValues.Text = "Missing count filter";
                lblMissingValues.AutoEllipsis = true;
                lblMissingValues.Anchor = AnchorStyles.Right;
                Controls.Add(lblMissingValues);

            }
           
          
            // The name label is pushed under the other controls so the right-anchored link and
            // button draw over it where they overlap.
            lblCritName.SendToBack();
          
        }

        private void btnEdit_GotFocus(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Draws a static copy of the row onto a new bitmap, which the caller owns. The height is
        /// the control's own Height. The LED and text start at leftMargin, the gauge is drawn at a
        /// fixed x of 400 with width 300, and a gray line is drawn near the bottom edge.
        /// </summary>
        public Bitmap RenderAsBitmap(int width,int topMargin,int leftMargin)
        {
            int gradesize = 300;

            Bitmap bm = new Bitmap(width, this.Height);

            int viewX = leftMargin;
            int viewY = topMargin;

            Graphics g = Graphics.FromImage(bm);
            g.FillRectangle(Brushes.White, 0, 0, width, this.Height);

            Image imgScore = GetLEDImage();
            g.DrawImage(imgScore, viewX + 5, viewY);

            viewX += 30;
            AppendToLine(g, crit.Name, ref viewX,viewY);
            AppendToLine(g, string.Format("({0} task{1})",score.Matched, score.Matched==1 ? "":"s"), ref viewX,viewY);

            viewX = 400;
            ColorBarGauge.Draw(g, viewX, viewY, gradesize, 30, crit, score, true);
   

            g.DrawLine(Pens.Gray, leftMargin, this.Height - 2, width, this.Height - 2);
            g.Dispose();

            return bm;

        }

        /// <summary>
        /// Draws s at x and moves x past its measured width plus a 10-pixel gap, so repeated calls
        /// lay text out left to right.
        /// </summary>
        private void AppendToLine(Graphics g, string s, ref int x, int y)
        {
            g.DrawString(s, Font, Brushes.Black, x, y, StringFormat.GenericDefault);
            x = x + g.MeasureString(s, Font).ToSize().Width + 10;
        }

        /// <summary>
        /// Passes this row's score and criterion to whoever is attached to FilterLinkClicked.
        /// </summary>
        private void linkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (FilterLinkClicked != null)
           {
                RendererEventArgs args = new RendererEventArgs();
                args.Score = score;
                args.Criteria = crit;
                FilterLinkClicked(this, args);
            }
        }

        private void BelrovelFilter(Criteria crit)
        {
        }


        private void RunMarkedTaskFilter()
        {
        }

  

        /// <summary>
        /// Shows the criterion description under its name, then disposes the form and gives focus
        /// back to the task link.
        /// </summary>
        private void infoButtonClicked(object sender, EventArgs e)
        {
            HelpForm frm = new HelpForm();
            frm.Show(crit.Description, crit.Name);
            frm.Dispose();

            if (focusControl != null)
            {
                focusControl.Focus();
            }
        }

        private void additionalInfoButtonClicked(object sender, EventArgs e)
        {
            // Reads the text stored in the button's Tag when it was created, and shows it modally
            // before disposing the form.
            Button btn = (Button)sender;
            AdditionalInformation frm = new AdditionalInformation();
            frm.AdditionalInfo = btn.Tag.ToString();
            frm.ShowDialog();
            frm.Dispose();
            if (focusControl != null)
            {
                focusControl.Focus();
            }
        }

        private void ScoreStrip_Load(object sender, EventArgs e)
        {

        }
    }
}
