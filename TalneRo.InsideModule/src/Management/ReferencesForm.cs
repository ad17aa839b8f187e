/*
 * Edits reference standard rows by overriding the maintenance form's hooks. LoadItems supplies the
 * rows, GetValues turns one row into 13 strings in caption order, and SaveItem writes the field
 * values into a new or existing row; IsRepeated and DeleteItem hand off to ReferenceDAO. SetField
 * swaps the manufacturer, date and status fields for a combo, two date pickers and a status combo.
 * The manufacturer combo is kept index-aligned with the manufacturers list, so a selection maps to
 * an ID. The second constructor opens the same form as a dialog for one reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.InsideModule.Maintainance;
using TalneRo.InsideModule.Report;

namespace TalneRo.InsideModule.Management
{
    /// <summary>
    /// Module "MtReferences": the reference standards, kept through ReferenceDAO. The list is
    /// exported with ReferenceReport.Export. A module Argument holding a ReferenceID (sent by
    /// ReferenceScheduleForm) opens on that reference.
    /// </summary>
    public class ReferencesForm : MaintenanceForm
    {
        private ToolStripButton tsbExport;
        /// <summary>
        /// Index i here matches item i of the manufacturer combo; SaveItem looks up the ID by the
        /// combo's SelectedIndex.
        /// </summary>
        private List<Manufacturer> manufacturers = new List<Manufacturer>();

        public ReferencesForm()
            : base("References", Properties.Resources.Maintainance, "SerialNumber", "Serial Number", "Reference No", "Model", "Certificate SN",
                "Manufacturer", "Accuracy", "Resolution", "Uncertainty", "Extended Uncertainty", "Calibration Date", "Due Date", "Status", "Remark")
        {
            ComboBox cboManufacturer = new ComboBox();
            // A fixed list keeps SelectedIndex usable as an index into manufacturers, or -1 when
            // nothing is chosen.
            cboManufacturer.DropDownStyle = ComboBoxStyle.DropDownList;
            SetField(4, cboManufacturer);
            LoadManufacturers();
            // The window is hidden, not closed, while the manufacturers module runs: when it shows again (not mid-edit), reload their names.
            VisibleChanged += delegate { if (Visible && listBox.Enabled) { LoadManufacturers(); ShowSelected(); } };
            // Fields 9 and 10 are Calibration Date and Due Date; their format matches the text
            // GetValues produces.
            for (int i = 9; i <= 10; i++)
            {
                DateTimePicker picker = new DateTimePicker();
                picker.Format = DateTimePickerFormat.Custom;
                picker.CustomFormat = "yyyy-MM-dd";
                SetField(i, picker);
            }
            ComboBox cboStatus = new ComboBox();
            cboStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            // The status items are AssetStatus descriptions, and SaveItem turns the chosen text
            // back into the enum, so both must come from the same resource descriptions.
            cboStatus.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetStatus), false));
            SetField(11, cboStatus);
            tsbExport = NewButton("Export", Properties.Resources.export);
            tsbExport.Click += delegate { ReferenceReport.Export(); };
        }

        /// <summary>
        /// Add or edit one reference from a calibration wizard, as a dialog: an existing reference
        /// opens for editing, otherwise a new one starts with the detected serial number and model.
        /// </summary>
        public ReferencesForm(Reference reference, string sn, string model, PressureRange range)
            : this()
        {
            SetDialogMode();
            // Deferred to Load. An existing reference is selected by refreshing the list on its ID
            // and opened for editing; otherwise a new entry starts with sn in field 0 (Serial
            // Number) and model in field 2 (Model).
            Load += delegate
            {
                if (reference != null)
                {
                    RefreshList(reference.ReferenceID);
                    SetEditStatus(true);
                }
                else
                {
                    SetEditStatus(false);
                    fields[0].Text = sn;
                    fields[2].Text = model;
                }
            };
        }

        private void LoadManufacturers()
        {
            ComboBox cboManufacturer = fields[4] as ComboBox;
            // Both lists are cleared and refilled in the same loop so that their indexes stay
            // aligned.
            manufacturers.Clear();
            cboManufacturer.Items.Clear();
            foreach (TalneRoDataSet.T_ManufacturersRow row in new ManufacturersDAO().GetAllManufacturers())
            {
                manufacturers.Add(ManufacturersDAO.ConvertToObject(row));
                cboManufacturer.Items.Add(row.ManufacturerName);
            }
        }

        protected override IList LoadItems()
        {
            List<TalneRoDataSet.T_ReferencesRow> list = new List<TalneRoDataSet.T_ReferencesRow>();
            foreach (TalneRoDataSet.T_ReferencesRow row in new ReferenceDAO().GetAllReferences())
                list.Add(row);
            return list;
        }

        protected override string GetID(object item)
        {
            return (item as TalneRoDataSet.T_ReferencesRow).ReferenceID;
        }

        protected override string[] GetValues(object item)
        {
            // Converting to Reference supplies the manufacturer name; a missing manufacturer shows
            // as an empty string.
            Reference r = ReferenceDAO.ConvertToObject(item as TalneRoDataSet.T_ReferencesRow);
            return new string[] { r.SerialNumber, r.ReferenceNo, r.Model, r.CertificateSN,
                r.Manufacturer == null ? "" : r.Manufacturer.ManufacturerName, r.Accuracy, r.Resolution, r.Uncertainty, r.ExtendUncertainty,
                r.CalibrationDate.ToString("yyyy-MM-dd"), r.DueDate.ToString("yyyy-MM-dd"),
                EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), r.AssetStatus.ToString()), r.Remark };
        }

        protected override string SaveItem(object item, string[] values)
        {
            // A null item means a new reference, which gets a fresh GUID and CreateDate; an
            // existing row keeps both unchanged.
            TalneRoDataSet.T_ReferencesRow row = item as TalneRoDataSet.T_ReferencesRow;
            if (row == null)
            {
                TalneRoDataSet.T_ReferencesDataTable table = new TalneRoDataSet.T_ReferencesDataTable();
                row = table.NewT_ReferencesRow();
                row.ReferenceID = TalneRoGuid.NewGuid();
                row.CreateDate = DateTime.Now;
                // Adding the row to a table puts it in the Added state rather than leaving it
                // detached.
                table.AddT_ReferencesRow(row);
            }
            // The manufacturer comes from the combo's index, not from values[4]; -1 means none is
            // selected.
            int mfr = (fields[4] as ComboBox).SelectedIndex;
            row.SerialNumber = values[0];
            row.ReferenceNo = values[1];
            row.Model = values[2];
            row.CertificateSN = values[3];
            // Without a manufacturer the row stores the shared Unknown ID, as ReferenceDAO does.
            row.ManufacturerID = mfr < 0 ? GlobalParam.Unknown : manufacturers[mfr].ManufacturerID;
            row.Accuracy = values[5];
            row.Resolution = values[6];
            row.Uncertainty = values[7];
            row.ExtendUncertainty = values[8];
            // Dates are read from the pickers and cut to midnight.
            row.CalibrationDate = (fields[9] as DateTimePicker).Value.Date;
            row.DueDate = (fields[10] as DateTimePicker).Value.Date;
            // Maps the status description to its AssetStatus value, then stores that value as an
            // int.
            row.MeterStatus = (int)(AssetStatus)EnumHelper.GetValueByResxDescription(typeof(AssetStatus), values[11]);
            row.Remark = values[12];
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = GlobalParam.CurrentLoginUser;
            // Returns the ID when the update succeeds and null when it fails.
            return new ReferenceDAO().Update(row) ? row.ReferenceID : null;
        }

        protected override bool IsRepeated(string id, string name)
        {
            return new ReferenceDAO().IsRepeatedReference(id, name);
        }

        protected override bool IsPermitDelete(object item)
        {
            // No reference is protected from deletion here.
            return true;
        }

        protected override bool DeleteItem(object item)
        {
            // Deletes by ReferenceID, the same key GetID returns.
            return new ReferenceDAO().Delete(GetID(item));
        }
    }
}
