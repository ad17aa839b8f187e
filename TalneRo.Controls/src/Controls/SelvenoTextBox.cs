using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using TalneRo.Controls;
using System.Reflection;
using TalneRo.Controls.Base;
using System.Globalization;
namespace TalneRo.Controls
{
    /// <summary>
    /// CValue is the default property and CValueChanged the default event, so a designer
    /// double-click on the control wires up CValueChanged.
    /// </summary>
    [Localizable(true)]
    [DefaultEvent("CValueChanged")]
    [DefaultProperty("CValue")]
    [ToolboxBitmap(typeof(TextBox))]
    [ToolboxItem(true)]
 
    public class SelvenoTextBox : TextBox, ISelvenoControl
    {

        /// <summary>
        /// Raised only from OnTextChanged and only while CTRL_Flag is true. The handler gets the
        /// control and its current Text, and its bool result matters: a false return makes
        /// OnTextChanged run CheckEmpty a second time.
        /// </summary>
        [
       Description("控件值改变事件"),
       Category("ZALVAREX 事件"),
       Browsable(true)]
        public event CControlEvent CValueChanged;
        #region 变量定义
        /// <summary>
        /// Backing fields for CTag1 to CTag4; GetDataIndex reads a number out of each one after
        /// stripping the word "selveno".
        /// </summary>
        private string m_tag1 = string.Empty;
        private string m_tag2 = string.Empty;
        private string m_tag3 = string.Empty;
        private string m_tag4 = string.Empty;
      
        /// <summary>
        /// 选择标志位
        /// </summary>
        private bool xWaitting = false;
        /// <summary>
        /// 控件值是否为数值型
        /// </summary>
        private bool m_isNumberic = false;
        /// <summary>
        /// 数字状态下允许输入的非数字字符
        /// </summary>
        private string m_InhibitiveValue = "---";
        /// <summary>
        /// 控件是否必须输入值
        /// </summary>
        private bool mForceType = false;
        /// <summary>
        /// 控件是否为输入空值标志位
        /// </summary>
        private bool mEmptyFlag = false;
        /// <summary>
        /// 控件对应数据体变量的ID
        /// </summary>
        private int m_id = -1;
        /// <summary>
        /// 控件表达式
        /// </summary>
        private string m_exp = string.Empty;
        /// <summary>
        /// 控件值类型字串
        /// </summary>
        private string m_valueTypeString = string.Empty;
        /// <summary>
        /// 控件ToolTip提示 
        /// </summary>
        private string m_tooltip = string.Empty;
        /// <summary>
        /// 强制输入状态下的提示文本
        /// </summary>
        private string m_ForceTypeTip = "错误：当前输入为空或不是合法有效的数值！";
        /// <summary>
        /// 控件正常的前景色
        /// </summary>
        private System.Drawing.Color mForcColor_Enabled = Color.Black;
        /// <summary>
        /// 控件禁用时的前景色
        /// </summary>
        private System.Drawing.Color mForcColor_DisEnabled = Color.Blue;
        /// <summary>
        /// 控件正常的背景色
        /// </summary>
        private System.Drawing.Color mBackground_Enabled = Color.White;
        /// <summary>
        /// 控件禁用时的背景色
        /// </summary>
        private System.Drawing.Color mBackground_DisEnabled = Color.Gainsboro;
        /// <summary>
        /// 控件获得焦点时的背景色
        /// </summary>
        private System.Drawing.Color mBackground_Active = Color.NavajoWhite;
        /// <summary>
        /// 控件在强行输入状态（即ForceType ＝ true）下的背景色
        /// </summary>
        private System.Drawing.Color mBackground_ForceType = Color.Lavender;
        /// <summary>
        /// 边框颜色
        /// </summary>
        private System.Drawing.Color mFrameColor = Color.LightCyan;
        /// <summary>
        /// 内边框样式（默认不绘制）
        /// </summary>
        private clsThemeStyle mThemeStyle = new clsThemeStyle();
        /// <summary>
        /// 边框类型
        /// </summary>
        private Theme mTheme = Theme.Blue;
        /// <summary>
        /// When true, Parent_Paint draws a 3D rectangle on the parent around this control; when
        /// false the handler runs but draws nothing.
        /// </summary>
        private bool m_DrawByCMD = false;
        /// <summary>
        /// Horizontal gap, in pixels, between the control edge and the outer 3D frame on the
        /// parent.
        /// </summary>
        private int m_PainLeft = 3;
        /// <summary>
        /// Used as the vertical gap above and below the control, both in Parent_Paint and in every
        /// parent invalidation rectangle, not as a right-hand margin.
        /// </summary>
        private int m_PainRight = 3;
        /// <summary>
        /// Line depth and 3D style, both passed straight to GDI.Draw3DRectangle in Parent_Paint.
        /// </summary>
        private Paintdepth m_Paintdepth = Paintdepth.depth1;
        private ThreeDStyle m_ThreeDStyle = ThreeDStyle.Groove;
        /// <summary>
        /// Outer and inner pens for the frame WndProc draws over the border; the defaults use the
        /// same colors the Blue theme sets, and ThemeStyle replaces both pens.
        /// </summary>
        private Pen _Pen1 = new Pen(Color.FromArgb(88, 134, 218), 0);
        private Pen _Pen2 = new Pen(Color.FromArgb(228, 228, 228), 0);
        /// <summary>
        /// Drawing helper: Parent_Paint calls its Draw3DRectangle with the parent's Graphics, and
        /// AddParent_Paint gives it a Graphics for this control's window.
        /// </summary>
        private GDI mGDI = new GDI();

