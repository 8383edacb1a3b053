/*
 * A dialog for choosing how many new files of each of three document types to create, each count
 * being a single digit from 0 to 9. On load it reads the last saved counts through
 * CommonUtilityClass.SendPathAction, selects them in three DomainUpDown boxes, and sets the labels
 * by office version. Shared key and text handlers let each box hold only one digit, and they keep
 * each type's check box checked exactly when its count is not "0". A balloon tip shows each
 * rejection and is sized to fit its text. On OK, the counts go into NewProInfo and are saved back
 * joined by '#', so the next Load reads them again.
 */
#region Using Directives

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DataStruct;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

#endregion

namespace DataControlUtility
{
/// <summary>
/// Summary description for New_Files.
/// </summary>
public  class New_Files : Office2007Form
{
    private LabelX labelX1;
    private LabelX Lab_Word;
    private LabelX Lab_Excel;
    private LabelX Lab_PPT;
    private ButtonX NF_Ok;
    private ButtonX NF_Cancel;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX2;
    private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX3;
    private DomainUpDown WordCount;
    private DomainUpDown ExcelCount;
    private DomainUpDown PPTCount;
    private DevComponents.DotNetBar.BalloonTip balloonTip1;
    /// <summary>
    /// Holds the text of the count box entered last, and is restored after rejected input. It
    /// starts empty until a box first raises Enter.
    /// </summary>
    private string StrOlderValue = "";
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Read only in New_Files_Load, where it chooses between the 2003 and 2007 label texts.
    /// </summary>
    private DataStruct.OfficeVersion _OfficeVersion = default(DataStruct.OfficeVersion);


    /// <summary>
    /// InitializeComponent sets the check boxes to checked before it attaches their CheckedChanged
    /// handlers, so no handler runs during construction. The version is stored afterwards, which is
    /// early enough because Load reads it later.
    /// </summary>
    public New_Files(DataStruct.OfficeVersion _OfficeVersion)
    {
      this.InitializeComponent();
        this._OfficeVersion = _OfficeVersion;
    }
		
    /// <summary>
    /// Closes a modal dialog with Cancel. NewProInfo stays null and no record is saved.
    /// </summary>
    private void NF_Cancel_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    private void NF_Ok_Click(object sender, EventArgs e)
    {
      // OK is refused only when every type is either zero or disabled. A disabled box has already
      // been reset to "0" by its check box handler.
      if((this.WordCount.Text == "0" || !this.WordCount.Enabled)
         && (this.ExcelCount.Text == "0" || !this.ExcelCount.Enabled)
         && (this.PPTCount.Text == "0" || !this.PPTCount.Enabled))
      {
        // The dialog stays open after the message, so the user can pick a count.
        DataStruct.PRMessageBox.Show(DataStruct.Strings.MsgBoxStr.MustInputDocNumberMsg);
      }
      else
      {
        // NewProInfo is filled only on OK. It holds three text counts in the order word,
        // spreadsheet, presentation.
        NewProInfo = new ArrayList();

        // Disabled types are still added, as "0", so a caller can always read indexes 0 to 2.
        NewProInfo.Add(this.WordCount.Text);
        NewProInfo.Add(this.ExcelCount.Text);
        NewProInfo.Add(this.PPTCount.Text);

        //保存路径
        string infos = this.WordCount.Text.Trim()  + Convert.ToChar(35)
                                                   + this.ExcelCount.Text.Trim()  + Convert.ToChar(35)
                                                   + this.PPTCount.Text.Trim();
        // Uses the same '#' separator (char 35) that New_Files_Load splits on. For example, counts
        // 2, 0 and 1 are saved as "2#0#1".
        CommonUtilityClass.SendPathAction(DataStruct.PathType.NewOfficeRecord,infos);
        // Setting a result closes the modal form. The refused branch sets none, so the form stays
        // open.
        this.DialogResult = DialogResult.OK;
      }
    }
    /// <summary>
    /// Null until OK succeeds, so a caller should check for a DialogResult of OK before reading it.
    /// </summary>
    public ArrayList NewProInfo;

