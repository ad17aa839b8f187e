/*
 * Shows one pressure unit as a single button tile. In edit mode an empty tile shows the "AddUnit"
 * text and a filled tile shows the unit with a close icon; outside edit mode the tile only
 * displays the unit. Setting Unit rebuilds the button's image, text and close icon, and looks up
 * the base unit's name in the list given to the constructor. Clicks on the inner button are raised
 * again as ExClick, with this control as the sender.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using TalneRo.ExPanel.Base;
using TalneRo.BizModel;
using TalneRo.Culture;

namespace TalneRo.InsideModule.Maintainance
{
    public partial class UcPressureUnit : UserControl
    {
        PressureUnit _Unit;
        bool be;
        /// <summary>
        /// Set only by the two-argument constructor; GetBaseUnitName reads it.
        /// </summary>
        List<PressureUnit> systemUnits;
        public UcPressureUnit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Unit setter reads this flag, so it must be set before Unit. Changing it later does
        /// not redraw the tile until Unit is assigned again.
        /// </summary>
        public bool EditMode
        {
            get { return be; }
            set { be = value; }
        }

        public PressureUnit Unit
        {
            get { return _Unit; }
            set {
                if (EditMode)
                {
                    if (value == null)
                    {
                        this.exButton1.Image = TalneRo.InsideModule.Properties.Resources.add1;
                        exButton1.ShowCloseIcon = false;
                        this.exButton1.Text = CultureManager.Resources.GetResourcesString("AddUnit");
                        this.exButton1.AdjustImageLocation = new Point(0, 20);
                    }
                    else
                    {
                        this.exButton1.Image = TalneRo.InsideModule.Properties.Resources.unit32;
                        exButton1.ShowCloseIcon = true;
                        // The text is the full name, a blank line, then the base unit name times
                        // the coefficient, e.g. "kPa", blank line, "Pa * 1000".
                        this.exButton1.Text = string.Format("{0}\r\n\n{1} * {2}", value.FullName, GetBaseUnitName(value.BaseUnitID), value.Coefficient);
                        this.exButton1.AdjustImageLocation = new Point(0, 10);                        
                    }                    
                }
                else
                {
                    exButton1.ShowCloseIcon = false;
                    this.exButton1.AdjustImageLocation = new Point(0, 0);
                    this.exButton1.Text = value == null ? "" : string.Format("{0}\r\n\n{1} * {2}", value.FullName, GetBaseUnitName(value.BaseUnitID), value.Coefficient);
                    this.exButton1.Image = TalneRo.InsideModule.Properties.Resources.unit32;
                }
                _Unit = value; ;
            }
        }

        /// <summary>
        /// A linear search that returns the FullName of the first unit whose ID matches, or "" when
        /// none does.
        /// </summary>
        string GetBaseUnitName(long baseUnitID)
        {
            foreach (PressureUnit u in systemUnits)
            {
                if (u.ID == baseUnitID) return u.FullName;
            }
            return "";
        }

        public event ExClickHandler ExClick;

        public UcPressureUnit(bool editMode, List<PressureUnit> sUnits)
        {
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            systemUnits = sUnits;
            // Assigned before Unit = null, so the setter chooses the edit layout or the view
            // layout.
            EditMode = editMode;
            Unit = null;
            if (editMode) this.exButton1.Text = CultureManager.Resources.GetResourcesString("AddUnit");
            exButton1.ExClick += new ExClickHandler(exButton1_ExClick);
        }

        void exButton1_ExClick(object sender, bool isClosed)
        {
            // The isClosed value from the inner button passes through unchanged.
            if (ExClick != null) ExClick(this, isClosed);
        }
    }

}
