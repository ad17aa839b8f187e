/*
 * Reads and writes T_Profiles rows through one table adapter and maps them to and from Profile
 * objects. The constructor binds the adapter to the shared database connection, and setting
 * Transaction rebinds it so that later calls on this instance join a caller's batch.
 * Update(Profile) works as an upsert: it loads by ID, creates a row if none is found, copies
 * fields over and serializes the calibration points. GetProfilesByAssetTypeAndRange queries by
 * asset type and unit, then filters the range in memory. Delete permission is decided by counting
 * the models that reference a profile.
 */
using TalneRo.BizModel;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using System;
using TalneRo.Base;
using System.Data.SQLite;
namespace TalneRo.DataAccess
{
    /// <summary>
    /// 拉力计配置数据类型
    /// </summary>
    public class ProfileDAO
    {
        //data adapter
        //服务适配器
        private T_ProfilesTableAdapter adapter = new T_ProfilesTableAdapter();
        /// <summary>
        /// 事务属性，用于进行批处理
        /// </summary>
        public SQLiteTransaction Transaction
        {
            set
            {
                // The connection is taken from the transaction so the adapter's commands run on
                // the connection that owns it; a null value fails here.
                adapter.Connection = value.Connection;
                adapter.Transaction = value;
            }
        }
        /// <summary>
        /// 创建一个新的类型为 ProfileDAO 的实例
        /// </summary>
        public ProfileDAO()
        {
            // Until Transaction is set, every call uses the shared database connection.
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        /// <summary>
        /// 获取配置文件集合，表结构：T_Profiles
        /// </summary>
        /// <returns>配置文件集合</returns>
        public TalneRoDataSet.T_ProfilesDataTable GetAllProfiles()
        {
            return adapter.GetData1();
        }
        /// <summary>
        /// 按资产类型与量程获取组配置文件
        /// </summary>
        /// <param name="assetType">资产类型</param>
        /// <param name="pressureMin">最小量程</param>
        /// <param name="pressureMax">最大量程</param>
        /// <param name="pressureUnitID">量程单位</param>
        /// <returns>配置文件集合</returns>
        public TalneRoDataSet.T_ProfilesDataTable GetProfilesByAssetTypeAndRange(
            string assetType, 
            double pressureMin, double pressureMax, 
            int pressureUnitID)
        {
            // The value returned for assetType against AssetType is cast to int and becomes the
            // asset-type filter for the query.
            int at = (int)TalneRo.Base.EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AssetType), assetType);
            var ts = adapter.GetDataByAssetType(at, pressureUnitID);
            // The loop walks backwards because removing a row shifts the indexes of the rows after
            // it.
            for (int i = ts.Count - 1; i >= 0; i--)
            {
                var p1 = ts[i];
                // Both sides are formatted to seven decimals in the same culture, so a stored
                // float and a requested double count as equal when they round alike. For example,
                // 0 and 0.0 both give "0.0000000".
                var t1 = p1.PressureLow.ToString("F7");
                var t2 = p1.PressureHigh.ToString("F7");
                var t3 = pressureMin.ToString("F7");
                var t4 = pressureMax.ToString("F7");

                // Only rows whose low and high bounds both match are kept; all others are removed
                // from the returned table.
                if (t1.Equals(t3) && t2.Equals(t4)) continue;
                else ts.RemoveT_ProfilesRow(p1);               
            }
            return ts;
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="row">记录</param>
        /// <returns>成功返回ture，失败返回false</returns>
        public bool Update(TalneRoDataSet.T_ProfilesRow row)
        {
            int n = adapter.Update(row);
            // This is true when at least one row was written.
            return n > 0;
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="profile">拉力计配置数据实类对象，表结构：T_Profiles</param>
        /// <returns>成功返回ture，失败返回false</returns>
        public bool Update(TalneRo.BizModel.Profile profile)
        {
            var ts = adapter.GetDataByID(profile.ProfileID);

            TalneRoDataSet.T_ProfilesRow row = null;
            // If no row exists, a new Added row is built, so the adapter.Update below inserts it
            // instead of updating it.
            if (ts.Count == 0)
            {
                row = ts.NewT_ProfilesRow();
                row.ProfileID = profile.ProfileID;
                ts.AddT_ProfilesRow(row);
            }
            else
            {
                row = ts[0];
            }
            row.Name = profile.Name;
            row.AssertType = (int)profile.AssetType;
            // The bounds are narrowed to float here, which is why the range lookup compares
            // rounded text.
            row.PressureLow = (float)profile.PressureMin;
            row.PressureHigh = (float)profile.PressureMax;
            row.PressureUnitID = profile.PressureUnit.ID;
            row.CustomFlag = profile.IsCustomProfile ? 1 : 0;

            //序列化方式保存定制的点数据流
            if (profile.AssetType == AssetType.Switch)
            {
                // When the relevant point list is null, CustomPointsData is not assigned, so an
                // existing row keeps its earlier bytes.
                if (profile.SwitchCalibrationPoints != null)
                {
                    System.IO.MemoryStream ms = TalneRo.Base.SerializerFactory.BinarySerialize(profile.SwitchCalibrationPoints);
                    row.CustomPointsData = ms.GetBuffer();
                }
            }
            else
            {
                // Non-switch asset types store CustomCalibrationPoints in the same column that
                // switches use.
                if (profile.CustomCalibrationPoints != null)
                {
                    System.IO.MemoryStream ms = TalneRo.Base.SerializerFactory.BinarySerialize(profile.CustomCalibrationPoints);
                    row.CustomPointsData = ms.GetBuffer();
                }
            }

            row.UpPoints = profile.UpPoints;
            row.DownPoints = profile.DownPoints;
            row.UpCycles = profile.UpCycles;
            row.DownCycles = profile.DownCycles;
            // IsOverRange is compared with true and then stored as 1 or 0.
            row.IsOverRange = profile.IsOverRange == true ? 1 : 0;
            row.CreateDate = profile.CreateDate;
            // UpdateDate is always stamped with the local time, while CreateDate is copied from
            // the profile.
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = GlobalParam.CurrentLoginUser;

            return adapter.Update(row) > 0;
        }

        /// <summary>
        /// 获取制定ID的拉力计配置文件
        /// </summary>
        /// <param name="profileID">配置文件ID</param>
        /// <returns>拉力计配置文件</returns>
        public TalneRo.BizModel.Profile GetProfile(string profileID)
        {
            var ts = adapter.GetDataByID(profileID);

            // A missing ID returns null, not an empty profile.
            if (ts == null || ts.Count == 0) return null;
            TalneRoDataSet.T_ProfilesRow row = ts[0];
            return ConvertToObject(row);
        }

        /// <summary>
        /// 查询配置文件的记录总数
        /// </summary>
        /// <param name="unitID">记录条件：配置文件的量程单位ID</param>
        /// <returns>记录总数</returns>
        public int GetCountByPressureUnitID(long unitID)
        {
            var c = adapter.GetCountByPressureUnitID(unitID);
            int n = 0;
            // A null scalar or an unparsable scalar both yield 0.
            if (c == null || int.TryParse(c.ToString(), out n) == false)
                return 0;
            return n;
        }

        /// <summary>
        /// 是否允许删除拉力计配置文件
        /// </summary>
        /// <param name="profileID">配置文件ID</param>
        /// <returns>允许返回true，否则返回false</returns>
        public bool IsPermitDelete(string profileID)
        {
            ModelDAO dao = new ModelDAO();
            int n = dao.GetCountByProfileID(profileID);
            // Deletion is allowed only when no model references this profile ID.
            if (n == 0) return true;
            return false;
        }

        /// <summary>
        /// 配置文件ID是否有重复存在
        /// </summary>
        /// <param name="profileID">配置文件ID</param>
        /// <param name="name">配置文件名称</param>
        /// <returns>重复返回true，否则返回false</returns>
        public bool IsRepeatedProfile(string profileID, string name)
        {
            var c = adapter.IsRepeatedProfile(profileID, name);
            // This has no fallback: the scalar must parse as an integer, or Parse throws.
            return Int32.Parse(c.ToString()) > 0;
        }

        /// <summary>
        /// 删除拉力计配置数据
        /// </summary>
        /// <param name="profileID">拉力计配置数据ID</param>
        /// <returns>成功返回true，失败返回false</returns>
        public bool Delete(string profileID)
        {
            var ts = adapter.GetDataByID(profileID);
            // An ID that is already absent counts as a successful delete.
            if (ts == null || ts.Count == 0)
                return true;
            var row = ts[0];
            // Delete only marks the row; the DELETE statement runs when the table is passed to
            // adapter.Update.
            row.Delete();
            return adapter.Update(ts) > 0;
        }
        /// <summary>
        /// 将表记录转换为配置文件对象
        /// </summary>
        /// <param name="row">表记录</param>
        /// <returns>拉力计配置文件对象</returns>
        public static TalneRo.BizModel.Profile ConvertToObject(TalneRoDataSet.T_ProfilesRow row)
        {
            // This method is static, so it needs no adapter; it resolves the pressure unit through
            // UnitDAO for each row and passes null for the points when the column is DB null.
            var p = new TalneRo.BizModel.Profile(
                row.ProfileID, 
                row.Name, row.AssertType, row.PressureLow, row.PressureHigh, 
                UnitDAO.Instance.GetPressureUnit(row.PressureUnitID), 
                row.CustomFlag, 
                row.IsOverRange,
                row.IsCustomPointsDataNull() ? null : row.CustomPointsData,
                row.UpPoints, row.DownPoints,
                row.UpCycles, row.DownCycles, 
                row.CreateDate, row.UpdateDate, 
                row.LastUpdateUser);

            return p;
        }
    }
}