    /// <summary>
    /// Selecting index 8 changes the box text, so WordCount_TextChanged runs and resyncs all three
    /// check boxes.
    /// </summary>
    private void checkBoxX2_CheckedChanged(object sender, System.EventArgs e)
    {
      CheckBoxX boxx = sender as CheckBoxX;
      if(boxx.Checked)
      {
        this.ExcelCount.Enabled = true;
        // Index 8 is the count 1, because the item order is descending. Checking a box therefore
        // starts that type at one file.
        ExcelCount.SelectedIndex = 8;
      }
      else
      {
        this.ExcelCount.Enabled = false;
        // Setting the text raises TextChanged, which keeps the check box unchecked because the
        // text is "0".
        this.ExcelCount.Text = "0";
      }
    }

    /// <summary>
    /// Same pattern as the spreadsheet handler, applied to the word count box.
    /// </summary>
    private void checkBoxX1_CheckedChanged(object sender, System.EventArgs e)
    {
      CheckBoxX boxx = sender as CheckBoxX;
      if(boxx.Checked)
      {
        this.WordCount.Enabled = true;
        this.WordCount.SelectedIndex = 8;
      }
      else
      {
        this.WordCount.Enabled = false;
        this.WordCount.Text = "0";
      }
    }

    /// <summary>
    /// Same pattern, applied to the presentation count box.
    /// </summary>
    private void checkBoxX3_CheckedChanged(object sender, System.EventArgs e)
    {
      CheckBoxX boxx = sender as CheckBoxX;
      if(boxx.Checked)
      {
        this.PPTCount.Enabled = true;
        this.PPTCount.SelectedIndex = 8;
      }
      else
      {
        this.PPTCount.Enabled = false;
        this.PPTCount.Text = "0";
      }
    }

    /// <summary>
    /// Each SelectedIndex assignment raises TextChanged, so a saved count of 0 unchecks its check
    /// box, which disables the box. If the record has fewer than three parts, indexing info throws.
    /// </summary>
    private void New_Files_Load(object sender, System.EventArgs e)
    {
      //读取默认值
      string infos = CommonUtilityClass.SendPathAction(DataStruct.PathType.NewOfficeRecord);

      // The saved record is three counts joined by '#', in the order word, spreadsheet,
      // presentation. It must match the order used when saving in NF_Ok_Click.
      string[] info = infos.Split(Convert.ToChar(35));

      // Items are stored in descending order, so the index is 9 minus the count. A stored "2"
      // selects index 7. A stored value outside 0–9 gives an index outside the ten items.
      this.WordCount.SelectedIndex = 9 - Convert.ToInt32(info[0]);
      this.ExcelCount.SelectedIndex = 9 - Convert.ToInt32(info[1]);
      this.PPTCount.SelectedIndex = 9 - Convert.ToInt32(info[2]);

      // Only office2007 gets the 2007 labels. Every other version, including unknown ones, uses
      // the 2003 labels.
      switch(this._OfficeVersion)
      {
        case OfficeVersion.Office2000:
          this.Lab_Word.Text = Strings.UIStr.NewWord2003Msg;
          this.Lab_Excel.Text = Strings.UIStr.NewExcel2003Msg;
          this.Lab_PPT.Text = Strings.UIStr.NewPPT2003Msg;
          break;
        case OfficeVersion.Office2002:
          this.Lab_Word.Text = Strings.UIStr.NewWord2003Msg;
          this.Lab_Excel.Text = Strings.UIStr.NewExcel2003Msg;
          this.Lab_PPT.Text = Strings.UIStr.NewPPT2003Msg;
          break;
        case OfficeVersion.Office2003:
          this.Lab_Word.Text = Strings.UIStr.NewWord2003Msg;
          this.Lab_Excel.Text = Strings.UIStr.NewExcel2003Msg;
          this.Lab_PPT.Text = Strings.UIStr.NewPPT2003Msg;
          break;
        case OfficeVersion.Office2007:
          this.Lab_PPT.Text = Strings.UIStr.NewPPT2007Msg;
          this.Lab_Excel.Text = Strings.UIStr.NewExcel2007Msg;
          this.Lab_Word.Text = Strings.UIStr.NewWord2007Msg;
          break;
        default:
          this.Lab_Word.Text = Strings.UIStr.NewWord2003Msg;
          this.Lab_Excel.Text = Strings.UIStr.NewExcel2003Msg;
          this.Lab_PPT.Text = Strings.UIStr.NewPPT2003Msg;
          break;
      }

    }

