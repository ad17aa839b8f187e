/*
 * Extends the Windows Forms ComboBox with its own enabled state, color scheme, themed border and
 * arrow painting, four extra tag strings and a value-changed event that can be switched on and
 * off. The Enabled, color and Visible properties keep their values in fields, and _Refresh copies
 * the colors that fit the current state to the base control. WndProc and the key overrides block
 * input while mEnabled is false. ThemeStyle and OnResize acquire a window device context and
 * compute the drop-down rectangles and arrow position, which WndProc then uses after the
 * border-drawing message to paint a frame through DrawArrow. CValue reads or writes either the
 * selection or the text, depending on DropDownStyle, and GetDataIndex turns a tag string into a
 * numeric index.
 */
using TalneRo.Controls.Base;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TalneRo.Controls
{
    /// <summary>
    /// The designer attributes make CValueChanged and CValue the defaults the designer picks for
    /// this control. The ComboBox toolbox bitmap is reused for its icon.
    /// </summary>
    [DefaultEvent("CValueChanged")]
    [DefaultProperty("CValue")]
    [Localizable(true)]
    [ToolboxBitmap(typeof(ComboBox))]
    [ToolboxItem(true)]
    public class SelvenoComboBox : System.Windows.Forms.ComboBox, ISelvenoControl
    {
        /// <summary>
        /// Load runs after the empty InitializeComponent. It forces DropDownList style and turns on
        /// ResizeRedraw, so every new instance starts as a pick-only list.
        /// </summary>
        public SelvenoComboBox()
        {
            InitializeComponent();

            Load();
        }

        /// <summary>
        /// Any exception from Load or from adding to the container is swallowed. If Add throws, the
        /// control is not registered with the container and components stays null.
        /// </summary>
        public SelvenoComboBox(IContainer container)
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            
            try
            {
                Load();
                container.Add(this);
                // This container exists only on this constructor path. Dispose disposes it if it
                // is not null.
                this.components = new System.ComponentModel.Container();
            }
            catch
            {
            }
        }

        #region 对象重载
        /// <summary>
        /// WndProc compares each incoming message with the left-button values so that clicks are
        /// dropped while mEnabled is false. Other buttons and the wheel pass through unchanged.
        /// </summary>
        private const int WM_LBUTTONDOWN = 0x201;
        private const int WM_LBUTTONUP = 0x202;
        private const int WM_LBUTTONDBLCLK = 0x203;
        private const int WM_RBUTTONDOWN = 0x204;
        private const int WM_RBUTTONUP = 0x205;
        private const int WM_RBUTTONDBLCLK = 0x206;
        private const int WM_MBUTTONDOWN = 0x207;
        private const int WM_MBUTTONUP = 0x208;
        private const int WM_MBUTTONDBLCLK = 0x209;
        private const int WM_MOUSEWHEEL = 0x20A;
        private const int WM_KEYDOWN = 0x100; //KeyDown
        private const int WM_CHAR = 0x102;

        #endregion


        #region 事件

        /// <summary>
        /// OnSelectedIndexChanged raises this event only at run time, only while CTRL_Flag is true,
        /// and only if it has subscribers. Handlers receive the control and its Text, and they
        /// return a bool.
        /// </summary>
        [Browsable(true)]
        [Category("ZALVAREX 事件")]
        [Description("控件值改变事件")]
        public event CControlEvent CValueChanged;
        #endregion


        #region "控件属性赋值与重载"

        [Category("ZALVAREX Tag")]
        [Description("EnterSendTabKey")]
        [ParenthesizePropertyName(true)]
        [DefaultValue(null)]
        [Browsable(true)]
        public bool EnterSendTabKey
        {
            get
            {
                // The Enter-to-next-field behaviour in ProcessDialogKey is on by default, because
                // the backing field starts as true.
                return _EnterSendTabKey;
            }
            set
            {
                _EnterSendTabKey = value;
            }
        }

        /// <summary>
        /// This declaration hides the base Tag but stores its value in base.Tag. GetDataIndex reads
        /// it through this property.
        /// </summary>
        [Category("ZALVAREX Tag")]
        [Description("Tag 值")]
        [DefaultValue(null)]
        [Browsable(true)]
        public virtual object Tag
        {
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
        /// These four free-form strings can each be turned into a numeric index by GetDataIndex
        /// once every "selveno" is removed from them.
        /// </summary>
        [Category("ZALVAREX Tag")]
        [Description("扩展tag值1")]
        [DefaultValue("")]
        [Browsable(true)]
        public string CTag1
        {
            get
            {
                return m_tag1;
            }
            set
            {
                m_tag1 = value;
            }
        }

        [Category("ZALVAREX Tag")]
        [Description("扩展tag值2")]
        [DefaultValue("")]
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

        [Category("ZALVAREX Tag")]
        [Description("扩展tag值3")]
        [DefaultValue("")]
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

        [Category("ZALVAREX Tag")]
        [Description("扩展tag值4")]
        [DefaultValue("")]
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
        /// This property hides the base Items and returns the same collection. The CValue setter
        /// looks values up in it.
        /// </summary>
        [Category("ZALVAREX 值属性")]
        [Description("值集合")]
        [ParenthesizePropertyName(true)]
        [Browsable(true)]
        public ComboBox.ObjectCollection Items
        {
            get
            {
                return base.Items;
            }
        }

        [Category("ZALVAREX 值属性")]
        [Description("控件文本值")]
        [ParenthesizePropertyName(true)]
        [Browsable(true)]
        public virtual string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }

        [Category("ZALVAREX 值属性")]
        [Description("控件值")]
        [ParenthesizePropertyName(true)]
        [DefaultValue("")]
        [Browsable(true)]
        [ReadOnly(true)]
        public virtual string CValue
        {
            // In DropDownList style the value is the selected item's ToString, or an empty string
            // when nothing is selected. In every other style it is the typed Text. Any exception
            // yields the empty string.
            get
            {
                string val = string.Empty;

                try
                {
                    if (this.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        if (this.SelectedItem != null)
                        {
                            val = this.SelectedItem.ToString();
                        }
                    }
                    else
                    {
                        val = this.Text;
                    }
                }
                catch
                {
                }

                return val;
            }
            set
            {                
                // A null value is ignored, so the current selection or text is left as it is.
                if (value == null)
                {
                    return;
                }

                try
                {
                    string val = value;
                    if (this.DropDownStyle == ComboBoxStyle.DropDownList)
                    {
                        // The value is trimmed and is selected only when Items.Contains finds an
                        // equal item. For example, with items "A" and "B", " B " selects "B",
                        // while "C" leaves the selection unchanged. In the editable styles the
                        // untrimmed value goes to Text instead.
                        val = val.Trim();
                        if (this.Items.Contains(val))
                        {
                            this.SelectedItem = val;

                        }
                    }
                    else
                    {
                        this.Text = val;
                    }
                }
                catch
                {
                }
            }
        }

        [Category("ZALVAREX 值属性")]
        [Description("控件值对应Data数据体的CstId")]
        [DefaultValue(-1)]
        [Browsable(false)]
        public int CID
        {
            // The default of -1, set in the field and in the DefaultValue attribute, is the value
            // that marks no data entry.
            get
            {
                return m_id;
            }
            set
            {
                m_id = value;
            }
        }

        [Category("ZALVAREX 值属性")]
        [Description("控件表达式")]
        [DefaultValue("")]
        [Browsable(true)]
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

        [Category("ZALVAREX 值属性")]
        [Description("控件值类型字串")]
        [DefaultValue("")]
        [Browsable(true)]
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
        /// The event gate starts as false, so CValueChanged stays silent until code sets this flag.
        /// ReadOnly only affects the property grid, not assignment from code.
        /// </summary>
        [Category("ZALVAREX 控制")]
        [Description("控件事件控制标志位：true-允许发生CValueChanged事件")]
        [DefaultValue(false)]
        [Browsable(true)]
        [ReadOnly(true)]
        public bool CTRL_Flag
        {
            get
            {
                return _CTRL_Flag;
            }
            set
            {
                _CTRL_Flag = value;
            }
        }

        /// <summary>
        /// This property hides Control.Enabled and never changes the base control's enabled state.
        /// The control can still take focus, while WndProc, OnKeyDown and OnKeyPress block input
        /// whenever mEnabled is false.
        /// </summary>
        [Category("ZALVAREX 控制")]
        [Description("指示是否已启用该控件（已重写）")]
        [ParenthesizePropertyName(true)]
        [DefaultValue(true)]
        [Browsable(true)]
        public bool Enabled
        {
            get
            {
                return mEnabled;
            }
            set
            {
                try
                {
                    // Colors are reapplied only on a real change. For example, setting false on an
                    // enabled control makes _Refresh switch to Gainsboro background and Blue text,
                    // using the defaults.
                    if (this.mEnabled != value)
                    {
                        this.mEnabled = value;
                        this._Refresh();
                    }
                }
                catch
                {
                }
            }
        }

        [Category("ZALVAREX 控制")]
        [Description("重载可见性")]
        [DefaultValue(true)]
        [Browsable(true)]
        public new bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                try
                {

                    // The requested visibility is kept in _Visible so that ThemeStyle can restore
                    // it after hiding the control while it rebuilds the theme resources.
                    _Visible = value;
                    base.Visible = value;

                }
                catch
                {

                }
            }
        }

        [Category("ZALVAREX 控制")]
        [Description("控制组合框的外观和功能（已重写）")]
        [DefaultValue(ComboBoxStyle.DropDownList)]
        [Browsable(true)]
        public new ComboBoxStyle DropDownStyle
        {
            get
            {
                return base.DropDownStyle;
            }
            set
            {
                try
                {
                    // Load has already set DropDownList, which matches the DefaultValue here.
                    // Exceptions from the base setter are swallowed.
                    base.DropDownStyle = value;

                }
                catch
                {
                    
                }
            }
        }



        [Category("ZALVAREX 提示")]
        [Description("控件ToolTip提示")]
        [DefaultValue("")]
        [Browsable(true)]
        public string CToolTip
        {
            get
            {
                return m_tooltip;
            }
            set
            {
                m_tooltip = value;
            }
        }

        [Category("ZALVAREX 背景 字体")]
        [Description("控件正常的前景色")]
        [DefaultValue(typeof(System.Drawing.Color), "Black")]
        [Browsable(true)]
        public new System.Drawing.Color ForeColor
        {
            get
            {
                // The getter returns the enabled-state color even while the control is disabled.
                // _Refresh decides which of the two colors the base control actually shows.
                return mForcColor_Enabled;
            }
            set
            {
                mForcColor_Enabled = value;
                if (this.DesignMode == false)
                {
                   this._Refresh();
                }
            }
        }

        [Category("ZALVAREX 背景 字体")]
        [Description("控件禁用时的前景色")]
        [DefaultValue(typeof(System.Drawing.Color), "Blue")]
        [Browsable(true)]
        public System.Drawing.Color ForcColor_DisEnabled
        {
            get
            {
                return mForcColor_DisEnabled;
            }
            set
            {
                mForcColor_DisEnabled = value;

                if (this.DesignMode == false)
                {
                    this._Refresh();
                }
            }
        }

        [Category("ZALVAREX 背景 字体")]
        [Description("控件正常的背景色")]
        [DefaultValue(typeof(System.Drawing.Color), "White")]
        [Browsable(true)]
        public new System.Drawing.Color BackColor
        {
            get
            {
                return mBackground_Enabled;
            }
            set
            {
                // Unlike the other color setters, this one refreshes in design mode as well.
                mBackground_Enabled = value;
                this._Refresh();
            }
        }

        [Category("ZALVAREX 背景 字体")]
        [Description("控件禁用时的背景色")]
        [DefaultValue(typeof(System.Drawing.Color), "Gainsboro")]
        [Browsable(true)]
        public System.Drawing.Color Background_DisEnabled
        {
            get
            {
                return mBackground_DisEnabled;
            }
            set
            {
                mBackground_DisEnabled = value;

                if (this.DesignMode == false)
                {
                    this._Refresh();
                }
            }
        }

        [Category("ZALVAREX 背景 字体")]
        [Description("控件获得焦点时的背景色")]
        [DefaultValue(typeof(System.Drawing.Color), "NavajoWhite")]
        [Browsable(true)]
        public System.Drawing.Color Background_Active
        {
            get 
            {
                // The focus color is applied only in OnEnter, so a change made while the control
                // has focus shows on the next entry.
                return mBackground_Active; 
            }
            set
            {
                mBackground_Active = value;
            }
        }

        [Category("ZALVAREX 背景 字体")]
        [Description("控件在强行输入状态（即ForceType ＝ true）下的背景色")]
        [DefaultValue(typeof(System.Drawing.Color), "LightSkyBlue")]
        [Browsable(true)]
        public System.Drawing.Color Background_ForceType
        {
            get
            {
                return mBackground_ForceType;
            }
            // The setter stores the color and reapplies the enabled or disabled colors through
            // _Refresh outside design mode.
            set
            {
                mBackground_ForceType = value;

                if (this.DesignMode == false)
                {
                    this._Refresh();
                }
            }
        }

        [Category("ZALVAREX 外观绘制")]
        [Description("内边框样式（默认不绘制）")]
        [DefaultValue(typeof(Theme), "Blue")]
        [Browsable(true)]
        public Theme ThemeStyle
        {
            get
            {
                return mTheme;
            }
            set
            {
                this.mTheme = value;

                base.Visible = false;
                try
                {
                    if (value == Theme.Blue)
                    {
                        // This acquisition gives WndProc a window context to paint the frame on.
                        // The two theme branches differ only in FrameColor.
                        AcquireWindowDC();
                        this.mThemeStyle.FrameColor = Color.FromArgb(88, 134, 218);
                        this.mThemeStyle.FrameShadowColor = Color.FromArgb(228, 228, 228);

                        _Pen1 = new Pen(this.mThemeStyle.FrameColor, 0);
                        _Pen2 = new Pen(this.mThemeStyle.FrameShadowColor, 0);
                        Size bb = SystemInformation.MenuButtonSize;

                        // The rectangles are anchored to the right edge using the system
                        // menu-button width. For example, with a 120x21 control and a button width
                        // of 18, _DropDownRectangle is (101,2,15,16), _DropDownRectangle1 is
                        // (101,2,16,17) and _DropDownRectangle2 is (100,3,14,15). OnResize later
                        // recomputes all three with its own offsets.
                        _DropDownRectangle = new Rectangle(this.Width - bb.Width - 1, 2, bb.Width - 3, this.Height - 5);
                        _DropDownRectangle1 = new Rectangle(this.Width - bb.Width - 1, 2, bb.Width - 2, this.Height - 4);
                        _DropDownRectangle2 = new Rectangle(this.Width - bb.Width - 2, 3, bb.Width - 4, this.Height - 6);
                    }
                    else if (value == Theme.Orange)
                    {
                        AcquireWindowDC();
                        this.mThemeStyle.FrameColor = Color.FromArgb(244, 142, 60);
                        this.mThemeStyle.FrameShadowColor = Color.FromArgb(228, 228, 228);

                        _Pen1 = new Pen(this.mThemeStyle.FrameColor, 0);
                        _Pen2 = new Pen(this.mThemeStyle.FrameShadowColor, 0);
                        Size bb = SystemInformation.MenuButtonSize;

                        _DropDownRectangle = new Rectangle(this.Width - bb.Width - 1, 2, bb.Width - 3, this.Height - 5);
                        _DropDownRectangle1 = new Rectangle(this.Width - bb.Width - 1, 2, bb.Width - 2, this.Height - 4);
                        _DropDownRectangle2 = new Rectangle(this.Width - bb.Width - 2, 3, bb.Width - 4, this.Height - 6);
                    }
                }
                catch
                {
                }
                base.Visible = _Visible;
            }
        }
        

        [Category("ZALVAREX 其他")]
        [Description("控件Name")]
        [DefaultValue("")]
        [Browsable(true)]
        public string CName
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }


        [Category("ZALVAREX 其他")]
        [Description("控件扩展信息")]
        [DefaultValue("")]
        [Browsable(true)]
        public string CInfo
        {
            get
            {
                return m_info;
            }
            set
            {
                m_info = value;
            }
        }


        #endregion


        
        #region 重载方法


        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            int iMsg = m.Msg;
            #region   禁止点击
            try
            {
                // Left presses and double-clicks are dropped while disabled, so the list cannot be
                // opened with the mouse. Every other message reaches the base procedure.
                if (iMsg == WM_LBUTTONDOWN || iMsg == WM_LBUTTONDBLCLK)
                {
                    if (mEnabled == false)
                    {
                        return;
                    }
                }
            }
            catch
            {
            }
            #endregion

            // The base control paints first. The frame and arrow below are then drawn over the
            // native drawing, on every pass that handles the border-drawing message.
            base.WndProc(ref m);
            #region  外观
            try
            {
                if (mTheme == Theme.None)
                {
                    return;
                }

                if (m.Msg == 0xF)//绘制边框
                    {
                    if (mTheme == Theme.None)
                    {
                        return;
                    }

                    // Drawing needs a context from AcquireWindowDC. Before ThemeStyle or OnResize
                    // has run, xWindowDC is null and nothing is drawn.
                    if (xWindowDC == null || _Pen1 == null || _Pen2 == null)
                    {
                        return;
                    }

                    // The outer frame uses the theme color on the outermost pixel ring. The shadow
                    // pen draws one pixel inside it, and the arrow area is painted after both.
                    xWindowDC.DrawRectangle(_Pen1, 0, 0, this.Width - 1, this.Height - 1);
                    xWindowDC.DrawRectangle(_Pen2, 1, 1, this.Width - 3, this.Height - 3);
                    DrawArrow(xWindowDC, _DropDownRectangle);
                }

            }
            catch
            {
            }
            #endregion
        }


        /// <summary>
        /// While disabled, the key is marked handled and base.OnKeyDown is not called, so KeyDown
        /// subscribers see nothing.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (mEnabled == false)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyDown(e);

            }
        }

        /// <summary>
        /// While disabled, the same blocking applies to typed characters: they are marked handled
        /// and KeyPress subscribers are skipped.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (mEnabled == false)
            {
                e.Handled = true;
            }
            else
            {
                base.OnKeyPress(e);

            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
                if (this.DesignMode == false)
                {
                    if (CTRL_Flag == true)
                    {
                        if (CValueChanged != null)
                        {
                            if (CValueChanged(this, this.Text) == false)
                            {
                                if (this.DropDownStyle == ComboBoxStyle.DropDownList)
                                {
                                }
                            }
                        }
                    }
                }
                base.OnSelectedIndexChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            if (mEnabled == true)
            {
                // The focus color goes straight to base.BackColor, so BackColor still reports the
                // normal color. OnLeave puts the enabled or disabled color back.
                base.BackColor = mBackground_Active;
            }

        }

        protected override void OnLeave(EventArgs e)
        {
            // The background is restored before base.OnLeave runs, so Leave handlers already see
            // the normal or disabled color.
            base.BackColor = mEnabled ? mBackground_Enabled : mBackground_DisEnabled;

            base.OnLeave(e);
        }



        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            #region 外观

            try
            {
                if (mTheme == Theme.None)
                {
                    return;
                }

                // A fresh window context is taken on each resize, since AcquireWindowDC releases
                // the previous one first.
                AcquireWindowDC();
                Size bb = SystemInformation.MenuButtonSize;

                // For a 120x21 control with a button width of 18, this gives (103,2,15,16), and
                // _DropDownRectangle1 is (102,2,16,17). Inflate(-1,-1) shrinks the copy to
                // (103,3,14,15).
                _DropDownRectangle = new Rectangle(this.Width - bb.Width + 1, 2, bb.Width - 3, this.Height - 5);
                _DropDownRectangle1 = new Rectangle(this.Width - bb.Width, 2, bb.Width - 2, this.Height - 4);
                _DropDownRectangle2 = _DropDownRectangle1;
                _DropDownRectangle2.Inflate(-1, -1);

                // The bitmap is centered in _DropDownRectangle1 using integer division. With an
                // 8x4 image, X = 102 + 8/2 = 106 and Y = 2 + 13/2 = 8. The checks below then add 1
                // to each, giving 107 and 9.
                _Point_X = _DropDownRectangle1.X + (_DropDownRectangle1.Width - _Bitmap.Width) / 2;
                _Point_Y = _DropDownRectangle1.Y + (_DropDownRectangle1.Height - _Bitmap.Height) / 2;

                if (_DropDownRectangle.Width > _Bitmap.Width)
                {
                    _Point_X = _Point_X + 1;
                }
                if (_DropDownRectangle.Height > _Bitmap.Height)
                {
                    _Point_Y = _Point_Y + 1;
                }
            }
            catch
            {
            }
            #endregion
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The window context is released before the base control destroys its handle, and
                // the bitmap and brush built by the field initializers are disposed with it.
                ReleaseWindowDC();
                if (_Bitmap != null)
                {
                    _Bitmap.Dispose();
                }
                if (_SolidBrush != null)
                {
                    _SolidBrush.Dispose();
                }

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter moves focus to the next field, as Tab does. Returning false lets the Enter key
        /// continue through normal processing. Any failure is swallowed.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // This runs only for Enter with EnterSendTabKey on. SelectNextControl moves forward
            // through tab-stop, nested controls and wraps around. If FindForm returns null, the
            // exception is swallowed and focus stays where it is.
            if (keyData == Keys.Return && this.EnterSendTabKey == true)
            {
                try
                {
                    // A Tab sent with SendKeys moved focus on Windows only; under Mono it stayed.
                    this.FindForm().SelectNextControl(this, true, true, true, true);
                }
                catch
                {
                }
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }
        #endregion

        #region 内部方法

        private void Load()
        {
            #region 赋初值

            try
            {
                // ResizeRedraw makes every resize repaint the control, so WndProc redraws the
                // frame and arrow at the new size.
                this.ResizeRedraw = true;
                base.DropDownStyle = ComboBoxStyle.DropDownList;
            }
            catch
            {
            }

            #endregion
        }

        /// <summary>
        /// 刷新颜色部分
        /// </summary>
        private void _Refresh()
        {
            try
            {
                // The enabled and disabled colors are chosen from mEnabled alone. The focus color
                // from OnEnter is overwritten if this runs while the control has focus.
                base.BackColor = mEnabled ? mBackground_Enabled : mBackground_DisEnabled;
                base.ForeColor = mEnabled ? mForcColor_Enabled : mForcColor_DisEnabled;
               
            }
            catch
            {
            }
        }

        /// <summary>
        /// 绘制下拉按钮
        /// </summary>
        private void DrawArrow(Graphics g, Rectangle rc)
        {
            try
            {
                // Simple style has no drop-down button, so nothing is drawn for it. Only the
                // 1-pixel separator column left of rc uses the argument. The two gradient fills
                // and the image use the _DropDownRectangle1, _DropDownRectangle2 and _Point fields
                // set by ThemeStyle and OnResize.
                if (this.DropDownStyle != ComboBoxStyle.Simple)
                {
                    g.FillRectangle(_SolidBrush, rc.X - 1, rc.Y, 1, rc.Height + 1);
                    g.FillRectangle(new LinearGradientBrush(_DropDownRectangle1, Color.FromArgb(171, 197, 234), Color.FromArgb(141, 169, 225), LinearGradientMode.ForwardDiagonal), _DropDownRectangle1);
                    g.FillRectangle(new LinearGradientBrush(_DropDownRectangle2, Color.FromArgb(250, 254, 255), Color.FromArgb(185, 219, 251), LinearGradientMode.ForwardDiagonal), _DropDownRectangle2);
                    g.DrawImage(_Bitmap, _Point_X, _Point_Y);
                }
            }
            catch
            {
            }
        }

        private string m_info = string.Empty;
        private string m_name = string.Empty;

        #endregion

        #region 控件基本属性
        /// <summary>
        /// Enter-to-next-field is on by default, as ProcessDialogKey checks this flag.
        /// </summary>
        private bool _EnterSendTabKey = true;
        private string m_tag1 = string.Empty;
        private string m_tag2 = string.Empty;
        private string m_tag3 = string.Empty;
        private string m_tag4 = string.Empty;
        private int m_id = -1;
        private string m_exp = string.Empty;
        private string m_valueTypeString = string.Empty;
        private string m_tooltip = string.Empty;

        #region 颜色设置

        /// <summary>
        /// These defaults match the DefaultValue attributes on the color properties. _Refresh,
        /// OnEnter and OnLeave choose among them.
        /// </summary>
        private System.Drawing.Color mForcColor_Enabled = System.Drawing.Color.Black;
        private System.Drawing.Color mForcColor_DisEnabled = System.Drawing.Color.Blue;
        private System.Drawing.Color mBackground_Enabled = System.Drawing.Color.White;
        private System.Drawing.Color mBackground_DisEnabled = System.Drawing.Color.Gainsboro;
        private System.Drawing.Color mBackground_Active = System.Drawing.Color.NavajoWhite;
        private System.Drawing.Color mBackground_ForceType = System.Drawing.Color.LightSkyBlue;

        #endregion

        /// <summary>
        /// The ThemeStyle setter writes the frame and shadow colors here and builds _Pen1 and _Pen2
        /// from them.
        /// </summary>
        private Base.clsThemeStyle mThemeStyle = new Base.clsThemeStyle();
        private Base.Theme mTheme = Base.Theme.Blue;
        /// <summary>
        /// The initial pen and brush colors equal the Blue theme values, so the default theme draws
        /// correctly even if ThemeStyle is never assigned.
        /// </summary>
        private Pen _Pen1 = new Pen(Color.FromArgb(88, 134, 218), 0);
        private Pen _Pen2 = new Pen(Color.FromArgb(228, 228, 228), 0);
        private SolidBrush _SolidBrush = new SolidBrush(Color.FromArgb(228, 228, 228));
        /// <summary>
        /// The arrow image is read from an embedded manifest resource each time a control is
        /// constructed, and Dispose releases it.
        /// </summary>
        private Bitmap _Bitmap = new Bitmap(typeof(SelvenoComboBox).Assembly.GetManifestResourceStream("TalneRo.ExPanel.Base.CDB.png"));

        /// <summary>
        /// The arrow position starts at 5000,5000, far outside a normal-sized control, until
        /// OnResize centers it.
        /// </summary>
        private int _Point_X = 5000;
        private int _Point_Y = 5000;


        private bool _CTRL_Flag = false;
        #endregion

        #region 公共方法

        /// <summary>
        /// 获取控件值的与其对应的cst-id索引
        /// </summary>
        public String GetDataIndex(EnuControlTags gTag)
        {
            // A tag maps to a data index by removing every "selveno" after lowercasing. For example,
            // "Selveno12 " gives "12", and "selveno1cst2" gives "12". Anything that is not decimal gives
            // "-1".
            String strResult = String.Empty;

            if (gTag == EnuControlTags.Tag)
            {
                // Only the base Tag path checks for null or blank input first. The four string
                // tags go straight to the replace-and-test step.
                if (Tag == null || Tag.ToString().Trim() == string.Empty)
                {
                    return "-1";
                }
                strResult = Tag.ToString().ToLower().Replace("selveno", "").Trim();
                // The result is returned as the trimmed string, not as a number. Any tag value
                // that SOLNEVORegex.IsDecimal rejects, and any enum value without a branch, yields
                // "-1".
                if (SOLNEVORegex.IsDecimal(strResult))
                {
                    return strResult;
                }
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag1)
            {
                strResult = m_tag1.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strResult))
                {
                    return strResult;
                }
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag2)
            {
                strResult = m_tag2.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strResult))
                {
                    return strResult;
                }
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag3)
            {
                strResult = m_tag3.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strResult))
                {
                    return strResult;
                }
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag4)
            {
                strResult = m_tag4.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strResult))
                {
                    return strResult;
                }
                return "-1";
            }

            return "-1";
        }

        #endregion
        #region 内部变量
        /// <summary>
        /// mEnabled is the control's own enabled state, separate from the base Enabled. It is
        /// consulted by input blocking, color refresh and the focus handlers.
        /// </summary>
        private bool mEnabled = true;
        private bool _Visible = true;
        private Rectangle _DropDownRectangle;
        private Rectangle _DropDownRectangle1;
        private Rectangle _DropDownRectangle2;
        /// <summary>
        /// The context, its HDC and the window handle it came from are kept together, so
        /// ReleaseWindowDC can return the HDC to the same window.
        /// </summary>
        private Graphics xWindowDC;
        private IntPtr xWindowHdc = IntPtr.Zero;
        private IntPtr xWindowHwnd = IntPtr.Zero;

        private void AcquireWindowDC()
        {
            // The previous context is released first, so at most one window context is held at a
            // time. Reading Handle creates the window handle if it does not exist yet.
            ReleaseWindowDC();
            xWindowHwnd = this.Handle;
            xWindowHdc = Win32API.GetWindowDC(xWindowHwnd);
            xWindowDC = Graphics.FromHdc(xWindowHdc);
        }

        private void ReleaseWindowDC()
        {
            // The Graphics wrapper is disposed before its HDC is released. Both fields are reset,
            // so repeated calls, as from Dispose after a resize, do nothing extra.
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

        private System.ComponentModel.Container components = null;
        #endregion

        /// <summary>
        /// Both constructors call this empty method before Load.
        /// </summary>
        private void InitializeComponent()
        {
        }
    }

}