        #endregion
        #region 方法过程
        /// <summary>
        /// Created only by the IContainer constructor; Dispose disposes the ErrorProvider and
        /// detaches the parent Paint handler only when this is non-null.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Empty; both constructors call it before Load.
        /// </summary>
        private void InitializeComponent()
        {
           
        }
        /// <summary>
        /// Any exception from Load is swallowed, so construction never fails here.
        /// </summary>
        public SelvenoTextBox() 
        {
            this.InitializeComponent();
            try
            {
                Load();
            }
            catch { }
           
        }
        /// <summary>
        /// Registers the control with the given container so it is disposed along with it. A null
        /// container makes Add throw, and the catch then skips creating components and calling
        /// Load.
        /// </summary>
        public SelvenoTextBox(IContainer container) : base()
        {
            this.InitializeComponent();
            try
            {
                container.Add(this);//Add到Container中的接口
                // Making components non-null is what lets Dispose clean up the ErrorProvider and
                // the parent Paint handler.
                components = new System.ComponentModel.Container();  
                Load();
            }
            catch { }
        }
        /// <summary>
        /// 输入发生变化时的处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // At design time no checks or events run; only the base TextChanged event is raised.
            if (!this.DesignMode)
            {
                // A text change made while a CValueChanged handler or a key press is being
                // processed is ignored here, which keeps a handler that sets Text from recursing.
                if (xWaitting)
                {
                    return;
                }
                xWaitting = true;
                try
                {
                    // Runs before the handler so EmptyFlag and the error icon are already up to
                    // date when CValueChanged fires.
                    CheckEmpty();
                    // If the handler changed Text, the nested OnTextChanged returned early on
                    // xWaitting, so a false return triggers this second CheckEmpty to cover the
                    // new text.
                    if (CTRL_Flag && CValueChanged != null && !CValueChanged(this, this.Text))
                    {
                        CheckEmpty();
                    }
                }
                catch 
                {

                }
                // Cleared after the catch, so a handler that throws does not leave the guard stuck
                // on.
                xWaitting = false;
            }
            // Always reached, so the standard TextChanged event still fires even for guarded
            // changes.
            base.OnTextChanged(e);
        }
      