    /// <summary>
    /// Wired to Enter on all three count boxes, so the saved value always comes from the box that
    /// last took focus.
    /// </summary>
    private void WordCount_Enter(object sender, System.EventArgs e)
    {
      DomainUpDown domain = sender as DomainUpDown;
      // Remembers the value on entry so the validation handlers can restore it after rejected
      // input. All three count boxes share this field.
      StrOlderValue = domain.Text;
    }

    /// <summary>
    /// Shared by all three boxes. It filters keys before they reach the text, so a later
    /// TextChanged only sees digit input or programmatic changes.
    /// </summary>
    private void WordCount_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Only digits get through. Other keys, including Backspace, are swallowed and a hint is
      // shown.
      if(e.KeyChar >= '0' && e.KeyChar <= '9')
      {
        this.balloonTip1.CloseBalloon();
        // A valid digit hides any balloon left over from an earlier rejected key.
        this.balloonTip1.Enabled = false;
      }
      else
      {
        DomainUpDown domain = sender as DomainUpDown;
        this.balloonTip1.SetBalloonText(domain,DataStruct.Strings.MsgBoxStr.MustIntNumberMsg);
        this.balloonTip1.ShowBalloon(domain);
        e.Handled = true;
      }
    }

    /// <summary>
    /// Despite its name, this is wired to KeyUp on all three boxes. It checks the whole text after
    /// each key. For example, typing "1" then "2" gives "12", which exceeds 9 and is replaced by
    /// the value saved on entry.
    /// </summary>
    private void PPTCount_KeyUp(object sender, KeyEventArgs e)
    {
      DomainUpDown domain = sender as DomainUpDown;
      try
      {
        // A non-numeric or empty text throws and falls into the catch. The catch restores the
        // value saved on entry.
        if(Convert.ToInt32(domain.Text) > 9)
        {
          this.balloonTip1.SetBalloonText(domain,Strings.MsgBoxStr.NotLargerThan9Msg);
          this.balloonTip1.ShowBalloon(domain);
          domain.Text = StrOlderValue;
          e.Handled = true;
        }
      }
      catch
      {
        this.balloonTip1.SetBalloonText(domain,Strings.MsgBoxStr.NotLargerThan9Msg);
        this.balloonTip1.ShowBalloon(domain);
        domain.Text = StrOlderValue;
      }
    }

    /// <summary>
    /// Shared TextChanged handler for all three boxes. It runs on typing, on spinning and on
    /// programmatic assignments from the Load and check box handlers. For example, if a box held
    /// "3" on entry and now reads "35", it is restored to "3".
    /// </summary>
    private void WordCount_TextChanged(object sender, System.EventArgs e)
    {
      DomainUpDown domain = sender as DomainUpDown;
      try
      {
        // Rejects values above 9, values below 0, and leading zeros such as "05". Each is rolled
        // back to the value saved on entry.
        if(Convert.ToInt32(domain.Text) > 9 || Convert.ToInt32(domain.Text) < 0
           || (domain.Text.Length > 1 && domain.Text.StartsWith("0")))
        { 
          this.balloonTip1.SetBalloonText(domain,Strings.MsgBoxStr.NotLargerThan9Msg);
          this.balloonTip1.ShowBalloon(domain);
          // Writing the text here raises TextChanged again with the restored value. That value
          // passes the check.
          domain.Text = StrOlderValue;
        }
      }
      catch
      {
        // Text that is not a number, such as an empty box, gets the integer message instead of the
        // range message.
        this.balloonTip1.SetBalloonText(domain,Strings.MsgBoxStr.MustIntNumberMsg);
        this.balloonTip1.ShowBalloon(domain);
        domain.Text = StrOlderValue;
      }

      // All three check boxes are resynced after any box changes. A count of "0" unchecks its
      // type, and any other value checks it.
      if(WordCount.Text.Equals("0"))
      {
        // Unchecking disables the count box and writes "0" through the CheckedChanged handler.
        checkBoxX1.Checked = false;
      }
      else 
      {
        checkBoxX1.Checked = true;
      }

      if(ExcelCount.Text.Equals("0"))
      {
        checkBoxX2.Checked = false;
      }
      else 
      {
        checkBoxX2.Checked = true;
      }

      if(PPTCount.Text.Equals("0"))
      {
        checkBoxX3.Checked = false;
      }
      else 
      {
        checkBoxX3.Checked = true;
      }
    }

