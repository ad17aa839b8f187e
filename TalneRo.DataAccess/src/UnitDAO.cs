/*
 * Keeps the unit table in one lazily created instance and turns its rows into PressureUnit objects
 * (Type 0) and XmitOutputUnit objects (Type 1). The rows are cached in _Data, which is loaded in
 * the constructor and reloaded by LoadData. GetPressureUnits reloads on every call, while
 * GetXmitUnits reads whatever is already cached. The PressureUnits and XmitOutputUnits properties
 * fill their lists on first read and keep them. Custom engineering pressure units take their IDs
 * from a counter stored through SystemSetDAO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using System.Data.Common;
using TalneRo.BizModel;
using TalneRo.Base;
using System.Windows.Forms;
using TalneRo.Culture;
namespace TalneRo.DataAccess
{
    public class UnitDAO
    {
        /// <summary>
        /// The instance is created on first access, and creating it also loads the unit table.
        /// </summary>
        public static UnitDAO Instance
        {
            get
            {
                if (_Instance == null) _Instance = new UnitDAO();
                return _Instance;
            }
        }

        private static UnitDAO _Instance = null;
        
        private TalneRoDataSet.T_UnitsDataTable _Data = null;
        private List<XmitOutputUnit> _XmitOutputUnits;
        private List<PressureUnit> _PressureUnits;
        private T_UnitsTableAdapter adapter = null;
        private UnitDAO()
        {
            adapter = new T_UnitsTableAdapter();
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
            LoadData();
        }

        public void LoadData()
        {
            try
            {
                // A failed load leaves _Data null; Count then reports 0 and GetXmitUnits returns
                // null.
                _Data = adapter.GetData();
            }
            catch (Exception)
            {
                _Data = null;
            }
        }

        public int Count
        {
            get
            {
                if (_Data != null)
                    return _Data.Count;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Filled once from the cached table and then kept, so later reloads of the table do not
        /// change it.
        /// </summary>
        public List<XmitOutputUnit> XmitOutputUnits
        {
            get
            {
                if (_XmitOutputUnits == null)
                    _XmitOutputUnits = GetXmitUnits();

                return _XmitOutputUnits;
            }
        }
        public List<PressureUnit> PressureUnits
        {
            get
            {
                if (_PressureUnits == null)
                    _PressureUnits = GetPressureUnits();

                return _PressureUnits;
            }
        }

        public List<PressureUnit> GetPressureUnits()
        {
            // Reloads from the database on every call, so the result includes saves made after the
            // cache was filled.
            LoadData();
            var res = _Data.Select(row =>
            {
                PressureUnit unit = null;
                // Rows of any other type map to null, and the FindAll below drops them.
                if (row.Type == (long)UnitType.Pressure)
                {
                    unit = new PressureUnit();
                    unit.ID = (int)row.ID;
                    unit.FullName = row.FullName;
                    unit.SimpliedName = row.SimpliedName;
                    unit.Remark = row.Remark;
                    if (!row.IsBaseUnitIDNull()) unit.BaseUnitID = (int)row.BaseUnitID;
                    if (!row.IsCoefficientNull()) unit.Coefficient = row.Coefficient;
                    if (!row.IsCoefficientNull()) unit.IsCustom = row.IsCustom;
                }
                return unit;
            });

            List<PressureUnit> ls = new List<PressureUnit>(res);
            ls = ls.FindAll(pu => pu != null);
            return ls;
        }
        public List<PressureUnit> GetEngineeringPressureUnits()
        {

            // Engineering units are the pressure units that have IsCustom set.
            List<PressureUnit> ls = GetPressureUnits();
            List<PressureUnit> result = new List<PressureUnit>();
            for (int i = 0; i < ls.Count; i++)
                if (ls[i].IsCustom) result.Add(ls[i]);

            return result;
        }

        public bool IsExistSystemPressureUnit(string name)
        {
            List<PressureUnit> ls = GetPressureUnits();
            for (int i = 0; i < ls.Count; i++)
            {
                // Compares FullName without regard to case, and only among units that are not
                // custom.
                if (ls[i].IsCustom == false && ls[i].FullName.ToLower().Equals(name.ToLower()))
                    return true;
            }
            return false;
        }
        public bool IsExistEngineeringPressureUnit(string name)
        {
            List<PressureUnit> ls = GetEngineeringPressureUnits();
            for (int i = 0; i < ls.Count; i++)
            {
                if (ls[i].FullName.ToLower().Equals(name.ToLower()))
                    return true;
            }
            return false;

        }
        public List<XmitOutputUnit> GetXmitUnits()
        {
            if (_Data == null) return null;
            var res = _Data.Select(row =>
            {
                XmitOutputUnit unit = null;
                if (row.Type == (long)UnitType.XmitOutputUnit)
                {
                    unit = new XmitOutputUnit();
                    unit.ID = (int)row.ID;
                    unit.Name = row.FullName;
                    unit.Remark = row.Remark;
                }
                return unit;
            });

            List<XmitOutputUnit> ls = new List<XmitOutputUnit> (res);
            ls = ls.FindAll(pu => pu != null);
            return ls;

        }
        public PressureUnit GetPressureUnit(int unitID)
        {
            List<PressureUnit> ls = GetPressureUnits();
            if (ls == null || ls.Count == 0) return null;

            foreach (PressureUnit pu in ls)
            {
                if (pu.ID == unitID) return pu;
            }
            return null;
        }
        public PressureUnit GetPressureUnit(string unitName)
        {
            List<PressureUnit> ls = GetPressureUnits();
            if (ls == null || ls.Count == 0) return null;

            foreach (PressureUnit pu in ls)
            {
                // Compares the short name without regard to case; the first match in table order
                // is returned.
                if (pu.SimpliedName.ToUpper() == unitName.ToUpper()) return pu;
            }
            return null;
        }
        public XmitOutputUnit GetXmitUnit(int unitID)
        {
            // Uses the cached list, which may be older than the database.
            if (XmitOutputUnits == null || XmitOutputUnits.Count == 0) return null;

            foreach (XmitOutputUnit ou in XmitOutputUnits)
            {
                if (ou.ID == unitID) return ou;
            }
            return null;
        }
        private enum UnitType
        {
            Pressure = 0,
            XmitOutputUnit = 1,
        }
        public bool SaveEnginneringPressureUnit(PressureUnit unit)
        {

            int startID;
            // The next ID comes from the EnginneringUnitNextID setting, or is 90001 when that
            // setting is missing or not a number.
            if (!int.TryParse(SystemSetDAO.Instance["EnginneringUnitNextID"], out startID))
            {
                startID = 90001;
            }
            // Matching is by FullName: an existing row keeps its ID and is overwritten, and only a
            // new row takes startID.
            TalneRoDataSet.T_UnitsDataTable data = this.adapter.GetDataByFullName(unit.FullName);
            TalneRoDataSet.T_UnitsRow row = null;
            if (data.Count == 0)
            {
                row = data.NewT_UnitsRow();
                row.ID = startID;
                data.AddT_UnitsRow(row);

            }
            else
            {
                row = data[0];
            }
            row.FullName = unit.FullName;
            row.SimpliedName = unit.SimpliedName;
            row.Remark = unit.Remark;
            row.BaseUnitID = unit.BaseUnitID;
            row.Coefficient = unit.Coefficient;
            row.IsCustom = true;
            // Type 0 marks a pressure unit, the same value as UnitType.Pressure.
            row.Type = 0L;
            bool result= adapter.Update(row) > 0;
            if (result)
            {
                // After a successful save the counter is stored as startID + 1, so 90001 becomes
                // 90002, and the settings are saved.
                SystemSetDAO.Instance["EnginneringUnitNextID"] = (startID + 1).ToString();
                SystemSetDAO.Instance.Save();
            }
            return result;
        }

        /// <summary>
        /// 删除指定的单位
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        public bool Delete(string unit)
        {
            // Only the first row with that FullName is deleted; with no match the adapter has
            // nothing to send, and the result is false.
            TalneRoDataSet.T_UnitsDataTable tb = this.adapter.GetDataByFullName(unit);
            if (tb.Count > 0)
            {
                tb[0].Delete();
            }
            return this.adapter.Update(tb)>0;
        }

    }
}
