/*
 * Provides a WinForms label whose displayed text is built from a raw value plus an optional prefix
 * and suffix, and which raises its own value-changed event. CValue, Value_Start and Value_End each
 * store their part and then rewrite base.Text from all three. Each such assignment therefore runs
 * OnTextChanged, which passes the composed text to CValueChanged once CTRL_Flag is set. ThemeStyle
 * picks the two pens that OnPaint uses to draw a two-pixel frame when the border is Fixed3D, and
 * Dispose releases them. The tag properties carry extra strings from which GetDataIndex extracts a
 * numeric index.
 */
namespace TalneRo.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using TalneRo.Controls.Base;

    /// <summary>
    /// DefaultEvent and DefaultProperty name CValueChanged and CValue, so a designer double-click
    /// hooks the value event and the property grid opens on CValue.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Label)), DefaultEvent("CValueChanged"),
		 DefaultProperty("CValue"), ToolboxItem(true), Localizable(true)]
    public class SelvenoLabel : System.Windows.Forms.Label,TalneRo.Controls.ISelvenoControl
    {
        #region ISelvenoControl 成员

        #region 事件冒泡

        /// <summary>
        /// 控件值改变事件
        /// </summary>
        [Browsable(true), Category("ZALVAREX 事件"), Description("控件值改变事件")]
        public event CControlEvent CValueChanged;

        #endregion

        #region 其他控件相关属性

        /// <summary>
        /// 控件Tag值
        /// </summary>
        [System.ComponentModel.Browsable(true),
         System.ComponentModel.Category("ZALVAREX Tag"),
         System.ComponentModel.ParenthesizePropertyName(true),
         System.ComponentModel.DefaultValue(null),
         System.ComponentModel.Description("Tag 值")]
        public new virtual object Tag
        {
            // Forwards to base.Tag; because the property is virtual, a subclass override also
            // changes what GetDataIndex reads for EnuControlTags.Tag.
            get { return base.Tag; }
            set { base.Tag = value; }
        }

        /// <summary>
        /// The backing fields for CTag1 to CTag4 start as empty strings, and GetDataIndex reads
        /// these fields directly for Tag1 through Tag4.
        /// </summary>
        private string m_tag1 = string.Empty;
        /// <summary>
        /// 扩展Tag1
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Category("ZALVAREX Tag"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("扩展tag值1")]
        public string CTag1
        {
            get { return m_tag1; }
            set { m_tag1 = value; }
        }

        private string m_tag2 = string.Empty;
        /// <summary>
        /// 扩展Tag2
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Category("ZALVAREX Tag"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("扩展tag值2")]
        public string CTag2
        {
            get { return m_tag2; }
            set { m_tag2 = value; }
        }
        private string m_tag3 = string.Empty;
        /// <summary>
        /// 扩展Tag3
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Category("ZALVAREX Tag"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("扩展tag值3")]
        public string CTag3
        {
            get { return m_tag3; }
            set { m_tag3 = value; }
        }
        private string m_tag4 = string.Empty;
        /// <summary>
        /// 扩展Tag4
        /// </summary>
        [System.ComponentModel.Browsable(true),
        System.ComponentModel.Category("ZALVAREX Tag"),
        System.ComponentModel.DefaultValue(""),
        System.ComponentModel.Description("扩展tag值4")]
        public string CTag4
        {
            get { return m_tag4; }
            set { m_tag4 = value; }
        }
                /// <summary>
        /// 控件事件控制标志位
        /// </summary>
        [Browsable(true), Category("ZALVAREX 控制"), Description("控件事件控制标志位：true-允许发生CValueChanged事件")]
        [DefaultValue(false),ReadOnly(true)]
        public bool CTRL_Flag
        {
            // Defaults to false, so CValueChanged stays silent until code sets this;
            // ReadOnly(true) only locks it in the property grid, not in code.
            get
            {
                return _CTRL_Flag;
            }
            set
            {
                _CTRL_Flag = value;
            }
        }

        bool _CTRL_Flag = false;
        /// <summary>
        /// 获取或设置 Label 中相应文本的对齐方式。
        /// </summary>
        /// <value>
        /// 上述值之一。默认值为 TopLeft。
        /// </value>
        /// <exception cref="T:System.ComponentModel.InvalidEnumArgumentException">The assigned value is not one of the <see cref="T:System.Drawing.ContentAlignment"></see> values. </exception>
        [Browsable(true), Category("ZALVAREX 控制"), Description("获取或设置标签中文本的对齐方式（已重写）")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public new ContentAlignment TextAlign
        {
            // Passes straight through to the base; the redeclared DefaultValue of MiddleLeft
            // matches what InitializeComponent sets, so the designer does not serialize that
            // alignment.
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        /// <summary>
        /// 控件是否可用标志位
        /// </summary>
        [Category("ZALVAREX 控制"), Browsable(true), Description("指示是否已启用该控件（已重写）"), DefaultValue(true)]
        public new bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                base.Enabled = value;
            }
        }

        /// <summary>
        /// Last value given to Visible; the getter returns this instead of base.Visible, so it
        /// reports what was assigned even while a parent container is hidden.
        /// </summary>
        bool _Visible = true;
        /// <summary>
        /// 控件是否可见
        /// </summary>
        [Category("ZALVAREX 控制"), DefaultValue(true), Browsable(true), Description("重载可见性")]
        public new bool Visible
        {
            get
            {
                return _Visible;
            }
            set
            {
                // Stored first, then passed to the base so the window is actually shown or hidden.
                _Visible = value;
                base.Visible = value;
            }
        }

        private string m_tooltip = string.Empty;

        /// <summary>
        /// 控件提示信息
        /// </summary>
        [Category("ZALVAREX 提示"), Browsable(true), Description("控件ToolTip提示"), DefaultValue("")]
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

        /// <summary>
        /// Holds the raw value without prefix or suffix; only CValue and the constructor write it,
        /// so assigning Text directly changes the display but leaves CValue unchanged.
        /// </summary>
        string _value = "";
        /// <summary>
        /// 文本内容
        /// </summary>
        [Browsable(false), Category("ZALVAREX 值属性"), Description("控件文本值"), DesignOnly(true), DefaultValue("SelvenoLabel1")]
        public new virtual string  Text
        {
            // Reads and writes base.Text as is, with no affixes added; Browsable(false) hides it
            // from the property grid in favour of CValue.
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
        /// 控件值
        /// </summary>
        [Browsable(true), Category("ZALVAREX 值属性"), Description("控件值"),ParenthesizePropertyName(true),DefaultValue("SelvenoLabel1")]
        public virtual string CValue
        {
            get
            {
                return _value;
            }
            set
            {
                // A null assignment is ignored, and the previous value and display remain.
                if (value == null)
                    return;
                _value = value;
                try
                {
                    // The public affix fields can be set to null directly, so they are normalized
                    // to empty before composing.
                    if (mValue_Start == null)
                        mValue_Start = "";
                    if (mValue_End == null)
                        mValue_End = "";
                    // Affixes are used only when at least one is non-empty and the value itself is
                    // non-empty. With the defaults Value_Start "" and Value_End ":", CValue "Name"
                    // shows "Name:", while CValue "" shows an empty label instead of a lone colon.
                    if ((mValue_End == "" && mValue_Start == "") || value == string.Empty)
                        base.Text = value;
                    else
                        base.Text = mValue_Start + value + mValue_End;
                }
                catch
                {
                    // Any exception while composing leaves the raw value displayed.
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// Writing this public field directly skips the null normalization and redisplay done by
        /// Value_Start, so the label keeps its old text until the next CValue or affix assignment.
        /// </summary>
        public string mValue_Start = "";
        /// <summary>
        /// 文本内容前缀
        /// </summary>
        [Category("ZALVAREX 值属性"), Browsable(true), Description("控件值前缀"), DefaultValue("")]
        public string Value_Start
        {
            get
            {
                if (mValue_Start == null)
                    mValue_Start = "";
                return mValue_Start;
            }
            set
            {
                // Null becomes empty, then the display is recomposed from the stored raw value by
                // the same rule as CValue, so prefix, suffix and value can be assigned in any
                // order.
                if (value == null)
                    value = "";
                mValue_Start = value;
                try
                {
                    if ((mValue_End == "" && mValue_Start == "") || _value == "")
                        base.Text = _value;
                    else
                        base.Text = mValue_Start + _value + mValue_End;
                }
                catch { }
            }
        }
        /// <summary>
        /// Defaults to a colon, matching the DefaultValue on Value_End; as with mValue_Start,
        /// direct writes bypass redisplay.
        /// </summary>
        public string mValue_End = ":";
        /// <summary>
        /// 文本内容后缀
        /// </summary>
        [Category("ZALVAREX 值属性"), DefaultValue(":"), Browsable(true), Description("控件值后缀")]
        public string Value_End
        {
            get
            {
                if (mValue_End == null)
                    mValue_End = "";
                return mValue_End;
            }
            set
            {
                // Same null handling and recomposition as Value_Start: with raw value "Age" and an
                // empty prefix, setting this to " =" makes the label show "Age =" at once.
                if (value == null)
                    value = "";
                mValue_End = value;
                try
                {
                    if ((mValue_End == "" && mValue_Start == "") || _value == "")
                        base.Text = _value;
                    else
                        base.Text = mValue_Start + _value + mValue_End;
                }
                catch { }
                
            }
        }

        /// <summary>
        /// Defaults to -1, matching its DefaultValue; Browsable(false) means it is set only from
        /// code.
        /// </summary>
        private int m_id = -1;
        /// <summary>
        /// 控件对应的数据库编号
        /// </summary>
        [Category("ZALVAREX 值属性"), Browsable(false), Description("控件值对应Data数据体的CstId"), DefaultValue(-1)]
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

        private string m_exp = string.Empty;
        /// <summary>
        /// 控件表达式
        /// </summary>
        [Browsable(true), Description("控件表达式"), DefaultValue("")]
        [Category("ZALVAREX 值属性")]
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
        

        private string m_valueTypeString = string.Empty;
        /// <summary>
        /// 控件值序列化后字符串
        /// </summary>
        [Browsable(true), DefaultValue(""), Description("控件值类型字串"),Category("ZALVAREX 值属性")]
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

        #endregion

        #region ThemeStyle

        /// <summary>
        /// Holds the frame and shadow colours; ThemeStyle writes them and builds the pens from
        /// them.
        /// </summary>
        Base.clsThemeStyle mThemeStyle = new Base.clsThemeStyle();
        
        /// <summary>
        /// Starts as Blue, whose colours equal the initial values of _Pen1 and _Pen2, so a new
        /// label paints the same frame as after ThemeStyle is set to Blue.
        /// </summary>
        Theme mTheme = Theme.Blue;
        /// <summary>
        /// 控件主题
        /// </summary>        
        [Description("内边框样式（默认不绘制）"), Browsable(true), DefaultValue(typeof(Theme), "Blue"), Category("ZALVAREX 外观绘制")]
        public Theme ThemeStyle
        {
            get
            {
                return this.mTheme;
            }
            set
            {
                this.mTheme = value;
                try
                {
                    // None keeps the current pens; OnPaint checks mTheme and draws no frame for
                    // it.
                    if (value == Theme.None)
                    {
                    }
                    else if (value == Theme.Blue)
                    {
                        this.mThemeStyle.FrameColor = System.Drawing.Color.FromArgb(88, 134, 218);
                        this.mThemeStyle.FrameShadowColor = System.Drawing.Color.FromArgb(228, 228, 228);
                        // New pens of width 0, which GDI+ draws one pixel wide, are built from the
                        // new colours; OnPaint draws with these fields.
                        _Pen1 = new Pen(this.mThemeStyle.FrameColor, 0);
                        _Pen2 = new Pen(this.mThemeStyle.FrameShadowColor, 0);
                    }
                    else if (value == Theme.Orange)
                    {
                        this.mThemeStyle.FrameColor = System.Drawing.Color.FromArgb(244, 142, 60);
                        this.mThemeStyle.FrameShadowColor = System.Drawing.Color.FromArgb(228, 228, 228);
                        _Pen1 = new Pen(this.mThemeStyle.FrameColor, 0);
                        _Pen2 = new Pen(this.mThemeStyle.FrameShadowColor, 0);
                    }
                    
                }
                catch { }
                // Refresh repaints at once, so a theme change shows without waiting for another
                // invalidation.
                this.Refresh();
            }
        }

        #endregion

        #region 其他属性

        string m_name = string.Empty;
        /// <summary>
        /// 控件自定义名称
        /// </summary>
        [Category("ZALVAREX 其他"), Browsable(true), Description("控件Name"), DefaultValue("")]
        public string CName
        {
            get
            {
                return this.m_name;
            }
            set
            {
                this.m_name = value;
            }
        }

        string m_info = string.Empty;
        /// <summary>
        /// 控件备用字段
        /// </summary>
        [Category("ZALVAREX 其他"), Browsable(true), Description("控件扩展信息"), DefaultValue("")]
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

        #endregion

        #region 初始化构造函数
        /// <summary>
        /// InitializeComponent runs first so the transparent background and alignment are in place;
        /// Text and the raw value are then set to the same string, so CValue and the display start
        /// in agreement.
        /// </summary>
        public SelvenoLabel()
        {
            InitializeComponent();
            try
            {
                // This raises OnTextChanged, but CTRL_Flag is still false, so no CValueChanged is
                // fired.
                this.Text = "SelvenoLabel";
                this._value = "SelvenoLabel";
            }
            catch { }
        }

        /// <summary>
        /// Re-entry guard, set while CValueChanged handlers run.
        /// </summary>
        bool xWaitting = false;

        protected override void OnTextChanged(EventArgs e)
        {
            if (!this.DesignMode)
            {
                // If a handler changes Text, the nested call returns here before
                // base.OnTextChanged, so neither CValueChanged nor the standard TextChanged event
                // is raised for that nested change.
                if (this.xWaitting)
                    return;
                this.xWaitting = true;
                try
                {
                    // Handlers receive the displayed Text, including any prefix and suffix, not
                    // the raw CValue; exceptions from handlers are swallowed so the guard below is
                    // still cleared.
                    if (CTRL_Flag && CValueChanged != null)
                        CValueChanged(this,this.Text);
                }
                catch { }
                this.xWaitting = false;
            }
            // Reached in design mode and after the guarded block, so ordinary TextChanged
            // subscribers are notified of each non-nested change.
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Adds the label to the given container, so disposing the container also disposes it;
        /// unlike the parameterless constructor, this one does not set Text or CValue.
        /// </summary>
        public SelvenoLabel(IContainer container)
        {
            InitializeComponent();
            try
            {
                container.Add(this);
                components = new System.ComponentModel.Container();
            }
            catch { }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Created only by the container constructor; Dispose releases it when present.
        /// </summary>
        System.ComponentModel.Container components = null;

        /// <summary>
        /// Called first by both constructors; sets a transparent background and middle-left text
        /// alignment.
        /// </summary>
        private void InitializeComponent()
        {
            this.BackColor = System.Drawing.Color.Transparent;
            this.TextAlign = ContentAlignment.MiddleLeft;
        }

        #endregion

        #region Clean up any resources being used

        protected override void Dispose(bool disposing)
        {
            // The component container is released only on explicit disposal.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Pens are released on both disposal paths and set to null, so a later OnPaint finds
            // both null and skips the frame.
            if (this._Pen1 != null)
            {
                this._Pen1.Dispose();
                this._Pen1 = null;
            }
            if (this._Pen2 != null)
            {
                this._Pen2.Dispose();
                this._Pen2 = null;
            }

            base.Dispose(disposing);

        }



        #endregion

        /// <summary>
        /// Initial pens match the Blue theme colours; ThemeStyle replaces them for Blue and Orange.
        /// </summary>
        private Pen _Pen1 = new Pen(System.Drawing.Color.FromArgb(88, 134, 218), 0f);
        private Pen _Pen2 = new Pen(System.Drawing.Color.FromArgb(228, 228, 228), 0f);

        /// <summary>
        /// 重载OnPaint函数实现控件样式绘制
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The base draws the text first, and the frame is then drawn over the edges.
            base.OnPaint(e);
            if (this.DesignMode) return;//如果是设计器状态则组件外观设计无意义直接返回
            // The frame is drawn only for a Fixed3D border with a theme other than None.
            if (this.BorderStyle == System.Windows.Forms.BorderStyle.Fixed3D && mTheme != Theme.None)
            {
                if (this._Pen1 != null || this._Pen2 != null)
                {
                    // The back colour is forced to Gainsboro on each such paint, overriding the
                    // Transparent set by InitializeComponent.
                    this.BackColor = Color.Gainsboro;
                    // Without a window DC (off Windows) the frame is skipped, as the other Selveno
                    // controls do.
                    try
                    {
                        // Draws on the device context returned by Win32API.GetWindowDC for this
                        // handle, with coordinates starting at the window's corner. The second
                        // rectangle is inset by one pixel: for a 100 by 20 label the outer frame
                        // runs from (0,0) to (99,19) and the inner from (1,1) to (98,18).
                        Graphics g = Graphics.FromHdc(Win32API.GetWindowDC(this.Handle));
                        g.DrawRectangle(_Pen1, 0, 0, this.Width - 1, this.Height - 1);
                        g.DrawRectangle(_Pen2, 1, 1, this.Width - 3, this.Height - 3);
                        g.Dispose();
                        g = null;
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// 获取数据分析编号
        /// </summary>
        /// <returns>可用编号;-1 Tag非数字类型 </returns>
        public string GetDataIndex(EnuControlTags gTag)
        {
            // Picks the tag named by gTag, removes "selveno", trims, and returns the remainder if
            // SOLNEVORegex.IsDecimal accepts it, else the string "-1". The result is the
            // lowercased, trimmed text, not a parsed number.
            string strIndex = string.Empty;
            if (gTag == EnuControlTags.Tag)
            {
                // Only this branch guards against a null or blank tag, answering "-1" before
                // ToString is called.
                if (Tag == null)
                    return "-1";
                if (Tag.ToString().Trim() == string.Empty)
                    return "-1";
                // Matching ignores case, and every "selveno" is removed wherever it appears.
                // "Selveno12" and "12SELVENO" both give "12".
                strIndex = this.Tag.ToString().ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strIndex))
                    return strIndex;
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag1)
            {
                // Example: CTag1 "SELVENO 7 " becomes "selveno 7 ", then " 7 ", then "7".
                strIndex = m_tag1.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strIndex))
                    return strIndex;
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag2)
            {
                strIndex = m_tag2.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strIndex))
                    return strIndex;
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag3)
            {
                strIndex = m_tag3.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strIndex))
                    return strIndex;
                return "-1";
            }
            else if (gTag == EnuControlTags.Tag4)
            {
                strIndex = m_tag4.ToLower().Replace("selveno", "").Trim();
                if (SOLNEVORegex.IsDecimal(strIndex))
                    return strIndex;
                return "-1";
            }
            // Any other gTag value also yields "-1".
            return "-1";
        }
    }
}
