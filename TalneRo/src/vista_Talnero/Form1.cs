/*
 * Runs a small calculator that sits in the notification area: it evaluates typed or clipboard
 * expressions and shows or copies the result. On Enter, or on a double-click of the tray icon,
 * check_value maps full-width and alternative symbols to an ASCII expression and rates it "right",
 * "brackets" or "out". cal_engine then resolves parentheses, then *, / and %, then + and -,
 * rewriting the string one operation at a time through cal_center. str_lange trims and groups the
 * answer. pv_orgCalform and pv_ansval carry the last expression and answer between these steps and
 * the copy menu item. Closing the window only hides it, unless the exit menu item or a session end
 * has set a flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace vista_Talnero
{
  public class Form1 : Form
  {
    /// <summary>
    /// Windows message sent when the session is ending; WndProc notes it so FormClosing does not
    /// cancel the close.
    /// </summary>
    private const int WM_QUERYENDSESSION = 17;
    /// <summary>
    /// Expression text from the last check_value or clipboard read, cut before any '='; the result
    /// line and the copy menu item show it before " = ".
    /// </summary>
    private string pv_orgCalform = "";
    /// <summary>
    /// Last answer as formatted by str_lange, with thousands separators.
    /// </summary>
    private string pv_ansval = "";
    /// <summary>
    /// Set only by the exit menu item and reset by the clear menu item; while true, FormClosing
    /// lets the form close.
    /// </summary>
    private bool pv_pgEnd;
    /// <summary>
    /// Set once WM_QUERYENDSESSION arrives and never reset, so any later close goes through.
    /// </summary>
    private bool system_shutdown;
    private IContainer components;
    private TextBox textBox1;
    private NotifyIcon notifyIcon1;
    private Button button1;
    private Button button2;
    private ContextMenuStrip contextMenuStrip1;
    private ToolTip toolTip1;
    private ToolTip toolTip2;
    private ToolStripMenuItem 画面右下ToolStripMenuItem;
    private ToolStripMenuItem 式答をクリップToolStripMenuItem;
    private ToolStripMenuItem クリアToolStripMenuItem;
    private ToolStripMenuItem ヘルプToolStripMenuItem;
    private ToolStripMenuItem 事務用PC電卓ToolStripMenuItem;
    private ToolStripMenuItem brasadexHPToolStripMenuItem;
    private ToolStripSeparator toolStripSeparator1;
    private ToolStripSeparator toolStripSeparator2;
    private ToolStripMenuItem pcalの終了ToolStripMenuItem;

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout; the sizes and positions set here are replaced by show_task_right when the
    /// form loads.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (Form1));
      this.textBox1 = new TextBox();
      this.notifyIcon1 = new NotifyIcon(this.components);
      this.contextMenuStrip1 = new ContextMenuStrip(this.components);
      this.画面右下ToolStripMenuItem = new ToolStripMenuItem();
      this.式答をクリップToolStripMenuItem = new ToolStripMenuItem();
      this.クリアToolStripMenuItem = new ToolStripMenuItem();
      this.事務用PC電卓ToolStripMenuItem = new ToolStripMenuItem();
      this.ヘルプToolStripMenuItem = new ToolStripMenuItem();
      this.pcalの終了ToolStripMenuItem = new ToolStripMenuItem();
      this.brasadexHPToolStripMenuItem = new ToolStripMenuItem();
      this.button1 = new Button();
      this.button2 = new Button();
      this.toolTip1 = new ToolTip(this.components);
      this.toolTip2 = new ToolTip(this.components);
      this.toolStripSeparator1 = new ToolStripSeparator();
      this.toolStripSeparator2 = new ToolStripSeparator();
      this.contextMenuStrip1.SuspendLayout();
      this.SuspendLayout();
      this.textBox1.BackColor = Color.AliceBlue;
      this.textBox1.BorderStyle = BorderStyle.FixedSingle;
      this.textBox1.Font = new Font("MS UI Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.textBox1.ImeMode = ImeMode.Off;
      this.textBox1.Location = new Point(3, 2);
      this.textBox1.Margin = new Padding(4, 3, 4, 3);
      this.textBox1.Name = "textBox1";
      this.textBox1.Size = new Size(287, 19);
      this.textBox1.TabIndex = 0;
      this.textBox1.Text = "0";
      this.textBox1.TextAlign = HorizontalAlignment.Right;
      this.textBox1.KeyDown += new KeyEventHandler(this.textBox1_KeyDown);
      this.textBox1.KeyUp += new KeyEventHandler(this.textBox1_KeyUp);
      this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
      this.notifyIcon1.Icon = (Icon) componentResourceManager.GetObject("notifyIcon1.Icon");
      this.notifyIcon1.Text = "Talnero";
      this.notifyIcon1.Visible = true;
      this.notifyIcon1.DoubleClick += new EventHandler(this.notifyIcon1_DoubleClick);
      this.notifyIcon1.MouseClick += new MouseEventHandler(this.notifyIcon1_MouseClick);
      this.contextMenuStrip1.Items.AddRange(new ToolStripItem[9]
      {
        (ToolStripItem) this.画面右下ToolStripMenuItem,
        (ToolStripItem) this.式答をクリップToolStripMenuItem,
        (ToolStripItem) this.クリアToolStripMenuItem,
        (ToolStripItem) this.事務用PC電卓ToolStripMenuItem,
        (ToolStripItem) this.toolStripSeparator1,
        (ToolStripItem) this.ヘルプToolStripMenuItem,
        (ToolStripItem) this.brasadexHPToolStripMenuItem,
        (ToolStripItem) this.toolStripSeparator2,
        (ToolStripItem) this.pcalの終了ToolStripMenuItem
      });
      this.contextMenuStrip1.Name = "contextMenuStrip1";
      this.contextMenuStrip1.Size = new Size(189, 192);
      this.画面右下ToolStripMenuItem.Name = "画面右下ToolStripMenuItem";
      this.画面右下ToolStripMenuItem.Size = new Size(188, 22);
      this.画面右下ToolStripMenuItem.Text = "画面右下へ表示";
      this.画面右下ToolStripMenuItem.Click += new EventHandler(this.画面右下ToolStripMenuItem_Click);
      this.式答をクリップToolStripMenuItem.Name = "式答をクリップToolStripMenuItem";
      this.式答をクリップToolStripMenuItem.Size = new Size(188, 22);
      this.式答をクリップToolStripMenuItem.Text = "式＋答 をクリップ…";
      this.式答をクリップToolStripMenuItem.Click += new EventHandler(this.式答をクリップToolStripMenuItem_Click);
      this.クリアToolStripMenuItem.Name = "クリアToolStripMenuItem";
      this.クリアToolStripMenuItem.Size = new Size(188, 22);
      this.クリアToolStripMenuItem.Text = "クリア";
      this.クリアToolStripMenuItem.Click += new EventHandler(this.クリアToolStripMenuItem_Click);
      this.事務用PC電卓ToolStripMenuItem.Name = "事務用PC電卓ToolStripMenuItem";
      this.事務用PC電卓ToolStripMenuItem.Size = new Size(188, 22);
      this.事務用PC電卓ToolStripMenuItem.Text = "事務用PC電卓";
      this.事務用PC電卓ToolStripMenuItem.Click += new EventHandler(this.事務用PC電卓ToolStripMenuItem_Click);
      this.ヘルプToolStripMenuItem.Name = "ヘルプToolStripMenuItem";
      this.ヘルプToolStripMenuItem.Size = new Size(188, 22);
      this.ヘルプToolStripMenuItem.Text = "ヘルプ";
      this.ヘルプToolStripMenuItem.Click += new EventHandler(this.ヘルプToolStripMenuItem_Click);
      this.pcalの終了ToolStripMenuItem.Name = "pcalの終了ToolStripMenuItem";
      this.pcalの終了ToolStripMenuItem.Size = new Size(188, 22);
      this.pcalの終了ToolStripMenuItem.Text = "Pcalの終了";
      this.pcalの終了ToolStripMenuItem.Click += new EventHandler(this.pcalの終了ToolStripMenuItem_Click);
      this.brasadexHPToolStripMenuItem.Name = "brasadexHPToolStripMenuItem";
      this.brasadexHPToolStripMenuItem.Size = new Size(188, 22);
      this.brasadexHPToolStripMenuItem.Text = "brasadex HP";
      this.brasadexHPToolStripMenuItem.Click += new EventHandler(this.brasadexHPToolStripMenuItem_Click);
      this.button1.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.button1.Location = new Point(295, 2);
      this.button1.Margin = new Padding(4, 3, 4, 3);
      this.button1.Name = "button1";
      this.button1.Size = new Size(28, 22);
      this.button1.TabIndex = 1;
      this.button1.Text = "C";
      this.toolTip1.SetToolTip((Control) this.button1, "クリア");
      this.button1.UseVisualStyleBackColor = true;
      this.button1.Click += new EventHandler(this.button1_Click);
      this.button2.Font = new Font("MS UI Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.button2.Location = new Point(324, 2);
      this.button2.Margin = new Padding(4, 3, 4, 3);
      this.button2.Name = "button2";
      this.button2.Size = new Size(28, 22);
      this.button2.TabIndex = 2;
      this.button2.Text = "×";
      this.toolTip2.SetToolTip((Control) this.button2, "終了");
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new EventHandler(this.button2_Click);
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new Size(185, 6);
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new Size(185, 6);
      this.AutoScaleDimensions = new SizeF(8f, 14f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.AutoSize = true;
      this.BackColor = Color.Blue;
      this.ClientSize = new Size(356, 28);
      this.Controls.Add((Control) this.button2);
      this.Controls.Add((Control) this.button1);
      this.Controls.Add((Control) this.textBox1);
      this.Font = new Font("Arial Rounded MT Bold", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 0);
      this.Icon = (Icon) componentResourceManager.GetObject("$this.Icon");
      this.Margin = new Padding(4, 3, 4, 3);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (Form1);
      this.Text = "Talnero";
      this.Load += new EventHandler(this.Form1_Load);
      this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
      this.contextMenuStrip1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    protected override void WndProc(ref Message m)
    {
      // The flag is set before base processing, so a FormClosing raised for the session end
      // already sees it.
      if (m.Msg == WM_QUERYENDSESSION)
        this.system_shutdown = true;
      base.WndProc(ref m);
    }

    public Form1()
    {
      this.InitializeComponent();
    }

    private void Form1_Load(object sender, EventArgs e)
    {
      // With tx = -200 and a height of 55, y = H - (55 - 200) = H + 145, so the window's top edge
      // starts 145 pixels below the bottom of the working area.
      this.show_task_right(-200);
      this.ShowInTaskbar = false;
      this.variable_clear();
    }

    /// <summary>
    /// Compact borderless strip shown by a left click on the tray icon. AutoSize is turned off so
    /// the fixed 266x24 size holds.
    /// </summary>
    private void show_task_on()
    {
      this.FormBorderStyle = FormBorderStyle.None;
      this.AutoSize = false;
      this.Width = 266;
      this.Height = 24;
      this.textBox1.Font = new Font("MS UI Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.textBox1.Location = new Point(3, 2);
      this.textBox1.Size = new Size(216, 19);
      this.button1.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.button1.Location = new Point(221, 2);
      this.button1.Size = new Size(21, 20);
      this.button2.Font = new Font("MS UI Gothic", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.button2.Location = new Point(243, 2);
      this.button2.Size = new Size(21, 20);
      // Uses the full screen bounds, not the working area, so the strip can sit over the taskbar:
      // on a 1920x1080 screen, x = 960 - 133 = 827 and y = 1080 - 27 = 1053.
      Rectangle bounds = Screen.PrimaryScreen.Bounds;
      int width1 = bounds.Width;
      int height1 = Screen.PrimaryScreen.Bounds.Height;
      int width2 = this.Width;
      int height2 = this.Height;
      int x = width1 / 2 - width2 / 2;
      int y = height1 - (height2 + 3);
      Rectangle rectangle = new Rectangle(x, y, width2, height2);
      this.DesktopBounds = rectangle;
      this.WindowState = FormWindowState.Normal;
      this.Visible = true;
      this.TopMost = true;
      if (this.textBox1.Text == "")
        this.textBox1.Text = "0";
      // For a bare "0" the caret goes after it. Otherwise it goes one character before the end,
      // which after a result ("expr = answer ") lands just before the trailing space.
      if (this.textBox1.Text == "0")
        this.textBox1.SelectionStart = this.textBox1.Text.Length;
      else
        this.textBox1.SelectionStart = this.textBox1.Text.Length - 1;
      this.textBox1.Focus();
    }

    /// <summary>
    /// Larger bordered layout placed 20 pixels from the working area's right edge, with tx pixels
    /// between its bottom and the working area's bottom. With tx = 10 on a 1920x1040 working area:
    /// x = 1920 - 375 = 1545 and y = 1040 - 65 = 975.
    /// </summary>
    private void show_task_right(int tx)
    {
      this.FormBorderStyle = FormBorderStyle.FixedSingle;
      this.AutoSize = true;
      this.Width = 355;
      this.Height = 55;
      this.textBox1.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.textBox1.Size = new Size(288, 21);
      this.button1.Font = new Font("MS UI Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.button1.Location = new Point(294, 2);
      this.button1.Size = new Size(26, 23);
      this.button2.Font = new Font("MS UI Gothic", 12f, FontStyle.Bold, GraphicsUnit.Point, (byte) 128);
      this.button2.Location = new Point(320, 2);
      this.button2.Size = new Size(26, 23);
      Rectangle workingArea = Screen.PrimaryScreen.WorkingArea;
      int width1 = workingArea.Width;
      int height1 = Screen.PrimaryScreen.WorkingArea.Height;
      int width2 = this.Width;
      int height2 = this.Height;
      int x = width1 - (width2 + 20);
      int y = height1 - (height2 + tx);
      Rectangle rectangle = new Rectangle(x, y, width2, height2);
      this.DesktopBounds = rectangle;
      this.Visible = true;
      this.TopMost = true;
      if (this.textBox1.Text == "")
        this.textBox1.Text = "0";
      if (this.textBox1.Text == "0")
        this.textBox1.SelectionStart = this.textBox1.Text.Length;
      else
        this.textBox1.SelectionStart = this.textBox1.Text.Length - 1;
      this.textBox1.Focus();
    }

    /// <summary>
    /// Returns two strings. [0] is "right", "brackets" or "out". [1] is the normalized ASCII
    /// expression, or for "out" the unrecognized characters, each followed by a space. As a side
    /// effect it stores the input, cut at '=', in pv_orgCalform.
    /// </summary>
    private string[] check_value(string strval)
    {
      this.pv_orgCalform = strval;
      string[] strArray1 = new string[2]{ "", "" };
      string empty = "";
      int num1 = 0;
      // Accepted characters; each entry maps to the replacement at the same index in strArray3, so
      // the two arrays must stay in step.
      string[] strArray2 = new string[47]
      {
        "１",
        "２",
        "３",
        "４",
        "５",
        "６",
        "７",
        "８",
        "９",
        "０",
        "＋",
        "－",
        "＊",
        "／",
        "＝",
        "×",
        "X",
        "ｘ",
        "÷",
        "（",
        "）",
        "，",
        "．",
        ",",
        ".",
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9",
        "0",
        "+",
        "-",
        "*",
        "x",
        "/",
        "=",
        "(",
        ")",
        "▲",
        "△",
        "\u3000",
        " "
      };
      // The multiplication signs map to "*", "÷" to "/", both triangles to "-", and '=' and both
      // spaces to "", which drops them.
      string[] strArray3 = new string[47]
      {
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9",
        "0",
        "+",
        "-",
        "*",
        "/",
        "",
        "*",
        "*",
        "*",
        "/",
        "(",
        ")",
        ",",
        ".",
        ",",
        ".",
        "1",
        "2",
        "3",
        "4",
        "5",
        "6",
        "7",
        "8",
        "9",
        "0",
        "+",
        "-",
        "*",
        "*",
        "/",
        "",
        "(",
        ")",
        "-",
        "-",
        "",
        ""
      };
      // Full-width '=' is turned into '=' first, so one search finds either form.
      strval = strval.Replace("＝", "=");
      int indexA = strval.IndexOf("=");
      int length;
      // Text after the first '=' is dropped, so pressing Enter on a shown "1+2 = 3 " works out
      // "1+2 " again. A '=' at index 0 is not a cut point; it is just dropped by the table.
      if (indexA > 0)
      {
        length = indexA;
        strval = strval.Substring(0, length);
        this.pv_orgCalform = strval;
      }
      else
        length = strval.Length;
      string str1 = "";
      int num3 = 0;
      for (int index1 = 0; index1 < length; ++index1)
      {
        // Linear scan of the table for each input character; a match appends the replacement and
        // counts parentheses.
        for (int index2 = 0; index2 < 47; ++index2)
        {
          str1 = strval.Substring(index1, 1);
          if (str1 == strArray2[index2])
          {
            strArray1[1] += strArray3[index2];
            if (strArray3[index2] == "(")
              ++num1;
            else if (strArray3[index2] == ")")
              --num1;
            // Clearing str1 marks the character as recognized, so the check after the inner loop
            // skips it.
            str1 = "";
            break;
          }
        }
        if (str1 != "")
        {
          empty = empty + str1 + " ";
          ++num3;
        }
        // Long input with more than 10 unknown characters stops the scan early; the result then
        // gets the "formula invalid" suffix.
        if (length > 30 && num3 > 10)
          break;
      }
      // Only a net count is kept, so ")(" still balances to 0 and is rated "right". Example:
      // "１２×（３＋４）" becomes ["right", "12*(3+4)"].
      if (empty == "")
        strArray1[0] = num1 == 0 ? "right" : "brackets";
      else if (empty != "")
      {
        strArray1[0] = "out";
        strArray1[1] = empty;
        if (num1 != 0)
        {
          string[] strArray4 = strArray1;
          int index = 1;
          string str2 = strArray1[1] + " またカッコの数も一致しません！";
          strArray4[index] = str2;
        }
        if (num3 > 10)
        {
          string[] strArray4 = strArray1;
          int index = 1;
          string str2 = strArray1[1] + " …計算式不成立！";
          strArray4[index] = str2;
        }
      }
      return strArray1;
    }

    /// <summary>
    /// Keeps at most 12 leading characters, plus one for a "." and one for a "-", but never cuts
    /// the integer part. It truncates rather than rounds: "3.14159265358979" becomes
    /// "3.14159265358". An empty input returns an empty string.
    /// </summary>
    private string str_lange(string ansval)
    {
      int num1 = ansval.IndexOf(".");
      int num2 = ansval.IndexOf("-");
      int length = ansval.Length;
      string strval = "";
      // A value beginning with "." matches neither branch, leaves strval empty and returns "".
      if (num1 == -1)
        strval = ansval;
      if (num1 >= 1)
      {
        if (num2 == -1)
        {
          if (length > 13)
            strval = ansval.Substring(0, Math.Max(13, num1));
          else
            strval = ansval;
        }
        else if (length > 14)
          strval = ansval.Substring(0, Math.Max(14, num1));
        else
          strval = ansval;
      }
      if (strval == "")
        return "";
      return Convert.ToDecimal(strval).ToString("#,##0.###############");
    }

    /// <summary>
    /// Runs on KeyUp and regroups the digits just left of the caret with thousands separators while
    /// typing.
    /// </summary>
    private void realtime_comma()
    {
      int selectionStart = this.textBox1.SelectionStart;
      int num1 = 0;
      string str = this.textBox1.Text.Substring(0, selectionStart);
      string orgval = str;
      string input = "";
      // Only when more than three characters precede the caret. The backward walk collects digits
      // and commas and stops at any other character.
      if (selectionStart > 3)
      {
        for (int index = selectionStart; index > 0; --index)
        {
          string inputString = str.Substring(index - 1, 1);
          if (Regex.Match(inputString, "^\\d").Success)
            input = inputString + input;
          else if (inputString == ",")
            input = inputString + input;
          else if (inputString == ".")
          {
            // A '.' inside the run means the caret is in a fractional part; num1 != 0 then blocks
            // regrouping, so decimals are never comma-grouped.
            num1 = index;
            break;
          }
          else
            break;
        }
        // Example: "12345" with the caret at 5 gives input "12345", replacement "12,345", and the
        // caret moves to 6 to stay after the same digit.
        if (input.Length > 3 && num1 == 0)
        {
          string replacement = Convert.ToDecimal(input).ToString("#,##0.###############");
          str = str.Substring(0, str.Length - input.Length) + replacement;
          this.textBox1.Text = this.textBox1.Text.Replace(orgval, str);
          this.textBox1.SelectionStart = selectionStart + (replacement.Length - input.Length);
        }
        else
        {
          if (input.Length != 0 || num1 <= 0)
            return;
          this.textBox1.SelectionStart = num1;
        }
      }
    }

    private void variable_clear()
    {
      this.pv_orgCalform = "";
      this.pv_ansval = "";
    }

    /// <summary>
    /// Chains the three passes in precedence order and formats the decimal without grouping, up to
    /// 15 decimals. The sub-steps catch their own errors and return "", so the final
    /// Convert.ToDecimal("") throws and lands in this catch, which returns "".
    /// </summary>
    private string cal_engine(string shiki)
    {
      decimal num = new decimal(0);
      string str;
      try
      {
        string shiki2 = this.cal_select_shiki(shiki);
        string shiki3 = this.cal_select_shiki_mult_div(shiki2);
        string shiki4 = this.cal_select_shiki_plus_minus(shiki3);
        num = Convert.ToDecimal(shiki4);
        str = num.ToString("##0.###############");
      }
      catch
      {
        int num1 = (int) MessageBox.Show("Error unknown 431");
        str = "";
      }
      return str;
    }

    /// <summary>
    /// Finds the last '(' and takes the text up to the next ')', which is always an innermost
    /// group. It works out that group, replaces "(group)" in the string and recurses. Example:
    /// "2*(3+(4-1))" becomes "2*(3+3)", then "2*6", which is returned unchanged for the later
    /// passes.
    /// </summary>
    private string cal_select_shiki(string shiki)
    {
      int length = shiki.Length;
      int num1 = -1;
      string str1 = "";
      string str3 = "";
      string str4 = "";
      try
      {
        int index = 0;
        while (index < length)
        {
          str3 = shiki.Substring(index, 1);
          if (str3 == "(")
            num1 = index;
          ++index;
        }
        if (num1 == -1)
          str1 = shiki;
        if (num1 > -1)
        {
          for (string input = ""; num1 < length; ++num1)
          {
            // A '(' with no ')' after it reads past the end of the string; the catch shows a
            // message and the method returns "".
            input = shiki.Substring(num1 + 1, 1);
            if (input == ")")
              break;
            str1 += input;
          }
          string input1 = "(" + str1 + ")";
          string str5 = this.cal_select_shiki_mult_div(str1);
          string str6 = this.cal_select_shiki_plus_minus(str5);
          string str7 = shiki.Replace(input1, str6);
          str4 = this.cal_select_shiki(str7);
        }
        else
          str4 = shiki;
      }
      catch
      {
        MessageBox.Show("Error unknown 502");
      }
      return str4;
    }

    /// <summary>
    /// Rewrites the leftmost *, / or % operation into its result and recurses. match.Index is 0
    /// both for no match and for an operator at position 0, and neither is worked out.
    /// </summary>
    private string cal_select_shiki_mult_div(string shiki)
    {
      int length = shiki.Length;
      string str1 = "";
      string[] strArray = new string[3];
      string str2 = "";
      string str3 = "";
      string str4 = "";
      string str5 = "";
      try
      {
        Match match = Regex.Match(shiki, "[*/%]");
        int index1 = match.Index;
        if (index1 > 0)
        {
          strArray[1] = shiki.Substring(index1, 1);
          int num1 = index1 - 1;
          // The left operand runs back to a '+', '%' or '-'. A '-' is kept as a sign when it
          // starts the string or follows '+', '-' or '%'; otherwise it is a binary minus and is
          // left out.
          while (num1 >= 0)
          {
            str3 = shiki.Substring(num1, 1);
            match = Regex.Match(str3, "[+%-]");
            if (!match.Success)
            {
              str1 = str3 + str1;
              --num1;
            }
            else
            {
              if (!(str3 == "-"))
                break;
              if (num1 == 0)
              {
                str1 = str3 + str1;
                break;
              }
              str3 = shiki.Substring(num1 - 1, 1);
              if (!(str3 == "+" | str3 == "-" | str3 == "%"))
                break;
              str1 = "-" + str1;
              break;
            }
          }
          strArray[0] = str1;
          string empty = "";
          int num2 = index1 + 1;
          // The right operand runs to the next operator, but a '-' right after the operator is a
          // sign. Example: "2+3*-4" gives "3", "*" and "-4", and becomes "2+-12".
          while (num2 < length)
          {
            str3 = shiki.Substring(num2, 1);
            match = Regex.Match(str3, "[*/+%-]");
            if (!match.Success)
            {
              empty += str3;
              ++num2;
            }
            else
            {
              if (!(str3 == "-") || num2 != index1 + 1)
                break;
              empty += str3;
              ++num2;
            }
          }
          strArray[2] = empty;
          str2 = strArray[0] + strArray[1] + strArray[2];
          str4 = this.cal_center(strArray[0], strArray[1], strArray[2]);
          // Only this occurrence of the "a op b" text is replaced. The method then recurses
          // until no *, / or % remains, so the depth grows with the operator count.
          string str7 = shiki.Remove(index1 - strArray[0].Length, str2.Length).Insert(index1 - strArray[0].Length, str4);
          shiki = this.cal_select_shiki_mult_div(str7);
        }
        str5 = shiki;
      }
      catch
      {
        MessageBox.Show("Error unknown 609");
      }
      return str5;
    }

    /// <summary>
    /// Same rewrite-and-recurse scheme for + and -, left to right. A leading '-' is a sign, so the
    /// search starts at index 1; a Regex Index of 0 there means no operator, mapped to -1, and
    /// otherwise +1 maps back to the full string.
    /// </summary>
    private string cal_select_shiki_plus_minus(string shiki)
    {
      int length = shiki.Length;
      string empty1 = "";
      string[] strArray = new string[3];
      string empty2 = "";
      string str1 = "";
      string str2 = "";
      string str3 = "";
      try
      {
        string str4 = shiki.Substring(0, 1);
        int startIndex;
        Match match;
        if (str4 == "-")
        {
          startIndex = Regex.Match(shiki.Substring(1), "[+-]").Index;
          if (startIndex == 0)
            startIndex = -1;
          else
            ++startIndex;
        }
        else
        {
          match = Regex.Match(shiki, "[+-]");
          startIndex = match.Index;
        }
        if (startIndex > 0)
        {
          strArray[1] = shiki.Substring(startIndex, 1);
          int num1 = startIndex - 1;
          // The left operand stops at '+' or '-'; a '-' at position 0 or after another operator is
          // kept as its sign.
          while (num1 >= 0)
          {
            str1 = shiki.Substring(num1, 1);
            match = Regex.Match(str1, "[+-]");
            if (!match.Success)
            {
              empty1 = str1 + empty1;
              --num1;
            }
            else
            {
              if (!(str1 == "-"))
                break;
              if (num1 == 0)
              {
                empty1 = str1 + empty1;
                break;
              }
              str1 = shiki.Substring(num1 - 1, 1);
              if (!(str1 == "+" | str1 == "-" | str1 == "%"))
                break;
              empty1 = "-" + empty1;
              break;
            }
          }
          strArray[0] = empty1;
          empty1 = "";
          int num2 = startIndex + 1;
          // Example: "-5+3-2" gives "-5", "+" and "3", becomes "-2-2", then "-4". "-4" has no
          // operator after index 0, so the recursion ends.
          while (num2 < length)
          {
            str1 = shiki.Substring(num2, 1);
            match = Regex.Match(str1, "[+-]");
            if (!match.Success)
            {
              empty1 += str1;
              ++num2;
            }
            else
            {
              if (!(str1 == "-") || num2 != startIndex + 1)
                break;
              empty1 += str1;
              ++num2;
            }
          }
          strArray[2] = empty1;
          str2 = strArray[0] + strArray[1] + strArray[2];
          str3 = this.cal_center(strArray[0], strArray[1], strArray[2]);
          string str6 = shiki.Remove(startIndex - strArray[0].Length, str2.Length).Insert(startIndex - strArray[0].Length, str3);
          shiki = this.cal_select_shiki_plus_minus(str6);
        }
        empty2 = shiki;
      }
      catch
      {
        MessageBox.Show("Error unknown 736");
      }
      return empty2;
    }

    /// <summary>
    /// Strips thousands commas from both operands and applies one operator. An operator outside the
    /// five cases leaves the result 0. A parse failure or a division by zero shows a message and
    /// returns "".
    /// </summary>
    private string cal_center(string f_val, string opera, string b_val)
    {
      string empty = "";
      try
      {
        string str1 = f_val.Replace(",", "");
        string str2 = b_val.Replace(",", "");
        decimal num1 = Convert.ToDecimal(str1);
        decimal num2 = Convert.ToDecimal(str2);
        decimal num3 = new decimal(0);
        switch (opera)
        {
          case "+":
            num3 = num1 + num2;
            break;
          case "-":
            num3 = num1 - num2;
            break;
          case "*":
            num3 = num1 * num2;
            break;
          case "/":
            num3 = num1 / num2;
            break;
          case "%":
            num3 = num1 % num2;
            break;
        }
        empty = Convert.ToString(num3);
      }
      catch
      {
        MessageBox.Show("Error unknown 774");
      }
      return empty;
    }

    private void button1_Click(object sender, EventArgs e)
    {
      this.variable_clear();
      this.textBox1.Text = "0";
      this.textBox1.SelectionStart = 1;
      this.textBox1.Focus();
    }

    /// <summary>
    /// Only hides the window; the text box keeps its contents for the next time it is shown.
    /// </summary>
    private void button2_Click(object sender, EventArgs e)
    {
      this.variable_clear();
      this.Visible = false;
    }

    private void textBox1_KeyDown(object sender, KeyEventArgs e)
    {
      // Captured before the "0" handling below changes the box, so Enter on a lone "0" still
      // evaluates "0".
      string text = this.textBox1.Text;
      // While the box holds only "0", a key press clears it so the typed character replaces the
      // zero.
      if (this.textBox1.Text == "0" && this.textBox1.Text.Length == 1)
      {
        if (e.KeyCode == Keys.D | e.KeyCode == Keys.NumPad0)
        {
          this.textBox1.Text = "";
        }
        else
        {
          // A decimal point keeps the zero with the caret after it and returns before clearing, so
          // the typed point gives "0.".
          if (e.KeyCode == Keys.Decimal | e.KeyCode == Keys.OemPeriod)
          {
            this.textBox1.Text = "0";
            this.textBox1.SelectionStart = this.textBox1.Text.Length;
            this.textBox1.Focus();
            return;
          }
          this.textBox1.Text = "";
        }
      }
      if (e.KeyCode != Keys.Return)
        return;
      string[] strArray2 = this.check_value(text);
      if (strArray2[0] == "right")
      {
        string shiki = this.cal_engine(strArray2[1]);
        this.pv_ansval = this.str_lange(shiki);
        string str1 = this.pv_orgCalform.Replace("＝", "");
        string str2 = str1.Replace("=", "");
        // Shows the original wording before '=' rather than the normalized form, then " = " and
        // the answer, with a trailing space for the caret placement in the show methods.
        this.textBox1.Text = str2 + " = " + this.pv_ansval + " ";
        this.textBox1.SelectionStart = this.textBox1.Text.Length - 1;
        this.textBox1.Focus();
        // The answer alone goes to the clipboard; copy = false means it is not kept there after
        // the program exits.
        Clipboard.SetDataObject((object) this.pv_ansval, false);
      }
      else if (strArray2[0] == "brackets")
      {
        string str1 = "カッコの数が一致しません\u3000" + strArray2[1];
        int num1 = (int) MessageBox.Show(str1, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
      else
      {
        // The window is hidden before the invalid-formula message.
        this.Visible = false;
        string str1 = "不正な計算式\u3000" + strArray2[1];
        int num1 = (int) MessageBox.Show(str1, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }

    private void textBox1_KeyUp(object sender, KeyEventArgs e)
    {
      // Skips regrouping when the text contains no digit, comma or period.
      if (!Regex.Match(this.textBox1.Text, "[0-9,.]").Success)
        return;
      this.realtime_comma();
    }

    /// <summary>
    /// Unless the exit menu item or a session end allowed it, every close is cancelled and turned
    /// into hiding the window.
    /// </summary>
    private void Form1_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (this.pv_pgEnd)
        return;
      if (this.system_shutdown)
        return;
      string str = "この操作で Talnero を終了することはできません。\r\n\r\n" + "Talnero を完全に終了するには、\r\nアイコンのショートカットメニューから [Pcalの終了] を選択してください。\r\n";
      int num = (int) MessageBox.Show(str, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      e.Cancel = true;
      this.variable_clear();
      this.Visible = false;
    }

    /// <summary>
    /// Only the left button opens the compact strip; the right button leaves the context menu to
    /// the NotifyIcon. Errors while showing are ignored.
    /// </summary>
    private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
    {
      if (e.Button != MouseButtons.Left)
        return;
      try
      {
        this.show_task_on();
        this.Activate();
      }
      catch
      {
      }
    }

    /// <summary>
    /// Evaluates Unicode text from the clipboard without opening the window. It puts the answer
    /// back, with a leading space, and shows it in a balloon tip for 400 ms. It also overwrites
    /// pv_orgCalform, which the copy menu item uses afterwards.
    /// </summary>
    private void notifyIcon1_DoubleClick(object sender, EventArgs e)
    {
      string str1 = "";
      IDataObject dataObject = Clipboard.GetDataObject();
      if (dataObject.GetDataPresent(DataFormats.UnicodeText))
      {
        this.pv_orgCalform = (string) dataObject.GetData(DataFormats.UnicodeText);
      }
      else
      {
        str1 = "クリップボードに数値データがありません！";
        int num = (int) MessageBox.Show(str1, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        return;
      }
      if (this.pv_orgCalform == "")
      {
        str1 = "クリップボードにデータがありません！";
        int num = (int) MessageBox.Show(str1, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
      else
      {
        string[] strArray2 = this.check_value(this.pv_orgCalform);
        if (strArray2[0] == "right")
        {
          string shiki = this.cal_engine(strArray2[1]);
          this.pv_ansval = this.str_lange(shiki);
          Clipboard.SetDataObject((object) (" " + this.pv_ansval), false);
          this.notifyIcon1.BalloonTipText = this.pv_ansval;
          this.notifyIcon1.ShowBalloonTip(400);
        }
        else if (strArray2[0] == "brackets")
        {
          str1 = "カッコの数が一致しません\u3000" + strArray2[1];
          int num = (int) MessageBox.Show(str1, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
        else
        {
          str1 = "不正な計算式\u3000" + strArray2[1];
          int num = (int) MessageBox.Show(str1, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }
      }
    }

    private void 画面右下ToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // tx = 10 leaves a 10-pixel gap above the bottom of the working area.
      this.show_task_right(10);
    }

    private void pcalの終了ToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Must be set before Application.Exit so FormClosing does not cancel. The icon is hidden so
      // it does not stay in the notification area after exit.
      this.pv_pgEnd = true;
      this.notifyIcon1.Visible = false;
      Application.Exit();
    }

    private void 式答をクリップToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Both '=' forms are removed before " = " is added. After a clear, both fields are empty and
      // the clipboard gets just " = ".
      string str1 = this.pv_orgCalform.Replace("＝", "");
      string str2 = str1.Replace("=", "") + " = " + this.pv_ansval;
      Clipboard.SetDataObject((object) str2, false);
    }

    private void クリアToolStripMenuItem_Click(object sender, EventArgs e)
    {
      this.variable_clear();
      // Unlike the C button, this also clears pv_pgEnd.
      this.pv_pgEnd = false;
      this.textBox1.Text = "0";
      this.textBox1.SelectionStart = 1;
      this.textBox1.Focus();
    }

    private void ヘルプToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // A relative name, resolved against the current working directory and opened by the shell
        // with the viewer associated with .pdf files.
        Process.Start("Talnero_manual.pdf");
      }
      catch
      {
        string str = "マニュアルを表示するための Adobe Reader が見つかりませんでした。\r\n" + "(Adobe Readerをダウンロードし、インストールしてください)";
        int num = (int) MessageBox.Show(str, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }

    private void 事務用PC電卓ToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Fixed install path, launched through the shell; any failure shows the not-installed
        // message.
        string str = "C:\\Program Files\\ralsavik\\vxl cal\\vxl_cal.exe";
        Process.Start(new ProcessStartInfo()
        {
          FileName = str,
          UseShellExecute = true
        });
      }
      catch
      {
        string str = "事務用PC電卓がインストールされていないか\r\n\r\nインストール先が変更されています、起動できません。";
        int num = (int) MessageBox.Show(str, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }

    private void brasadexHPToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // Opens the page in the default browser through the shell; a failure shows a message about
        // web access.
        Process.Start("http://www.workshop-home.example/");
      }
      catch
      {
        string str = "brasadexのホームページを開けませんでした。\r\n" + "\u3000（Webアクセスが制限されている可能性があります）";
        int num = (int) MessageBox.Show(str, "Talnero", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
      }
    }
  }
}
