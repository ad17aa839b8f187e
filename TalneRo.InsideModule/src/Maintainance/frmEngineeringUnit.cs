/*
 * Shows the custom pressure units as a row of tiles in a flow panel, plus one blank tile for
 * adding a new unit. On load, units from UnitDAO are split into standard units, kept in sUnits and
 * handed to every tile, and custom units, which each get a tile. A tile's ExClick either opens the
 * editor or deletes the unit after a confirmation and a usage check. After every change a blank
 * tile is added if none is left, and closing is held back until the load attempt ends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.ExPanel.Base;
using TalneRo.Culture;
namespace TalneRo.InsideModule.Maintainance
{
    public class frmEngineeringUnit : Form
    {
        /// <summary>
        /// Only the non-custom units; each tile is built with this list.
        /// </summary>
        List<PressureUnit> sUnits;
        private FlowLayoutPanel flowLayoutPanel1;
        bool loadFlag = false;
        private IContainer components = null;
        public delegate void DelayLoadDelegate();
        public frmEngineeringUnit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Custom tiles go in first, so the blank tile that NewPressureUnitControl appends lands
        /// after them.
        /// </summary>
        private void InitData()
        {
            List<PressureUnit> _units = UnitDAO.Instance.GetPressureUnits();
            this.sUnits = new List<PressureUnit>();
            List<PressureUnit> _customUnits = new List<PressureUnit>();
            foreach (PressureUnit _unit in _units)
            {
                if (_unit.IsCustom)
                {
                    _customUnits.Add(_unit);
                }
                else
                {
                    this.sUnits.Add(_unit);
                }
            }
            foreach (PressureUnit _unit in _customUnits)
            {
                UcPressureUnit frame = new UcPressureUnit(true, this.sUnits);
                frame.Unit = _unit;
                frame.ExClick += new ExClickHandler(this.ucPressureUnit_ExClick);
                this.flowLayoutPanel1.Controls.Add(frame);
            }
            NewPressureUnitControl();
            loadFlag = true;
        }

        /// <summary>
        /// isClosed false means edit and true means delete; both paths end by ensuring a blank tile
        /// exists.
        /// </summary>
        private void ucPressureUnit_ExClick(object sender, bool isClosed)
        {
            UcPressureUnit _ucPressureUnit = sender as UcPressureUnit;
            if (!isClosed)
            {
                frmPressureUnitEditor _form = new frmPressureUnitEditor(_ucPressureUnit.Unit);
                // Cancelling the editor leaves the tile unchanged.
                if (_form.ShowDialog() != DialogResult.OK)
                {
                    return;
                };
                _ucPressureUnit.Unit = _form.PressureUnit;
                // If the edited tile was the blank one it now has a Unit, so a fresh blank tile is
                // appended.
                NewPressureUnitControl();
            }
            else
            {
                if (MessageBox.Show(CultureManager.Resources.GetResourcesString("UnitDeletePrompt"), CultureManager.Resources.GetResourcesString("Information"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    return;
                Int64 _iID = _ucPressureUnit.Unit.ID;
                // Deletion is refused while any model or profile refers to this unit ID, e.g. one
                // matching profile blocks it.
                if (new ModelDAO().GetCountByPressureUnitID(_iID) > 0 || new ProfileDAO().GetCountByPressureUnitID(_iID) > 0)
                {
                    MessageBox.Show(CultureManager.Resources.GetResourcesString("Prompt_ForbidDelete"), CultureManager.Resources.GetResourcesString("Information"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // The unit is deleted by FullName, and the tile is removed only if the DAO
                    // reports success.
                    if (UnitDAO.Instance.Delete(_ucPressureUnit.Unit.FullName))
                    {
                        this.flowLayoutPanel1.Controls.Remove(_ucPressureUnit);
                        NewPressureUnitControl();
                    }
                }
            }
        }

        private void NewPressureUnitControl()
        {
            bool _bIsNew = true;
            // Every control in the panel is cast to UcPressureUnit, so the panel must hold nothing
            // else.
            foreach (UcPressureUnit _uc in this.flowLayoutPanel1.Controls)
            {
                if (_uc.Unit == null)
                {
                    _bIsNew = false;
                    break;
                }
            }
            // A new blank tile is added only when no tile has a null Unit.
            if (_bIsNew)
            {
                UcPressureUnit frame1 = new UcPressureUnit(true, this.sUnits);
                frame1.ExClick += new ExClickHandler(this.ucPressureUnit_ExClick);
                this.flowLayoutPanel1.Controls.Add(frame1);
            }
        }

        /// <summary>
        /// The finally block sets loadFlag even if InitData throws, so the form can still be
        /// closed.
        /// </summary>
        private void frmPressureUnit_Load(object sender, EventArgs e)
        {
            try
            {
                InitData();
            }
            finally
            {
                loadFlag = true;
            }
        }

        private void frmPressureUnit_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is blocked until the load attempt has finished, whether or not it succeeded.
            if (!loadFlag) e.Cancel = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the Load and FormClosing handlers that drive InitData and the close guard.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmEngineeringUnit));
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.SuspendLayout();
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(223, 233, 245);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "frmEngineeringUnit";
            this.ShowInTaskbar = false;
            this.FormClosing += new FormClosingEventHandler(this.frmPressureUnit_FormClosing);
            this.Load += new EventHandler(this.frmPressureUnit_Load);
            this.ResumeLayout(false);
        }
    }
}