    private void balloonTip1_BalloonDisplaying(object sender, System.EventArgs e)
    {
      // Runs just before the balloon is shown, and resizes it to fit whichever message
      // SetBalloonText last set.
      DevComponents.DotNetBar.Balloon balloon = ((DevComponents.DotNetBar.BalloonTip)sender).BalloonControl;
      Graphics graph = balloon.CreateGraphics();
      int balloonWidth=8;
      int balloonheight=8;

      try
      {
        SizeF sizef = graph.MeasureString(balloon.Text,balloon.Font);
        // Sizes the balloon to the measured text plus fixed padding and the tip length. For
        // example, a 100×14 text with a tip of 10 gives a balloon of 116×32.
        balloon.Size=new System.Drawing.Size(Convert.ToInt32(sizef.Width) + balloonWidth+8,Convert.ToInt32(sizef.Height+balloon.TipLength)+ balloonheight);
      }
      finally
      {
        // The Graphics from CreateGraphics is released even if measuring throws.
        graph.Dispose();
      }
    }

    		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// When disposing is true, the form also releases the components container. Base
			// disposal runs in both cases.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(New_Files));
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.Lab_Word = new DevComponents.DotNetBar.LabelX();
            this.Lab_Excel = new DevComponents.DotNetBar.LabelX();
            this.Lab_PPT = new DevComponents.DotNetBar.LabelX();
            this.NF_Ok = new DevComponents.DotNetBar.ButtonX();
            this.NF_Cancel = new DevComponents.DotNetBar.ButtonX();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.WordCount = new System.Windows.Forms.DomainUpDown();
            this.ExcelCount = new System.Windows.Forms.DomainUpDown();
            this.PPTCount = new System.Windows.Forms.DomainUpDown();
            this.balloonTip1 = new DevComponents.DotNetBar.BalloonTip();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.AccessibleDescription = null;
            this.labelX1.AccessibleName = null;
            resources.ApplyResources(this.labelX1, "labelX1");
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.labelX1, resources.GetString("labelX1.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.labelX1, resources.GetString("labelX1.BalloonText"));
            this.labelX1.FocusCuesEnabled = false;
            this.labelX1.Name = "labelX1";
            // 
            // Lab_Word
            // 
            this.Lab_Word.AccessibleDescription = null;
            this.Lab_Word.AccessibleName = null;
            resources.ApplyResources(this.Lab_Word, "Lab_Word");
            this.Lab_Word.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Word.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.Lab_Word, resources.GetString("Lab_Word.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.Lab_Word, resources.GetString("Lab_Word.BalloonText"));
            this.Lab_Word.FocusCuesEnabled = false;
            this.Lab_Word.Name = "Lab_Word";
            // 
            // Lab_Excel
            // 
            this.Lab_Excel.AccessibleDescription = null;
            this.Lab_Excel.AccessibleName = null;
            resources.ApplyResources(this.Lab_Excel, "Lab_Excel");
            this.Lab_Excel.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Excel.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.Lab_Excel, resources.GetString("Lab_Excel.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.Lab_Excel, resources.GetString("Lab_Excel.BalloonText"));
            this.Lab_Excel.FocusCuesEnabled = false;
            this.Lab_Excel.Name = "Lab_Excel";
            // 
            // Lab_PPT
            // 
            this.Lab_PPT.AccessibleDescription = null;
            this.Lab_PPT.AccessibleName = null;
            resources.ApplyResources(this.Lab_PPT, "Lab_PPT");
            this.Lab_PPT.BackColor = System.Drawing.Color.Transparent;
            this.Lab_PPT.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.Lab_PPT, resources.GetString("Lab_PPT.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.Lab_PPT, resources.GetString("Lab_PPT.BalloonText"));
            this.Lab_PPT.FocusCuesEnabled = false;
            this.Lab_PPT.Name = "Lab_PPT";
            // 
            // NF_Ok
            // 
            this.NF_Ok.AccessibleDescription = null;
            this.NF_Ok.AccessibleName = null;
            this.NF_Ok.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.NF_Ok, "NF_Ok");
            this.balloonTip1.SetBalloonCaption(this.NF_Ok, resources.GetString("NF_Ok.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.NF_Ok, resources.GetString("NF_Ok.BalloonText"));
            this.NF_Ok.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.NF_Ok.Name = "NF_Ok";
            this.NF_Ok.Click += new System.EventHandler(this.NF_Ok_Click);
            // 
            // NF_Cancel
            // 
            this.NF_Cancel.AccessibleDescription = null;
            this.NF_Cancel.AccessibleName = null;
            this.NF_Cancel.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.NF_Cancel, "NF_Cancel");
            this.balloonTip1.SetBalloonCaption(this.NF_Cancel, resources.GetString("NF_Cancel.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.NF_Cancel, resources.GetString("NF_Cancel.BalloonText"));
            this.NF_Cancel.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.NF_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.NF_Cancel.Name = "NF_Cancel";
            this.NF_Cancel.Click += new System.EventHandler(this.NF_Cancel_Click);
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.AccessibleDescription = null;
            this.checkBoxX1.AccessibleName = null;
            resources.ApplyResources(this.checkBoxX1, "checkBoxX1");
            this.checkBoxX1.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX1.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.checkBoxX1, resources.GetString("checkBoxX1.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.checkBoxX1, resources.GetString("checkBoxX1.BalloonText"));
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.CheckValue = "Y";
            this.checkBoxX1.Font = null;
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // checkBoxX2
            // 
            this.checkBoxX2.AccessibleDescription = null;
            this.checkBoxX2.AccessibleName = null;
            resources.ApplyResources(this.checkBoxX2, "checkBoxX2");
            this.checkBoxX2.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX2.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.checkBoxX2, resources.GetString("checkBoxX2.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.checkBoxX2, resources.GetString("checkBoxX2.BalloonText"));
            this.checkBoxX2.Checked = true;
            this.checkBoxX2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX2.CheckValue = "Y";
            this.checkBoxX2.Font = null;
            this.checkBoxX2.Name = "checkBoxX2";
            this.checkBoxX2.CheckedChanged += new System.EventHandler(this.checkBoxX2_CheckedChanged);
            // 
            // checkBoxX3
            // 
            this.checkBoxX3.AccessibleDescription = null;
            this.checkBoxX3.AccessibleName = null;
            resources.ApplyResources(this.checkBoxX3, "checkBoxX3");
            this.checkBoxX3.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxX3.BackgroundImage = null;
            this.balloonTip1.SetBalloonCaption(this.checkBoxX3, resources.GetString("checkBoxX3.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.checkBoxX3, resources.GetString("checkBoxX3.BalloonText"));
            this.checkBoxX3.Checked = true;
            this.checkBoxX3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX3.CheckValue = "Y";
            this.checkBoxX3.Font = null;
            this.checkBoxX3.Name = "checkBoxX3";
            this.checkBoxX3.CheckedChanged += new System.EventHandler(this.checkBoxX3_CheckedChanged);
            // 
            // WordCount
            // 
            this.WordCount.AccessibleDescription = null;
            this.WordCount.AccessibleName = null;
            resources.ApplyResources(this.WordCount, "WordCount");
            this.balloonTip1.SetBalloonCaption(this.WordCount, resources.GetString("WordCount.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.WordCount, resources.GetString("WordCount.BalloonText"));
            this.WordCount.Font = null;
            this.WordCount.Items.Add(resources.GetString("WordCount.Items"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items1"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items2"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items3"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items4"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items5"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items6"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items7"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items8"));
            this.WordCount.Items.Add(resources.GetString("WordCount.Items9"));
            this.WordCount.Name = "WordCount";
            this.WordCount.Enter += new System.EventHandler(this.WordCount_Enter);
            this.WordCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PPTCount_KeyUp);
            this.WordCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WordCount_KeyPress);
            this.WordCount.TextChanged += new System.EventHandler(this.WordCount_TextChanged);
            // 
            // ExcelCount
            // 
            this.ExcelCount.AccessibleDescription = null;
            this.ExcelCount.AccessibleName = null;
            resources.ApplyResources(this.ExcelCount, "ExcelCount");
            this.balloonTip1.SetBalloonCaption(this.ExcelCount, resources.GetString("ExcelCount.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.ExcelCount, resources.GetString("ExcelCount.BalloonText"));
            this.ExcelCount.Font = null;
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items1"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items2"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items3"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items4"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items5"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items6"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items7"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items8"));
            this.ExcelCount.Items.Add(resources.GetString("ExcelCount.Items9"));
            this.ExcelCount.Name = "ExcelCount";
            this.ExcelCount.Enter += new System.EventHandler(this.WordCount_Enter);
            this.ExcelCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PPTCount_KeyUp);
            this.ExcelCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WordCount_KeyPress);
            this.ExcelCount.TextChanged += new System.EventHandler(this.WordCount_TextChanged);
            // 
            // PPTCount
            // 
            this.PPTCount.AccessibleDescription = null;
            this.PPTCount.AccessibleName = null;
            resources.ApplyResources(this.PPTCount, "PPTCount");
            this.balloonTip1.SetBalloonCaption(this.PPTCount, resources.GetString("PPTCount.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this.PPTCount, resources.GetString("PPTCount.BalloonText"));
            this.PPTCount.Font = null;
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items1"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items2"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items3"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items4"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items5"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items6"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items7"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items8"));
            this.PPTCount.Items.Add(resources.GetString("PPTCount.Items9"));
            this.PPTCount.Name = "PPTCount";
            this.PPTCount.Enter += new System.EventHandler(this.WordCount_Enter);
            this.PPTCount.KeyUp += new System.Windows.Forms.KeyEventHandler(this.PPTCount_KeyUp);
            this.PPTCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.WordCount_KeyPress);
            this.PPTCount.TextChanged += new System.EventHandler(this.WordCount_TextChanged);
            // 
            // balloonTip1
            // 
            this.balloonTip1.AutoCloseTimeOut = 2;
            this.balloonTip1.DefaultBalloonWidth = 198;
            this.balloonTip1.ShowCloseButton = false;
            this.balloonTip1.BalloonDisplaying += new System.EventHandler(this.balloonTip1_BalloonDisplaying);
            // 
            // New_Files
            // 
            this.AcceptButton = this.NF_Ok;
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.balloonTip1.SetBalloonCaption(this, resources.GetString("$this.BalloonCaption"));
            this.balloonTip1.SetBalloonText(this, resources.GetString("$this.BalloonText"));
            this.CancelButton = this.NF_Cancel;
            this.CaptionFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Controls.Add(this.PPTCount);
            this.Controls.Add(this.ExcelCount);
            this.Controls.Add(this.WordCount);
            this.Controls.Add(this.checkBoxX3);
            this.Controls.Add(this.checkBoxX2);
            this.Controls.Add(this.checkBoxX1);
            this.Controls.Add(this.NF_Cancel);
            this.Controls.Add(this.NF_Ok);
            this.Controls.Add(this.Lab_PPT);
            this.Controls.Add(this.Lab_Excel);
            this.Controls.Add(this.Lab_Word);
            this.Controls.Add(this.labelX1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "New_Files";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.New_Files_Load);
            this.ResumeLayout(false);

    }
    #endregion
  }
}