        /// <summary>
        /// 获得焦点后的处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            // ReadOnly here is this class's property, which reads base.ReadOnly. Only editable
            // boxes take the focus color; OnLeave's _Refresh puts the normal color back.
            if (!ReadOnly)
            {
                base.BackColor = mBackground_Active;
            }
            if (!this.DesignMode)
            {
                if (m_isNumberic)
                {
                    // Set on every entry while numeric mode is on, so the input method editor is
                    // off while the user types into a numeric box.
                    this.ImeMode = ImeMode.Disable;
                }
            }
            base.OnEnter(e);
        }
        /// <summary>
        /// 强制按数值类型时检查是否可输入非数值类型字符
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Both the flag check and the filtering are skipped at design time; the flag is still
            // cleared below.
            if (!this.DesignMode)
            {
                // A key arriving while the flag is set returns before base.OnKeyPress, so no
                // KeyPress event is raised for it.
                if (xWaitting)
                {
                    return;
                }
                xWaitting = true;
                try
                {
                    // A key survives only if both checks below allow it. The first allows '0'-'9',
                    // backspace (8), ',' (44), '-' (45) and '.' (46); the second allows digits,
                    // '-', backspace and the culture's decimal separator. Under a culture whose
                    // separator is ".", a ',' passes the first check but is blocked by the second;
                    // under one whose separator is ",", '.' is blocked instead.
                    if (m_isNumberic)
                    {
                        //判断输入的字符是否是数字或备用数字
                        if (((byte)e.KeyChar < 48 || (byte)e.KeyChar > (byte)57) &&
                            ((byte)e.KeyChar != 8) && ((byte)e.KeyChar != 44) && ((byte)e.KeyChar != 45) && ((byte)e.KeyChar != 46))
                        {
                            // The (byte) casts keep only the low eight bits of the character, so a
                            // character above 255 can slip past this first check; the
                            // culture-based check below still rejects it.
                            e.Handled = true;        //屏蔽非法字符的输入
                        }
                        //检查输入是否是小数点的符号
                        string decimalSeparator = "0123456789-" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                        // IndexOf on a char returns -1 for anything outside the allowed string,
                        // which includes every letter and any separator the current culture does
                        // not use.
                        if (decimalSeparator.IndexOf(e.KeyChar) < 0)
                        {
                            if ((byte)e.KeyChar != 8)
                            {
                                e.Handled = true;
                            }
                        }
                    }
                }
                catch 
                {

                }
            }
            // Cleared outside the DesignMode block, so the flag is reset even when no filtering
            // ran.
            xWaitting = false;
            base.OnKeyPress(e);
        }
        /// <summary>
        /// 离开后的处理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            if (!this.DesignMode)
            {
                // Clears text left in a partial state when focus leaves. In numeric mode, text
                // starting with the separator (".5") or text that is only "-" becomes empty. In
                // any mode, text starting with "-" followed by the separator ("-.5") is cleared.
                // "0.5" is kept.
                string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

                if ((m_isNumberic && (this.Text.StartsWith(decimalSeparator) || this.Text.Trim() == "-")) || this.Text.StartsWith("-" + decimalSeparator))
                {
                    // Assigning Text goes through OnTextChanged, so CheckEmpty and CValueChanged
                    // run for the cleared value.
                    this.Text = "";
                }
                CheckEmpty();
                // Replaces the focus color set in OnEnter with the color for the current state.
                _Refresh();
            }
            base.OnLeave(e);
        }
        /// <summary>
        /// 父容器重绘时绘制3D外框
        /// </summary>
        private void Parent_Paint(object sender, PaintEventArgs e)
        {
            // Draws on the parent's Graphics in the parent's coordinates. With the default margins
            // of 3 and a control at (10,20) sized 100x22, the rectangle is x=6, y=16, width 108,
            // height 30, one pixel beyond each margin.
            try
            {
                if (m_DrawByCMD)
                {
                    mGDI.Draw3DRectangle(this.Left - m_PainLeft - 1, this.Top - m_PainRight - 1, this.Width + 2 * m_PainLeft + 2, this.Height + 2 * m_PainRight + 2, m_ThreeDStyle, m_Paintdepth, e.Graphics);
                }
            }
            catch (Exception E)
            {
                // Drawing errors are written to the console and do not stop the parent's paint.
                Console.WriteLine(E.ToString());
            }
        }
        /// <summary>
        /// Base resize handling runs first so Width and Height are already the new size.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            try
            {
                // Only themed boxes need the window device context, which is fetched again after
                // each resize.
                if (mTheme != Theme.None)
                {
                    AcquireWindowDC();
                }
                // Repainting the parent redraws the outer 3D frame at the new size and erases the
                // old one.
                if (this.Parent != null)
                    this.Parent.Refresh();
            }
            catch { }
        }
        /// <summary>
        /// Moves the outer 3D frame with the control by repainting the whole parent.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            try
            {
                if (this.Parent != null)
                    this.Parent.Refresh();
            }
            catch { }
        }
        /// <summary>
        /// The window device context is released on every disposing call, but the ErrorProvider and
        /// the parent Paint handler are cleaned up only for controls built with a container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ReleaseWindowDC();
                if (components != null)
                {
                    if (m_ErrP != null) m_ErrP.Dispose();
                    DelParent_Paint();
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The visibility requested through Visible. ThemeStyle and the hide branch of WndProc turn
        /// base.Visible off for a moment and then restore it from this field.
        /// </summary>
        private bool _Visible = true;
        /// <summary>
        /// 控件是否为空，向外部检查
        /// </summary>
        [Browsable(false)]
        public bool EmptyFlag 
        { 
            // Recomputes through CheckEmpty on every read, so the value is always current and the
            // error icon is refreshed as a side effect.
            get
            {
                CheckEmpty(); 
                return mEmptyFlag; 
            } 
        }
        /// <summary>
        /// Created when ForceType is set to true at run time and null until then; every use checks
        /// for null first.
        /// </summary>
        private ErrorProvider m_ErrP;
        /// <summary>
        /// Starts false, so CValueChanged is not raised until CTRL_Flag is set to true.
        /// </summary>
        private bool _CTRL_Flag = false;
        private bool _EnterSendTabKey = false;
        /// <summary>
        /// xWindowDC wraps xWindowHdc, the device context fetched for the window in xWindowHwnd;
        /// ReleaseDC needs that same window handle, so all three are kept together.
        /// </summary>
        private Graphics xWindowDC;
        private IntPtr xWindowHdc = IntPtr.Zero;
        private IntPtr xWindowHwnd = IntPtr.Zero;

        /// <summary>
        /// Releases any earlier context first, so repeated calls from OnResize, ThemeStyle and
        /// AddParent_Paint never hold more than one.
        /// </summary>
        private void AcquireWindowDC()
        {
            ReleaseWindowDC();
            // Reading Handle creates the native window if it does not exist yet.
            xWindowHwnd = this.Handle;
            // GetWindowDC covers the whole window including the border, which lets WndProc draw
            // the frame from (0,0).
            xWindowHdc = Win32API.GetWindowDC(xWindowHwnd);
            xWindowDC = Graphics.FromHdc(xWindowHdc);
        }

        /// <summary>
        /// Disposes the Graphics before releasing the context it was built on. Both fields are
        /// reset, so a second call does nothing.
        /// </summary>
        private void ReleaseWindowDC()
        {
            if (xWindowDC != null)
            {
                xWindowDC.Dispose();
                xWindowDC = null;
            }
            if (xWindowHdc != IntPtr.Zero)
            {
                Win32API.ReleaseDC(xWindowHwnd, xWindowHdc);
                xWindowHdc = IntPtr.Zero;
            }
        }
        #endregion
        #region ISelvenoControl Members

        //EnterSendTabKey
        [Category("ZALVAREX Tag"), DefaultValue((String)null), Description("EnterSendTabKey")]
        [ParenthesizePropertyName(true)]
        [Browsable(true)]
        public bool EnterSendTabKey 
        {
            // Read by ProcessDialogKey to decide whether Enter moves focus to the next control.
            get { return _EnterSendTabKey; }
            set { _EnterSendTabKey = value; }
        }
       
        [Category("ZALVAREX Tag"), DefaultValue((String)null), Description("Tag 值")]
        [ParenthesizePropertyName(true)]
        [Browsable(true)]
        public virtual new Object Tag
        {
            // Passes straight through to base.Tag; GetDataIndex parses a number from it.
            get
            {
                return base.Tag;
            }
            set
            {
                base.Tag = value;
            }
        }

        /// <summary>
        /// 控件扩展tag值
        /// </summary>
        [Category("ZALVAREX Tag"), DefaultValue(""), Description("扩展tag值1")]
        [Browsable(true)]
        public string CTag1
        {
            // Stored as given. GetDataIndex(EnuControlTags.Tag1) calls ToLower on it without a
            // null check, so a null value makes that call throw.
            get
            {
                return m_tag1;
            }
            set
            {
                m_tag1 = value;
            }
        }
        /// <summary>
        /// 控件扩展tag值
        /// </summary>
        [Category("ZALVAREX Tag"), DefaultValue(""), Description("扩展tag值2")]
        [Browsable(true)]
        public string CTag2
        {
            get
            {
                return m_tag2;
            }
            set
            {
                m_tag2 = value;
            }
        }
        /// <summary>
        /// 控件扩展tag值
        /// </summary>
        [Category("ZALVAREX Tag"), DefaultValue(""), Description("扩展tag值3")]
        [Browsable(true)]
        public string CTag3
        {
            get
            {
                return m_tag3;
            }
            set
            {
                m_tag3 = value;
            }
        }
        /// <summary>
        /// 控件扩展tag值
        /// </summary>        
        [Category("ZALVAREX Tag"), DefaultValue(""), Description("扩展tag值4")]
        [Browsable(true)]
        public string CTag4
        {
            get
            {
                return m_tag4;
            }
            set
            {
                m_tag4 = value;
            }
        }
        /// <summary>
        /// 文本字符串
        /// </summary>
        [Browsable(false)]
        [DesignOnly(true)]
        [Category("ZALVAREX 值属性"), Description("控件文本值")]
        public virtual new string Text
        {
            // Passes straight through to base.Text and is hidden from the property grid. Each
            // assignment runs OnTextChanged and so CheckEmpty and CValueChanged.
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        /// <summary>
        /// 控件中的值，为了避免冲突查，使用此为属性替代文字
        /// </summary>
        [Browsable(true), Description("控件值"), DefaultValue(""), ParenthesizePropertyName(true)]
        [Category("ZALVAREX 值属性")]
        public virtual string CValue
        {
            // In numeric mode, returns "" unless Text equals InhibitiveValue or
            // SOLNEVORegex.IsDecimal accepts it. With the default InhibitiveValue, "---" is
            // returned unchanged and "abc" reads as "". Empty text reads as "" on either path.
            get
            {
                try
                {
                    if (m_isNumberic)
                    {
                        if (m_InhibitiveValue != this.Text)
                        {
                            if (!SOLNEVORegex.IsDecimal(Text))
                            {
                                return "";
                            }
                        }
                    }
                }
                catch { }
                
                return this.Text;
            }
            // A null value is ignored and leaves Text unchanged.
            set
            {
                try
                {
                    if ((object)value == null) return;
                    if (!this.DesignMode)
                    {
                        // At run time, an invalid numeric value is replaced by "" rather than
                        // refused.
                        if (m_isNumberic)
                        {
                            if (m_InhibitiveValue != value)
                            {
                                if (!SOLNEVORegex.IsDecimal(value))
                                {
                                    value = "";
                                    // The assignment below would not change an already empty Text,
                                    // so CheckEmpty is called directly to refresh the error state.
                                    if (Text == value)
                                    {
                                        CheckEmpty();
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // At design time, an invalid non-empty numeric value is refused and Text
                        // keeps its old value; "" is always accepted.
                        if (m_isNumberic)
                        {
                            if (value != "")
                            {
                                if (m_InhibitiveValue != value)
                                {
                                    if (!SOLNEVORegex.IsDecimal(value))
                                    {
                                        
                                        return;
                                    }
                                }
                            }
                        }
                        
                    }
                    // Goes through OnTextChanged, which runs CheckEmpty and, if CTRL_Flag is set,
                    // CValueChanged.
                    Text = value;
                }
                catch { }
            }
        } 
        /// <summary>
        /// 控件值是否为数值型
        /// </summary>
        [Category("ZALVAREX 值属性"), DefaultValue(false), Description("控件的输入类型（True:只能输入数字类型;False:输入任何数据类型")]
        [Browsable(true)]
        public bool IsNumberic
        {
            get
            {
                return m_isNumberic;
            }
            // Turning numeric mode on clears text that neither matches InhibitiveValue nor is a
            // decimal. This is not limited to run time, and the clearing Text assignment can raise
            // CValueChanged.
            set
            {
                m_isNumberic = value;
                try
                {
                    if (m_isNumberic)
                    {
                        if (m_InhibitiveValue != this.Text)
                        {
                            if (!SOLNEVORegex.IsDecimal(Text))
                            {
                                Text = "";
                            }
                        }
                    }
                    CheckEmpty();
                }
                catch { }


            }
        }
        /// <summary>
        /// 控件是否必须输入值
        /// </summary>
        [Browsable(true)]
        [DefaultValue(false), Description("强制输入标志位。（false：可输入空值;true：不能输入空值）")]
        [Category("ZALVAREX 值属性")]
        public bool ForceType
        {
            get
            {
                return mForceType;
            }
            // Only the flag is stored at design time; no ErrorProvider, error check or color
            // change happens there.
            set
            {
                mForceType = value;
                try
                {
                    if (!this.DesignMode)
                    {
                        if (!value)
                        {
                            // Turning the mode off clears any shown error text; CheckEmpty then
                            // only resets the flag, because ForceType is false.
                            if (m_ErrP != null)
                            {
                                m_ErrP.SetError(this, "");
                            }
                        }
                        else
                        {
                            // Each switch to true builds a new ErrorProvider whose icon is read
                            // from an embedded resource; if loading the icon throws, the catch
                            // also skips CheckEmpty and _Refresh.
                            m_ErrP = new ErrorProvider();
                            m_ErrP.Icon = new Icon(Assembly.GetAssembly(typeof(SelvenoTextBox)).GetManifestResourceStream("Controls.ico.errtip.ico"));
                        }
                        CheckEmpty();
                        _Refresh();
                    }
                }
                catch { }
            }
        }

        

        /// <summary>
        /// 数字状态下允许输入的非数字字符
        /// </summary>
        [Description("在数字状态下允许输入的非数字字符"), Category("ZALVAREX 值属性"), Browsable(true)]
        [DefaultValue("---")]
        public string InhibitiveValue
        {
            get
            {
                return m_InhibitiveValue;
            }
            set
            {
                // Compared as a whole string in CValue, IsNumberic and CheckEmpty. Typed keys
                // still pass through OnKeyPress's filter, so characters it blocks can only arrive
                // through code that sets Text or CValue.
                m_InhibitiveValue = value;
            }
        }
       
        /// <summary>
        /// 控件值对应数据体变量的ID
        /// </summary>
        [Browsable(false)]
        [DefaultValue(-1), Description("控件值对应Data数据体的CstId"), Category("ZALVAREX 值属性")]
        public int CID
        {
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }
        /// <summary>
        /// 控件表达式
        /// </summary>
        [Browsable(true)]
        [DefaultValue(""), Description("控件表达式"), Category("ZALVAREX 值属性")]
        public string CExp
        {
            get
            {
                return m_exp;
            }
            set
            {
                m_exp = value;
            }
        }
        /// <summary>
        /// 控件值类型字串
        /// </summary>
        [Browsable(true)]
        [DefaultValue(""), Description("控件值类型字串"), Category("ZALVAREX 值属性")]
        public string CValueTypeString
        {
            get
            {
                return m_valueTypeString;
            }
            set
            {
                m_valueTypeString = value;
            }
        }

        /// <summary>
        /// 指示控件或菜单项是否为只读
        /// </summary>
         [Browsable(false)]
        [DefaultValue(false), Description("隐藏 ReadOnly属性已不用,目前与新Enabled复用")]
        [Category("ZALVAREX 控制")]
        public new bool ReadOnly
        {
            // Inverse of this class's Enabled, so both end up on base.ReadOnly. The hidden base
            // Control.Enabled is never changed, and code that reads Enabled through a TextBox or
            // Control reference sees that base value instead.
            get
            {
                return !Enabled;
            }
            set
            {
                Enabled = !value;
            }
        }
        /// <summary>
        /// 控件事件控制标志位：true-允许发生CValueChanged事件
        /// </summary>
        [DefaultValue(false),Browsable(true), ReadOnly(true),Description("控件事件控制标志位：true-允许发生CValueChanged事件")]
        [Category("ZALVAREX 控制")]
        public bool CTRL_Flag 
        { 
            // Gates CValueChanged in OnTextChanged.
            get { return _CTRL_Flag; }
            set { _CTRL_Flag = value; }
        }
        /// <summary>
        /// 指示是否已启用该控件（已重写）
        /// </summary>
        [Category("ZALVAREX 控制")]
        [DefaultValue(true), Description("指示是否已启用该控件（已重写）"),Browsable(true)]
        public new bool Enabled 
        {
            get
            {
                return !base.ReadOnly;
            }
            // Makes the box read-only instead of disabling it, then _Refresh switches to the
            // disabled colors.
            set
            {
                base.ReadOnly = !value;
                try
                {
                    _Refresh();
                }
                catch{}
            }
        }
        /// <summary>
        /// 可见性
        /// </summary>
        [Category("ZALVAREX 控制")]
        [DefaultValue(true), Description("重载可见性"),Browsable(true)]
        public new bool Visible
        {
            get
            {
                return _Visible;
            }
            // The parent Paint handler is attached or detached only when the requested value
            // differs from base.Visible at run time; otherwise only the two values are stored.
            set
            {
                try
                {
                    if (base.Visible != value)
                    {
                        _Visible = value;
                        base.Visible = value;
                        if (!this.DesignMode)
                        {
                            if (!value)
                            {
                                DelParent_Paint();
                            }
                            else
                            {
                                AddParent_Paint();
                            }
                        }
                    }
                    else
                    {
                        _Visible = value;
                        base.Visible = value;
                    }

                }
                catch { }
                
            }
        }
        /// <summary>
        /// 控件ToolTip提示
        /// </summary>
        [Category("ZALVAREX 提示")]
        [DefaultValue(""), Description("控件ToolTip提示"),Browsable(true)]
        public string CToolTip
        {
            set
            {
                m_tooltip = value;
            }
            get
            {
                return m_tooltip;
            }
        }
        /// <summary>
        /// 强制输入状态下的提示文本
        /// </summary>
        [Category("ZALVAREX 提示")]
        [DefaultValue("错误：当前输入为空或不是合法有效的数值！"), Description("强制输入状态下的提示文本"),Browsable(true)]
        public string ForceTypeTip
        {
            get { return m_ForceTypeTip; }
            // Rerunning CheckEmpty puts the new text on an error icon that is already showing.
            set {
                    m_ForceTypeTip = value;
                    try
                    {
                        if (!this.DesignMode)
                        {
                            CheckEmpty();
                        }
                    }
                    catch { }
                 }
        }
        /// <summary>
        /// 控件正常的前景色
        /// </summary>
        [Category("ZALVAREX 背景 字体")]
        [DefaultValue(typeof(Color), "Black"), Description("控件正常的前景色"),Browsable(true)]
        public new Color ForeColor 
        { 
            get { return mForcColor_Enabled; }
            // Hides base.ForeColor: the getter returns the stored enabled color, not the color on
            // screen, and _Refresh is what applies it to the base.
            set {
                    mForcColor_Enabled = value;
                    try
                    {
                        if (!this.DesignMode)
                        {
                            _Refresh();
                        }
                    }
                    catch { }
                } 
        }
        /// <summary>
        /// 控件禁用时的前景色
        /// </summary>
        [Category("ZALVAREX 背景 字体")]
        [DefaultValue(typeof(Color), "Blue"), Description("控件禁用时的前景色"),Browsable(true)]
        public Color ForeColor_DisEnabled
        {
            get { return mForcColor_DisEnabled; }
            set {
                    mForcColor_DisEnabled = value;
                    try
                    {
                        if (!this.DesignMode)
                        {
                            _Refresh();
                        }
                    }
                    catch { }
                }
        }
        /// <summary>
        /// 控件正常的背景色
        /// </summary>
        [Category("ZALVAREX 背景 字体")]
        [Browsable(true),DefaultValue(typeof(Color),"White"), Description("控件正常的背景色")]
        public new Color BackColor
        {
            // Unlike the other color setters this has no DesignMode check, but _Refresh at design
            // time only changes colors for a read-only box.
            get { return mBackground_Enabled; }
            set {
                    mBackground_Enabled = value;
                    try
                    {
                            _Refresh();
                    }
                    catch { }
                }
        }
        /// <summary>
        /// 控件禁用时的背景色
        /// </summary>
        [DefaultValue(typeof(Color), "Gainsboro"), Description("控件禁用时的背景色"),Browsable(true)]
        [Category("ZALVAREX 背景 字体")]
        public Color Background_DisEnabled
        {
            get { return mBackground_DisEnabled; }
            set {
                    mBackground_DisEnabled = value;
                    try
                    {
                        if (!this.DesignMode)
                        {
                            _Refresh();
                        }
                    }
                    catch { }
                }
        }
        /// <summary>
        /// 控件获得焦点时的背景色
        /// </summary>
        [Description("控件获得焦点时的背景色"), Browsable(true)]
        [DefaultValue(typeof(Color), "NavajoWhite"), Category("ZALVAREX 背景 字体")]
        public Color Background_Active
        {
            get { return mBackground_Active; }
            // Not applied right away; OnEnter uses it on the next focus.
            set { mBackground_Active = value; }
        }
        /// <summary>
        /// 控件在强行输入状态（即ForceType ＝ true）下的背景色
        /// </summary>
        [Description("控件在强行输入状态（即ForceType ＝ true）下的背景色"), Browsable(true)]
        [DefaultValue(typeof(Color), "Lavender")]  
        [Category("ZALVAREX 背景 字体")]
        public Color Background_ForceType
        {
            get { return mBackground_ForceType; }
            set {
                    mBackground_ForceType = value;
                    try
                    {
                        if (!this.DesignMode)
                        {
                            _Refresh();
                        }
                    }catch{}
                }
        }
        /// <summary>
        /// 是否在单一控件上进行绘制
        /// </summary>
        [Category("ZALVAREX 外观绘制"), Description("命令绘图"),Browsable(true),DefaultValueAttribute(false)]
        public bool DrawByCMD
        {
            // Refreshes only this control; Parent_Paint runs on the parent's next paint, and only
            // after AddParent_Paint has attached it.
            get { return m_DrawByCMD; }
            set
            {
                try
                {
                    if (m_DrawByCMD != value)
                    {
                        m_DrawByCMD = value;
                        this.Refresh();
                    }
                }
                catch { }
            }
        }
        /// <summary>
        /// 绘制样式
        /// </summary>
        [Category("ZALVAREX 外观绘制"), Description("绘制的3D样式"), Browsable(true), DefaultValueAttribute(typeof(ThreeDStyle),"Groove")]
        public ThreeDStyle PaintStyle
        {
            get { return m_ThreeDStyle; }
            // Invalidates the frame area on the parent with 5 pixels to spare beyond the margins,
            // so the new style is drawn on the next parent paint. With margins of 3 and a 100x22
            // control at (10,20), the area is (2,12) with size 116x38.
            set
            {
                try
                {
                    m_ThreeDStyle = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate(new Rectangle(this.Left - PainLeft - 5, this.Top - PainRight - 5, this.Width + 2 * PainLeft + 10, this.Height + 2 * PainRight + 10));
                }
                catch { }
            }
        }
        /// <summary>
        /// 线条宽度
        /// </summary>
        [Category("ZALVAREX 外观绘制"), Description("线条宽度"), Browsable(true), DefaultValueAttribute(typeof(Paintdepth), "depth1")]
        public Paintdepth Paintdt
        {
            get { return m_Paintdepth; }
            set
            {
                try
                {
                    m_Paintdepth = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate(new Rectangle(this.Left - PainLeft - 5, this.Top - PainRight - 5, this.Width + 2 * PainLeft + 10, this.Height + 2 * PainRight + 10));
                }
                catch { }
            }

        }
        /// <summary>
        /// 绘制距离左边距
        /// </summary>
        [Category("ZALVAREX 外观绘制"), Description("绘图距控件的左边离"), Browsable(true), DefaultValueAttribute(3)]
        public int PainLeft
        {
            get { return m_PainLeft; }
            set
            {

                try
                {
                    // _min holds the larger of the old and new margin, so the invalidated area
                    // covers both the old and the new frame. Going from 8 to 3 still invalidates
                    // with 8, which erases the wider old frame.
                    int _min = (m_PainLeft > value) ? m_PainLeft : value;
                    m_PainLeft = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate(new Rectangle(this.Left - _min - 5, this.Top - PainRight - 5, this.Width + 2 * _min + 10, this.Height + 2 * PainRight + 10));
                }
                catch { }
            }

        }
        /// <summary>
        /// 绘制距离右边距
        /// </summary>
        [Category("ZALVAREX 外观绘制"), Description("绘图距控件的右边离"), Browsable(true), DefaultValueAttribute(3)]
        public int PainRight
        {
            get { return m_PainRight; }
            set
            {

                try
                {
                    // Same rule for the vertical margin: the larger of the old and new values
                    // sizes the invalidated area.
                    int _min = (m_PainRight > value) ? m_PainRight : value;
                    m_PainRight = value;
                    if (this.Parent != null)
                        this.Parent.Invalidate(new Rectangle(this.Left - PainLeft - 5, this.Top - _min - 5, this.Width + 2 * PainLeft + 10, this.Height + 2 * _min + 10));
                }
                catch { }
            }

        }
        /// <summary>
        /// 内边框样式（默认不绘制）
        /// </summary>
        [Category("ZALVAREX 外观绘制"), Description("内边框样式（默认不绘制）"), Browsable(true), DefaultValue(typeof(Theme), "Blue")]
        public Theme ThemeStyle 
        {
            get {
                return mTheme ;
            }
            // The control is hidden while the border and pens change and then shown again
            // according to _Visible. A value other than None, Blue or Orange changes nothing but
            // the stored theme.
            set {
                mTheme = value;
                base.Visible = false;
                try
                {
                    if (value == Theme.None)
                    {
                        // With no theme, no device context is acquired and WndProc returns before
                        // drawing any frame.
                        this.BorderStyle = BorderStyle.Fixed3D;
                    }
                    else if (value == Theme.Blue)
                    {
                        // Blue and Orange both need the window device context for WndProc's frame;
                        // they differ only in the outer pen color.
                        AcquireWindowDC();
                        mThemeStyle.FrameColor = Color.FromArgb(88, 134, 218);
                        mThemeStyle.FrameShadowColor = Color.FromArgb(228, 228, 228);
                        this.BorderStyle = BorderStyle.Fixed3D;
                        _Pen1 = new Pen(mThemeStyle.FrameColor, 0);
                        _Pen2 = new Pen(mThemeStyle.FrameShadowColor, 0);
                    }
                    else if (value == Theme.Orange)
                    {
                        AcquireWindowDC();
                        mThemeStyle.FrameColor = Color.FromArgb(244, 142, 60);
                        mThemeStyle.FrameShadowColor = Color.FromArgb(228, 228, 228);
                        _Pen1 = new Pen(mThemeStyle.FrameColor, 0);
                        _Pen2 = new Pen(mThemeStyle.FrameShadowColor, 0);
                        this.BorderStyle = BorderStyle.Fixed3D;
                    }
                }catch{
                }
                base.Visible = _Visible;
               
            }
        }
        
        /// <summary>
        /// 控件的Name属性
        /// </summary>
        [Browsable(true)]
        [Description("控件Name"), Category("ZALVAREX 其他"),DefaultValue("")]
        public string CName
        {
            set
            {
                m_name=value;
            }
            get
            {
                return m_name;
            }
        }
        private string m_info = string.Empty;
        private string m_name = string.Empty;

        /// <summary>
        /// 控件的扩展信息
        /// </summary>
        [Browsable(true)]
        [DefaultValue(""),Description("控件扩展信息"),Category("ZALVAREX 其他")]
        public string CInfo
        {
            set
            {
                m_info = value;
            }
            get
            {
                return m_info;
            }
        }
        #endregion

        #region 具体过程
        /// <summary>
        /// 载入方法
        /// </summary>
        private void Load()
        {
            // Starts editable, so Enabled reads true. ResizeRedraw makes the whole control repaint
            // after a resize.
            base.ReadOnly = false;
            this.ResizeRedraw = true;
        }

        /// <summary>
        /// 强制类型的纠正
        /// </summary>
        private void CheckEmpty()
        {
            // Sets mEmptyFlag and shows or clears the error icon; it changes neither Text nor the
            // colors.
            try
            {
                if (this.DesignMode)
                {
                    return;
                }
                // Without ForceType nothing counts as empty and the error icon is left as it is;
                // the ForceType setter clears it when the mode is turned off.
                if (!mForceType)
                {
                    mEmptyFlag = false;
                    return;
                }
                mEmptyFlag = false;
                if (m_isNumberic)
                {
                    // In numeric mode, empty text or text that is neither InhibitiveValue nor a
                    // decimal counts as empty. With the default InhibitiveValue, "---" counts as
                    // filled and "abc" as empty.
                    if (this.Text=="" || (m_InhibitiveValue != this.Text && !SOLNEVORegex.IsDecimal(Text)))
                    {
                        if (m_ErrP != null)
                        {
                            m_ErrP.SetError(this, m_ForceTypeTip);
                            m_ErrP.SetIconAlignment((Control)this, ErrorIconAlignment.MiddleRight);
                            // A negative padding pulls the icon 17 pixels back toward the control,
                            // so it sits over the right end of the box instead of beside it.
                            m_ErrP.SetIconPadding((Control)this, -17);
                        }
                        mEmptyFlag = true;
                    }
                    else
                    {
                        if (m_ErrP != null)
                        {
                            m_ErrP.SetError(this, "");
                        }
                    }
                }
                else
                {
                    // In text mode, whitespace-only text such as "  " counts as empty.
                    if (Text.Trim() == string.Empty)
                    {
                        if (m_ErrP != null)
                        {
                            m_ErrP.SetError(this, m_ForceTypeTip);
                            m_ErrP.SetIconAlignment(this, ErrorIconAlignment.MiddleRight);
                            m_ErrP.SetIconPadding(this, -17);
                        }
                        mEmptyFlag = true;
                    }
                    else
                    {
                        if (m_ErrP != null)
                        {
                            m_ErrP.SetError(this, "");
                        }
                    }
                }
            }
            catch { }
                
        }
        /// <summary>
        /// 刷新控件外观
        /// </summary>
        private void _Refresh()
        {
            // Sets base colors from the current state: read-only uses the disabled pair; editable
            // uses the ForceType background or the normal one, always with the normal foreground.
            try
            {
                if (this.DesignMode)
                {
                    // At design time only a read-only box is changed, and it gets the normal
                    // colors, so it does not look disabled in the designer.
                    if (ReadOnly)
                    {
                        base.BackColor = mBackground_Enabled;
                        base.ForeColor = mForcColor_Enabled;
                    }
                    return;
                }
                if (ReadOnly)
                {
                    base.BackColor = mBackground_DisEnabled;
                    base.ForeColor = mForcColor_DisEnabled;
                }
                else
                {
                    if (mForceType)
                    {
                        base.BackColor = mBackground_ForceType;
                        base.ForeColor = mForcColor_Enabled;
                    }
                    else
                    {
                        base.BackColor = mBackground_Enabled;
                        base.ForeColor = mForcColor_Enabled;
                    }
                }
            }
            catch { }
       
        }
        /// <summary>
        /// 处理显示/隐藏消息并在重绘后绘制内边框
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // WM_SHOWWINDOW 消息响应
            try
            {
                // On a hide message the parent Paint handler is detached so the outer frame is
                // erased; base.Visible is set to false around the call and then restored from
                // _Visible.
                if (m.Msg == 0x18 && (int)m.WParam == 0)//隐藏
                {
                    base.Visible = false;
                    DelParent_Paint();
                    base.Visible = _Visible;
                }
                else if (m.Msg == 0x18 && (int)m.WParam == 1)//显示
                {
                    // On a show message the parent Paint handler is attached again and the frame
                    // area is invalidated.
                    AddParent_Paint();
                }
            }
            catch { }
            // The base paints first, so the frame drawn below ends up over the TextBox's own
            // border.
            base.WndProc(ref m);
            //窗口及非客户区重绘消息
            try
            {
                if (mTheme == Theme.None)
                {
                    return;
                }
                // Only WM_PAINT (0xF) and WM_NCPAINT (0x85) redraw the frame; every other message
                // stops here.
                if (m.Msg != 0xf && m.Msg != 0x85)
                {
                    return;
                }
                if (mTheme == Theme.None || xWindowDC == null || _Pen1 == null || _Pen2 == null)
                {
                    return;
                }
                // For a 100x22 box, the outer rectangle covers pixels 0-99 by 0-21 and the inner
                // one 1-98 by 1-20, giving a two-pixel frame over the Fixed3D border.
                xWindowDC.DrawRectangle(_Pen1, 0, 0, this.Width - 1, this.Height - 1);
                xWindowDC.DrawRectangle(_Pen2, 1, 1, this.Width - 3, this.Height - 3);
            }
            catch { }
        }  
        /// <summary>
        /// 重写ProcessDialogKey方法，实现回车键代替tab键的功能
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Multiline boxes keep Enter for new lines. If the control has no form, FindForm
            // returns null, the catch swallows the error and focus stays here.
            if (!this.Multiline && keyData == Keys.Return && this.EnterSendTabKey)
            {
                try
                {
                    // Moves focus to the next control in the tab order, as Tab does. A Tab sent
                    // with SendKeys did this on Windows only; under Mono focus stayed put.
                    this.FindForm().SelectNextControl(this, true, true, true, true);
                }
                catch { }
                // Returning false lets Enter pass on after focus has moved.
                return false;
            }
            else
            {
                // Every other key, and Enter when the option is off, gets standard dialog key
                // handling.
                return base.ProcessDialogKey(keyData);
            }
        }

        /// <summary>
        /// 外边框加载Redraw事件
        /// </summary>
        public void AddParent_Paint()
        {
            // Does nothing without a parent. Otherwise it refreshes the window device context,
            // gives mGDI a Graphics for this control, subscribes Parent_Paint and invalidates the
            // frame area so the frame is drawn.
            try
            {
                if (this.Parent != null)
                {
                    AcquireWindowDC();
                    mGDI.GDIGraphics = Graphics.FromHwnd(this.Handle);
                    this.Parent.Paint += new PaintEventHandler(Parent_Paint);
                    this.Parent.Invalidate(new Rectangle(this.Left - PainLeft - 5, this.Top - PainRight - 5, this.Width + 2 * PainLeft + 10, this.Height + 2 * PainRight + 10));
                }
            }
            catch { }
        }
        /// <summary>
        /// 外边框取消Redraw事件
        /// </summary>
        public void DelParent_Paint()
        {
            try
            {
                if (this.Parent != null)
                {
                    // Unsubscribes once and invalidates the same area, so the parent repaints
                    // without the frame.
                    this.Parent.Paint -= Parent_Paint;
                    this.Parent.Invalidate(new Rectangle(this.Left - PainLeft - 5, this.Top - PainRight - 5, this.Width + 2 * PainLeft + 10, this.Height + 2 * PainRight + 10));
                }
            }
            catch { }
        }
        /// <summary>
        /// 获取CstTextBox控件的Tag标志集合
        /// </summary>
        /// <param name="gTag"></param>
        /// <returns></returns>
        public string GetDataIndex(EnuControlTags gTag)
        {
            // Returns the tag's numeric part as a string, or "-1" when there is none.
            string Data = string.Empty;
            if (gTag == EnuControlTags.Tag)
            {
                if (Tag == null) return "-1";
                if (Tag.ToString().Trim() == string.Empty) return "-1";
                // Tag values such as "selveno12" or "SELVENO 12" reduce to the number after "selveno" is
                // removed case-insensitively. A null, blank or non-decimal tag gives "-1".
                Data = Tag.ToString().ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(Data.ToString()))
                {
                    return Data;
                }
                else
                {
                    return "-1";
                }
            }
            else if (gTag == EnuControlTags.Tag1)
            {
                // Same reduction as for Tag, with no null or blank check first: "Selveno7" gives
                // "7", and "abc" gives "-1".
                Data = m_tag1.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(Data.ToString()))
                {
                    return Data;
                }
                else
                {
                    return "-1";
                }
            }
            else if (gTag == EnuControlTags.Tag2)
            {
                Data = m_tag2.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(Data.ToString()))
                {
                    return Data;
                }
                else
                {
                    return "-1";
                }
            }
            else if (gTag == EnuControlTags.Tag3)
            {
                Data = m_tag3.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(Data.ToString()))
                {
                    return Data;
                }
                else
                {
                    return "-1";
                }
            }
            else if (gTag == EnuControlTags.Tag4)
            {
                Data = m_tag4.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(Data.ToString()))
                {
                    return Data;
                }
                else
                {
                    return "-1";
                }
            }
            // Reached only for an EnuControlTags value other than Tag and Tag1 to Tag4.
            return "-1";
        }
        #endregion
    }
}
