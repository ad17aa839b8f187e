/*
 * Reads and writes asset rows in the T_Asset SQLite table, and builds DataTables for the asset
 * list, the classification tree, schedule, export and recent-asset views. Single-row reads and
 * writes go through the typed table adapter field, which runs on the shared database connection.
 * The two multi-row writes, CopyAsset and the list Delete, each open a transaction on that
 * connection, bind the adapter to it, and commit or roll back in their finally block. Search and
 * report methods build parameterized SQL text clause by clause and fill plain tables. Three of
 * them then pass the result to SupplementInfo, which adds localized display columns looked up from
 * the model, manufacturer, customer, location and tolerance tables.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using TalneRo.BizModel;
using TalneRo.Base;
using NLog;
using TalneRo.Culture;
using System.Windows.Forms;
using TalneRo.DataAccess.Biz;
namespace TalneRo.DataAccess
{
    public class AssetDAO
    {
        /// <summary>
        /// Typed adapter used by the ID lookups, Update, both Delete methods, UpdateDueDate, the
        /// count methods and IsRepeatedAsset. Methods that build SQL by hand declare a local
        /// SQLiteDataAdapter that is also named adapter, so inside them that name refers to the
        /// local object and not to this field.
        /// </summary>
        private T_AssetTableAdapter adapter = new T_AssetTableAdapter();

        /// <summary>
        /// Write-only. Assigning a transaction moves the adapter onto that transaction's
        /// connection, so later adapter calls on this instance run inside it until something else
        /// reassigns the adapter.
        /// </summary>
        public SQLiteTransaction Transaction
        {
            set
            {
                // The connection is set before the transaction so the adapter's commands and the
                // transaction belong to one connection.
                adapter.Connection = value.Connection;
                adapter.Transaction = value; 
            }       
        }

        public AssetDAO()
        {
            // Every instance starts on the singleton connection. CopyAsset and the list Delete
            // begin their transactions on this same connection.
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        /// <summary>
        /// Returns null when no row has the ID. Otherwise the first row goes through
        /// ConvertToObject, which also queries the related model, manufacturer, customer and
        /// location.
        /// </summary>
        public Asset GetAsset(string assetID)
        {
            TalneRoDataSet.T_AssetDataTable dataTable= adapter.GetDataByID(assetID);
            if (dataTable == null || dataTable.Count == 0)
                return null;

            return ConvertToObject(dataTable[0]);
        }

        /// <summary>
        /// Same lookup as GetAsset, but it returns the typed row itself and loads no related
        /// objects. Returns null when the ID is not found.
        /// </summary>
        public TalneRoDataSet.T_AssetRow GetAssetRow(string assetID)
        {
            TalneRoDataSet.T_AssetDataTable dataTable = adapter.GetDataByID(assetID);
            if (dataTable == null || dataTable.Count == 0)
                return null;
            
            return  dataTable[0];
        }

        /// <summary>
        /// Inserts or updates one asset. When no row has the ID, a new row is added to the fetched
        /// table, so the adapter's Update issues an insert; otherwise the existing row is changed
        /// and an update is issued. Model, Manufacturer, Customer and Location must all be set,
        /// because their IDs are read directly. Returns true when at least one row was written.
        /// </summary>
        public bool Update(Asset asset)
        {
            TalneRoDataSet.T_AssetDataTable dataTable = adapter.GetDataByID(asset.AssetID);
            TalneRoDataSet.T_AssetRow row =null;
            if (dataTable.Count == 0)
            {
                row = dataTable.NewT_AssetRow();
                // Only a new row gets its key assigned; an existing row keeps its stored ID.
                row.AssetID = asset.AssetID;
                
                dataTable.AddT_AssetRow(row);               
            }
            else
            {
                row = dataTable[0];
            }

            row.AssetName = asset.AssetName;
            row.AssetNo = asset.AssetNo;
            row.AssetType = (int)asset.AssetType;
            row.SerialNumber = asset.SerialNumber;
            row.DueDate = asset.DueDate;
            row.GaugeStatus = (int)asset.AssetStatus;
            row.ModelID = asset.Model.ModelID;
            row.ManufacturerID = asset.Manufacturer.ManufacturerID;
            row.CustomerID = asset.Customer.CustomerID;
            row.LocationID = asset.Location.ID;
            // CreateDate comes from the caller. UpdateDate and LastUpdateUser are always stamped
            // here from the clock and the logged-in user, whatever the Asset object holds.
            row.CreateDate = asset.CreateDate;
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = GlobalParam.CurrentLoginUser;
            
            return adapter.Update(dataTable) > 0;
        }

        /// <summary>
        /// Inserts one copy of sourceAsset for each entry of uutNoList, each copy with a fresh ID
        /// and that entry as its AssetNo. All copies share one transaction, so either every copy is
        /// saved or none is. Returns false and rolls back on an exception, on a failed commit, or
        /// when nothing was written; an empty list writes nothing, so it also returns false.
        /// </summary>
        public bool CopyAsset(Asset sourceAsset, List<string> uutNoList)
        {
            bool bResult = true;
            SQLiteTransaction m_Transaction = null;

            SQLiteConnection cnn = TalneRoSQLiteDatabase.Instance.Connection;
            {
                try
                {
                    // If BeginTransaction throws, m_Transaction stays null, and the null check in
                    // the finally block skips the rollback.
                    m_Transaction = cnn.BeginTransaction();
                    // The adapter is bound to this transaction until the finally block.
                    adapter.Transaction = m_Transaction;

                    // A fresh, empty table holds only the new rows, so the single Update call
                    // below issues one insert per entry and nothing else.
                    TalneRoDataSet.T_AssetDataTable dataTable = new TalneRoDataSet.T_AssetDataTable();

                    for (int i = 0; i < uutNoList.Count; i++)
                    {
                        TalneRoDataSet.T_AssetRow row = dataTable.NewT_AssetRow();

                        // Both dates are set to now on each copy. From the source come only the
                        // name, type, serial number, due date, status and the four related IDs.
                        row.AssetID = TalneRoGuid.NewGuid();
                        row.AssetName = sourceAsset.AssetName;
                        row.AssetNo = uutNoList[i];
                        row.AssetType = (int)sourceAsset.AssetType;
                        row.SerialNumber = sourceAsset.SerialNumber;
                        row.DueDate = sourceAsset.DueDate;
                        row.GaugeStatus = (int)sourceAsset.AssetStatus;
                        row.ModelID = sourceAsset.Model.ModelID;
                        row.ManufacturerID = sourceAsset.Manufacturer.ManufacturerID;
                        row.CustomerID = sourceAsset.Customer.CustomerID;
                        row.LocationID = sourceAsset.Location.ID;
                        row.CreateDate = DateTime.Now;
                        row.UpdateDate = DateTime.Now;
                        row.LastUpdateUser = GlobalParam.CurrentLoginUser;

                        dataTable.AddT_AssetRow(row);
                    }

                    // Example: three UUT numbers give three added rows, Update returns 3, bResult
                    // is true, and the finally block commits.
                    bResult = adapter.Update(dataTable) > 0;
                }
                catch (Exception e)
                {
                    bResult = false;
                    LogWrapper.Exception(e);
                    // The early return still runs the finally block, where bResult false leads to
                    // a rollback.
                    return false;
                }
                finally
                {
                    // A commit that throws makes the result false.
                    try
                    {
                        if (bResult)
                        {
                            m_Transaction.Commit();
                        }
                        else
                        {
                            if (m_Transaction != null)
                            {
                                m_Transaction.Rollback();
                            }
                        }
                    }
                    catch { bResult = false; }
                    // The adapter is detached from the finished transaction so later calls on this
                    // instance do not use it.
                    adapter.Transaction = null;
                }
            }

            return bResult;
        }


        /// <summary>
        /// Deleting an ID that is not stored counts as success and returns true without writing.
        /// Otherwise the row is marked deleted and the adapter issues the delete, returning true
        /// when a row was removed.
        /// </summary>
        public bool Delete(string assetID)
        {
            TalneRoDataSet.T_AssetDataTable dataTable = adapter.GetDataByID(assetID);
            if (dataTable == null || dataTable.Count == 0)
            {
                return true;
            }

            dataTable[0].Delete();
            return adapter.Update(dataTable) > 0;
        }

        /// <summary>
        /// Deletes the assets behind the selected list items in one transaction, and when
        /// deleteAllCalibrationData is true also deletes every calibration task of each asset. The
        /// first failure returns false, and the finally block rolls back everything done so far.
        /// Each item's Tag must hold a T_AssetRow, because AssetID is read from it directly.
        /// </summary>
        public bool Delete(ListView.SelectedListViewItemCollection selectedItems, bool deleteAllCalibrationData)
        {
            bool bResult = true;

            SQLiteTransaction m_Transaction = null;
            SQLiteConnection cnn = TalneRoSQLiteDatabase.Instance.Connection;
            {
                try
                {
                    m_Transaction = cnn.BeginTransaction();
                    // Binding the adapter here makes the Delete(string) calls below run inside
                    // this transaction.
                    adapter.Transaction = m_Transaction;
                    
                    NewTaskDAO taskDAO = new NewTaskDAO();
                    // Walks the selection from last to first.
                    for (int i = selectedItems.Count - 1; i >= 0; i--)
                    {
                        ListViewItem lItem = selectedItems[i];
                        TalneRoDataSet.T_AssetRow row = lItem.Tag as TalneRoDataSet.T_AssetRow;
                        
                        // A false here means the row existed but the adapter removed nothing. The
                        // method returns at once, and the rollback in finally undoes earlier
                        // deletions.
                        if (!Delete(row.AssetID))
                        {
                            bResult = false;
                            return false;
                        }

                        if(deleteAllCalibrationData)
                        {
                            // Task IDs are read from the TaskID column of each returned row.
                            DataTable taskTable = taskDAO.GetTasksByAssetID(row.AssetID);
                            if(taskTable != null && taskTable.Rows.Count > 0)
                            {
                                for(int j=0;j<taskTable.Rows.Count;j++)
                                {
                                    string taskID = DataConverter.ToString(taskTable.Rows[j]["TaskID"]);
                                    NewCalibrationTask _task = taskDAO.GetTaskByID(taskID);
                                    // A task that GetTaskByID no longer returns is skipped and not
                                    // counted as a failure. The others are deleted with this
                                    // transaction passed along, so a later rollback also undoes
                                    // them.
                                    if (_task != null)
                                    {
                                        if (!taskDAO.Delete(taskID,m_Transaction))
                                        {
                                            bResult = false;
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                }
                catch (Exception e)
                {
                    bResult = false;
                    LogWrapper.Exception(e);
                    return false;
                }
                finally
                {
                    try
                    {
                        // Reached after either early return and after normal completion. Only a
                        // run that deleted every selected asset, and its tasks when asked,
                        // commits.
                        if (bResult)
                        {
                            m_Transaction.Commit();
                        }
                        else
                        {
                            if (m_Transaction != null)
                            {
                                m_Transaction.Rollback();
                            }
                        }
                    }
                    catch { bResult = false; }
                    adapter.Transaction = null;
                }
            }

            return bResult;
        }

        /// <summary>
        /// Returns the classification rows (ID, Name, AssetType) used for the tree in the chosen
        /// search mode. In the three lookup modes, a row whose ID equals GlobalParam.Unknown is
        /// moved to the top, with its name replaced by that same value. In the status mode, each
        /// row's empty Name is filled with the localized description of its status value. Any other
        /// mode returns null.
        /// </summary>
        public static DataTable GetClassData(AssetSearchMode searchMode)
        {
            DataTable dt=null;
            bool isHaveDefault = false;
            if (searchMode == AssetSearchMode.ByManufacturer)
            {
                dt = GetClassDataByManufacturer();
                isHaveDefault = true;
            }
            else  if(searchMode == AssetSearchMode.ByCustomer)
            {
                dt = GetClassDataByCustomer();
                isHaveDefault = true;
            }
            else if(searchMode==AssetSearchMode.ByLocation)
            {
                dt = GetClassDataByLocation();
                isHaveDefault = true;
            }
            else if (searchMode == AssetSearchMode.AssetStatus)
            {
                dt = GetClassDataByStatus();
                //转换显示名称
                Dictionary<int, string> dicClassStatus = new Dictionary<int, string>();
                // The dictionary holds an entry for every defined status value. A stored
                // GaugeStatus that is not a defined value therefore makes the lookup below throw
                // KeyNotFoundException.
                int[] values = (int[])Enum.GetValues(typeof(AssetStatus));
                for (int i = 0; i < values.Length; i++)
                {
                    dicClassStatus.Add(values[i], EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), ((AssetStatus)values[i]).ToString()));
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // ID holds the raw GaugeStatus from the query and is parsed to int to find its
                    // text. For example, a row with ID 2 gets the description of status value 2.
                    dt.Rows[i]["Name"] = dicClassStatus[int.Parse(dt.Rows[i]["ID"].ToString())];
                }
            }

            if (isHaveDefault)
            {
                //不知道放到第一条
                DataRow[] ddr = dt.Select(string.Format("ID='{0}'", GlobalParam.Unknown));
                if (ddr.Length > 0)
                {
                    // The replacement row keeps the first match's AssetType. Its Name becomes the
                    // unknown value itself, not the joined name.
                    DataRow dr = dt.NewRow();
                    dr["ID"] = GlobalParam.Unknown;
                    dr["Name"] = GlobalParam.Unknown;
                    dr["AssetType"] = ddr[0]["AssetType"];
                    dt.Rows.Remove(ddr[0]);
                    dt.Rows.InsertAt(dr, 0);
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns one row per manufacturer name and asset type that some asset uses. The inner
        /// join leaves out manufacturers with no assets. Grouping is by name, so manufacturers that
        /// share a name share one row and one of their IDs.
        /// </summary>
        public static DataTable GetClassDataByManufacturer()
        {
            string strSQL = "SELECT  m.ManufacturerID as ID, m.ManufacturerName as Name,a.AssetType "
                            + "FROM T_Manufacturers m INNER JOIN T_Asset a ON m.ManufacturerID = a.ManufacturerID "
                            + "GROUP BY m.ManufacturerName, a.AssetType";

            SQLiteCommand cmd = new SQLiteCommand(strSQL, TalneRoSQLiteDatabase.Instance.Connection);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Returns one row per customer name and asset type that some asset uses. Customers without
        /// assets do not appear.
        /// </summary>
        public static DataTable GetClassDataByCustomer()
        {
            string strSQL = "SELECT  c.CustomerID as ID, c.Name,a.AssetType "
                         + "FROM T_Customers c INNER JOIN T_Asset a ON c.CustomerID = a.CustomerID " 
                         + "  GROUP BY c.Name,a.AssetType";

            SQLiteCommand cmd = new SQLiteCommand(strSQL, TalneRoSQLiteDatabase.Instance.Connection);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Returns one row per location name and asset type that some asset uses. Locations without
        /// assets do not appear.
        /// </summary>
        public static DataTable GetClassDataByLocation()
        {
            string strSQL =   "SELECT  l.ID, l.Name,a.AssetType "
                            +  "FROM T_Locations l INNER JOIN T_Asset a ON l.ID = a.LocationID "
                            +  "GROUP BY l.Name,a.AssetType";

            SQLiteCommand cmd = new SQLiteCommand(strSQL, TalneRoSQLiteDatabase.Instance.Connection);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);

            return dt;
        }


        /// <summary>
        /// Returns each distinct pair of GaugeStatus and AssetType, with an empty Name column for
        /// GetClassData to fill with localized text.
        /// </summary>
        public static DataTable GetClassDataByStatus()
        {
            string strSQL = "SELECT  GaugeStatus as ID,'' as Name,AssetType "
                            + "FROM  T_Asset"
                            + " GROUP BY GaugeStatus,AssetType";

            SQLiteCommand cmd = new SQLiteCommand(strSQL, TalneRoSQLiteDatabase.Instance.Connection);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            adapter.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Counts the assets that reference the customer. The scalar is parsed through its text, so
        /// this method and the model, manufacturer and location counts below need the adapter to
        /// return a number.
        /// </summary>
        public int GetCountByCustomerID(string customerID)
        {
            return int.Parse(adapter.GetCountByCustomerID(customerID).ToString());
        }

        public int GetCountByLocationID(string locationID)
        {
            object obj= adapter.GetCountByLocationID(locationID);
            return int.Parse(obj.ToString());
        }

        public int GetCountByManufacturerID(string manufacturerID)
        {
            object obj= adapter.GetCountByManufacturerID(manufacturerID);
            return int.Parse(obj.ToString());
        }

        public int GetCountByModelID(string modelID)
        {
            object obj= adapter.GetCountByModelID(modelID);
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// Unlike the ID-based counts, this one returns 0 for a null or non-numeric scalar instead
        /// of throwing while parsing.
        /// </summary>
        public int GetCount()
        {
            object obj= adapter.GetCount();
            int count=0;
            if (obj == null || !int.TryParse(obj.ToString(), out count))
            {
                return 0;
            }

            return count;
        }

        /// <summary>
        /// Lists the assets of one tree node, most recently updated first. In the status mode,
        /// classifyID must be an integer status value; in the other modes it is a manufacturer,
        /// customer or location ID. An empty assetType adds no type condition; otherwise it must
        /// parse as an integer.
        /// </summary>
        public TalneRoDataSet.T_AssetDataTable GetAsset(string classifyID, string assetType, AssetSearchMode _SearchMode)
        {
            TalneRoDataSet.T_AssetDataTable assetDt = new TalneRoDataSet.T_AssetDataTable();
            // The trailing AND is completed by the single condition chosen below. For example, the
            // status mode gives "SELECT * FROM T_ASSET WHERE 1=1 AND  GaugeStatus=@ID".
            string sql = "SELECT * FROM T_ASSET WHERE 1=1 AND ";
            SQLiteCommand cmd = new SQLiteCommand("", TalneRoSQLiteDatabase.Instance.Connection);
            if (_SearchMode == AssetSearchMode.AssetStatus)
            {
                cmd.CommandText = string.Format("{0} GaugeStatus=@ID", sql);
                cmd.Parameters.Add(new SQLiteParameter("@ID", int.Parse(classifyID)));
            }
            else
            {
                if (_SearchMode == AssetSearchMode.ByManufacturer)
                {
                    cmd.CommandText = string.Format("{0} ManufacturerID=@ID", sql);
                }
                else if (_SearchMode == AssetSearchMode.ByCustomer)
                {
                    cmd.CommandText = string.Format("{0} CustomerID=@ID", sql);
                }
                else if (_SearchMode == AssetSearchMode.ByLocation)
                {
                    cmd.CommandText = string.Format("{0} LocationID=@ID", sql);
                }
                cmd.Parameters.Add(new SQLiteParameter("@ID", classifyID));
            }
           
            // The type condition is appended after the mode condition, so both must hold.
            if (!string.IsNullOrEmpty(assetType))
            {
                cmd.CommandText += " AND AssetType=@AssetType";
                cmd.Parameters.Add(new SQLiteParameter("@AssetType", int.Parse(assetType)));
            }

            cmd.CommandText += " order by updatedate desc";
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(assetDt);
            
            return assetDt;
        }

        /// <summary>
        /// Quick search. Each non-empty argument adds one condition, and all conditions are joined
        /// by AND. Every argument must be non-null, because Equals is called on it. uutNo and name
        /// match anywhere inside AssetNo and AssetName. assetType is a localized type description
        /// that is turned back into its enum value.
        /// </summary>
        public TalneRoDataSet.T_AssetDataTable Query(string assetType, string uutNo, string name)
        {
            TalneRoDataSet.T_AssetDataTable assetTable = new TalneRoDataSet.T_AssetDataTable();
            SQLiteCommand cmd = new SQLiteCommand("SELECT * FROM T_ASSET " + " where 1=1 ", TalneRoSQLiteDatabase.Instance.Connection);

            if (!uutNo.Equals(""))
            {
                // SQLite's || operator wraps the bound value in wildcards inside the SQL, so the
                // search text stays a parameter. For example, "12" matches "A-123".
                cmd.CommandText += " And (AssetNo like '%'||@AssetNo||'%')";
                cmd.Parameters.Add(new SQLiteParameter("@AssetNo", uutNo));
            }
            if (!name.Equals(""))
            {
                cmd.CommandText += " And (AssetName like '%'||@AssetName||'%')";
                cmd.Parameters.Add(new SQLiteParameter("@AssetName", name));
            }
            if (!assetType.Equals(""))
            {
                // GetValueByResxDescription maps the displayed, localized type text back to its
                // AssetType value.
                AssetType assettype = (AssetType)EnumHelper.GetValueByResxDescription(typeof(AssetType), assetType);
                cmd.CommandText += " And (AssetType=@AssetType)";
                cmd.Parameters.Add(new SQLiteParameter("@AssetType", assettype));
            }

            cmd.CommandText += " order by UpdateDate desc";

            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(assetTable);

            return assetTable;
        }

        /// <summary>
        /// Advanced search. status is a comma list of status values, and assetType is a localized
        /// description, where the localized "All" means any type. A null related object or an empty
        /// string adds no condition. seekDateType 1 joins calibration data and filters on its
        /// LastUpdateDate; 2 filters on the asset's UpdateDate; any other value adds no date
        /// condition.
        /// </summary>
        public TalneRoDataSet.T_AssetDataTable Query(string assetType, string name, string assetNo, string status, Model model, Manufacturer manufacturer, Customer customer, Location location,int seekDateType,DateTime startDate,DateTime endDate,string uutID)
        {
            TalneRoDataSet.T_AssetDataTable assetTable = new TalneRoDataSet.T_AssetDataTable();   
            string filter = "";
            SQLiteCommand cmd = new SQLiteCommand("SELECT a.* FROM T_Asset a inner join T_CalibrationData t on a.AssetID=t.AssetID where 1=1 ", TalneRoSQLiteDatabase.Instance.Connection);
            // Only date type 1 needs the join. Every other type queries T_Asset alone under the
            // same alias a, which keeps the a.-prefixed conditions below valid.
            if (seekDateType != 1)
                cmd.CommandText = "Select * from T_Asset a where 1=1 ";

            if (!status.Equals(""))
            {
                // Status placeholders go onto cmd right away. The other parameters wait in
                // _parList and are added with the finished filter text.
                cmd.CommandText += string.Format(" And (a.GaugeStatus in ({0}))", AddStatusParameters(cmd, status));
            }
          
            List<SQLiteParameter> _parList = new List<SQLiteParameter>();
            List<string> _filterList = new List<string>();

            // Both an empty type and the localized "All" entry mean no type condition.
            if (!assetType.Equals("") && !assetType.Equals(CultureManager.Resources["All"]))
            {
                _filterList.Add("(a.AssetType=@AssetType)");
                int atype = (int)EnumHelper.GetValueByResxDescription(typeof(AssetType), assetType);
                _parList.Add(new SQLiteParameter("@AssetType", atype));
            }

            if (!name.Equals(""))
            {
                _filterList.Add("(a.AssetName like '%'||@AssetName||'%')");
                _parList.Add(new SQLiteParameter("@AssetName", name));
            }
            if (!assetNo.Equals(""))
            {
                _filterList.Add("(a.AssetNo like '%'||@AssetNo||'%')");
                _parList.Add(new SQLiteParameter("@AssetNo", assetNo));
            }
            if (model != null)
            {
                _filterList.Add("(a.ModelID=@ModelID)");
                _parList.Add(new SQLiteParameter("@ModelID", model.ModelID));
            }
            if (manufacturer != null)
            {
                _filterList.Add("(a.ManufacturerID=@ManufacturerID)");
                _parList.Add(new SQLiteParameter("@ManufacturerID", manufacturer.ManufacturerID));
            }
            if (customer != null)
            {
                _filterList.Add("(a.CustomerID=@CustomerID)");
                _parList.Add(new SQLiteParameter("@CustomerID", customer.CustomerID));
            }
            if (location != null)
            {
                _filterList.Add("(a.LocationID=@LocationID)");
                _parList.Add(new SQLiteParameter("@LocationID", location.ID));
            }

            // A positive date type binds both date parameters even when the type is neither 1 nor
            // 2, in which case no condition refers to them.
            if (seekDateType > 0)
            {
                if (seekDateType == 1)
                {
                    _filterList.Add("(t.LastUpdateDate>=@StartCalDate And t.LastUpdateDate<=@EndCalDate)");
                }
                else if (seekDateType == 2)
                {
                    _filterList.Add("(a.updatedate>=@StartCalDate And a.updatedate<=@EndCalDate)");
                }
                // The range starts at midnight of startDate and ends at midnight after endDate, so
                // the whole last day is included. For example, an end date in the afternoon of day
                // 5 becomes midnight at the start of day 6. Because the comparison is <=, a row
                // stamped exactly at that midnight also matches.
                _parList.Add(new SQLiteParameter("@StartCalDate",startDate.Date));
                _parList.Add(new SQLiteParameter("@EndCalDate", endDate.Date.AddDays(1)));
            }

            if (!uutID.Equals(""))
            {
                _filterList.Add("(a.AssetID=@AssetID)");
                _parList.Add(new SQLiteParameter("@AssetID", uutID));
            }
          
            
            // Each collected condition is prefixed with " And " and appended after "where 1=1", so
            // any number of them can be chained without special-casing the first.
            if (_filterList.Count > 0)
            {
                for (int i = 0; i < _filterList.Count; i++)
                {
                    filter += string.Format(" And {0}", _filterList[i]);
                }
                cmd.CommandText += filter;
                cmd.Parameters.AddRange(_parList.ToArray());
            }

            if (seekDateType == 1)
            {
                // The join yields one row per calibration record. Grouping by AssetID returns each
                // asset once, ordered by a LastUpdateDate taken from that asset's calibration
                // rows.
                cmd.CommandText += " group by a.AssetID order by t.LastUpdateDate desc" ;
            }
            else
            {
                cmd.CommandText += " order by a.updatedate desc";
            }

            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(assetTable);

            return assetTable;
        }

        private static string AddStatusParameters(SQLiteCommand cmd, string status)
        {
            List<string> statusParams = new List<string>();
            string[] statusValues = status.Split(',');
            for (int i = 0; i < statusValues.Length; i++)
            {
                string paramName = string.Format("@GaugeStatus{0}", i);
                string statusText = statusValues[i].Trim();
                int statusValue;
                object value = int.TryParse(statusText, out statusValue) ? (object)statusValue : statusText;
                statusParams.Add(paramName);
                cmd.Parameters.Add(new SQLiteParameter(paramName, value));
            }
            return string.Join(",", statusParams.ToArray());
        }

       /// <summary>
       /// Assets due between startDueDate and the end of endDueDate, leaving out those with status
       /// Scrapped or Forbidden. A negative assetType means any type. Readable columns are added to the
       /// result.
       /// </summary>
       public DataTable GetSchedule(DateTime startDueDate, DateTime endDueDate, int assetType, string customerID, string locationID)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT   * from T_Asset a");
            // startDueDate is used with its time of day, not truncated. A start value with a time
            // therefore leaves out assets due earlier on that same day.
            strQuery.Append("   WHERE a.DueDate>=@StartDueDate And a.DueDate<@EndDueDate ");
            strQuery.Append("   And GaugeStatus<>@GaugeStatus1 And GaugeStatus<>@GaugeStatus2");
            SQLiteCommand cmd = new SQLiteCommand(strQuery.ToString(), TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@StartDueDate", startDueDate));
            cmd.Parameters.Add(new SQLiteParameter("@EndDueDate", endDueDate.Date.AddDays(1)));
            // Scrapped and Forbidden are bound as integers, because GaugeStatus stores the enum
            // value.
            cmd.Parameters.Add(new SQLiteParameter("@GaugeStatus1", (int)AssetStatus.Scrapped));
            cmd.Parameters.Add(new SQLiteParameter("@GaugeStatus2", (int)AssetStatus.Forbidden));
            if (assetType >= 0)
            {
                cmd.CommandText += " And a.AssetType=@AssetType";
                cmd.Parameters.Add(new SQLiteParameter("@AssetType", assetType));
            }

            // A null or empty customer or location ID adds no condition.
            if (!string.IsNullOrEmpty(customerID))
            {
                cmd.CommandText += " And a.CustomerID=@CustomerID";
                cmd.Parameters.Add(new SQLiteParameter("@CustomerID", customerID));
            }

            if (!string.IsNullOrEmpty(locationID))
            {
                cmd.CommandText += " And a.LocationID=@LocationID";
                cmd.Parameters.Add(new SQLiteParameter("@LocationID", locationID));
            }
            cmd.CommandText += " order by a.AssetType";

            DataTable dt = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(dt);

            // SupplementInfo changes dt in place. Its return value is the same table and is not
            // needed here.
            SupplementInfo(dt);

            return dt;
        }

        /// <summary>
        /// Adds display columns to assetTable in place and returns the same table. All models,
        /// manufacturers, customers, locations and tolerances are read into memory once, then
        /// matched to each asset row with DataTable.Select, instead of running one query per asset.
        /// The nine columns are added only when assetTable has rows, so an empty result lacks them.
        /// The Console lines print the time elapsed since dtStart after each step.
        /// </summary>
        private DataTable SupplementInfo(DataTable assetTable)
        {
            // One command and one adapter serve every lookup table; only CommandText changes
            // between Fill calls.
            SQLiteCommand cmd = new SQLiteCommand("",TalneRoSQLiteDatabase.Instance.Connection);
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
             DateTime dtStart = DateTime.Now;
            Console.WriteLine("Schedule Asset={0}", DateTime.Now - dtStart);
            cmd.CommandText = "select * from T_Models  mm";
            DataTable dtModels = new DataTable();
            adapter.Fill(dtModels);
            
            Console.WriteLine("Schedule T_Models={0}", DateTime.Now - dtStart);

            cmd.CommandText = "select *  from T_Manufacturers mfr2";
            DataTable dtManuf = new DataTable();
            adapter.Fill(dtManuf);
            Console.WriteLine("Schedule T_Manufacturers={0}", DateTime.Now - dtStart);
            cmd.CommandText = "select *  from T_Customers c";
            DataTable dtCustomer = new DataTable();
            adapter.Fill(dtCustomer);

            Console.WriteLine("Schedule T_Customers={0}", DateTime.Now - dtStart);

            cmd.CommandText = "select *  from T_Locations l";

            DataTable dtLocation = new DataTable();
            adapter.Fill(dtLocation);

            Console.WriteLine("Schedule T_Locations={0}", DateTime.Now - dtStart);

            cmd.CommandText = "select * from T_Tolerance";
            DataTable dtTolerance = new DataTable();
            adapter.Fill(dtTolerance);
            // A null or empty table is returned untouched.
            if (assetTable != null && assetTable.Rows.Count > 0)
            {
                assetTable.Columns.Add("Manufacturer", typeof(string));
                assetTable.Columns.Add("Customer", typeof(string));
                assetTable.Columns.Add("Location", typeof(string));
                assetTable.Columns.Add("AssetTypeName", typeof(string));
                assetTable.Columns.Add("Resolution", typeof(string));
                assetTable.Columns.Add("Accuracy", typeof(string));
                assetTable.Columns.Add("PressureRange", typeof(string));
                assetTable.Columns.Add("AssetStatus", typeof(string));
                assetTable.Columns.Add("CalInterval", typeof(string));

                for (int i = 0; i < assetTable.Rows.Count; i++)
                {
                    DataRow _row = assetTable.Rows[i];
                    // Each lookup builds filter text from the row's ID in quotes. An ID with no
                    // match leaves the matching display column DBNull.
                    DataRow[] ddrManu = dtManuf.Select(string.Format("ManufacturerID='{0}'", _row["ManufacturerID"]));
                    DataRow[] ddrCus = dtCustomer.Select(string.Format("CustomerID='{0}'", _row["CustomerID"]));
                    DataRow[] ddrLoc = dtLocation.Select(string.Format("ID='{0}'", _row["LocationID"]));
                    DataRow[] ddrModel = dtModels.Select(string.Format("ModelID='{0}'", _row["ModelID"]));

                    // An ID equal to GlobalParam.Unknown shows "---" and is not looked up.
                    if (DataConverter.ToString(_row["ManufacturerID"]).Equals(GlobalParam.Unknown))
                    {
                        _row["Manufacturer"] = "---";
                    }
                    else if (ddrManu.Length > 0)
                    {
                        _row["Manufacturer"] = DataConverter.ToString(ddrManu[0]["ManufacturerName"]);
                    }

                    if (DataConverter.ToString(_row["CustomerID"]).Equals(GlobalParam.Unknown))
                    {
                        _row["Customer"] = "---";
                    }
                    else if (ddrCus.Length > 0)
                    {
                        _row["Customer"] = DataConverter.ToString(ddrCus[0]["Name"]);
                    }

                    if (DataConverter.ToString(_row["LocationID"]).Equals(GlobalParam.Unknown))
                    {
                        _row["Location"] = "---";
                    }
                    else if (ddrLoc.Length > 0)
                    {
                        _row["Location"] = DataConverter.ToString(ddrLoc[0]["Name"]);
                    }

                    // When the model row is missing, Accuracy, PressureRange, Resolution and
                    // CalInterval stay DBNull, but type and status text are still filled below.
                    if (ddrModel.Length > 0)
                    {
                        double dPressureLow = DataConverter.ToDouble(ddrModel[0]["PressureLow"]);
                        double dPressureHigh = DataConverter.ToDouble(ddrModel[0]["PressureHigh"]);
                        int accuracyType = DataConverter.ToInt32(ddrModel[0]["AccuracyType"]);
                        DataRow[] ddrTolerance = null;
                        // Tolerance rows are fetched only for custom accuracy. The other types
                        // pass null, and GetAccuracy does not read it for them.
                        if (accuracyType == (int)AccuracyType.Custom)
                        {
                            ddrTolerance = dtTolerance.Select(string.Format("ModelID='{0}'", _row["ModelID"]));
                        }
                        //转换精度
                        _row["Accuracy"] = GetAccuracy(ddrModel[0], accuracyType, ddrTolerance);
                        // Each bound is rounded to the digit count GetDataDigits gives for it,
                        // then the unit's full name follows, producing text of the form
                        // "(low~high)unit".
                        _row["PressureRange"] = string.Format("({0}~{1}){2}",
                            DataConverter.Round(dPressureLow, DataConverter.GetDataDigits(dPressureLow)),
                                                DataConverter.Round(dPressureHigh, DataConverter.GetDataDigits(dPressureHigh)),
                                                UnitDAO.Instance.GetPressureUnit(DataConverter.ToInt32(ddrModel[0]["PressureUnitID"])).FullName);

                        _row["Resolution"] = ddrModel[0]["Resolution"];
                        // Gives the interval count, a space, and the localized description of its
                        // unit enum.
                        _row["CalInterval"] = string.Format("{0} {1}", DataConverter.ToInt32(ddrModel[0]["CalibrationInterval"]),
                            EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationIntervalType), ((CalibrationIntervalType)(DataConverter.ToInt32(ddrModel[0]["CalibrationIntervalUnitID"]))).ToString()));
                    }
                    // Type and status are shown as localized descriptions of their stored
                    // integers.
                    _row["AssetTypeName"] = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType),((AssetType)DataConverter.ToInt32(_row["AssetType"])).ToString());
                    _row["AssetStatus"] = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), ((AssetStatus)DataConverter.ToInt32(_row["GaugeStatus"])).ToString());

                }
            }
            Console.WriteLine("Schedule Finished={0}", DateTime.Now - dtStart);
            
            
            return assetTable;

        }

        /// <summary>
        /// Builds the accuracy text for a model. FullSpanPercent gives "&lt;value&gt;% FS". Grade treats
        /// the value as an ASME grade. Custom lists one "(min~max)unit:reading/span%; " entry per
        /// tolerance row. Any other type gives an empty string.
        /// </summary>
        private string GetAccuracy(DataRow drModel, int accuracyType, DataRow[] toleranceRows)
        {
            double accuracyValue = DataConverter.ToDouble(drModel["Accuracy"]);
            AccuracyType atype = (AccuracyType)accuracyType;
            string strAccuracy = string.Empty;

            if (atype == AccuracyType.FullSpanPercent)
            {
                strAccuracy = string.Format("{0}% FS", accuracyValue);
            }
            else if (atype == AccuracyType.Grade)
            {
                // The stored Accuracy is truncated to an int to pick the grade. A value that
                // matches no case leaves the text empty.
                switch ((AccuracyGradeASME)(int)accuracyValue)
                {
                    case AccuracyGradeASME.A4:
                        // The localized FS wording inside each grade label is replaced by "%FS",
                        // so every grade reads the same way as the FullSpanPercent text.
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_4A-0.1% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;

                    case AccuracyGradeASME.A3:
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_3A-0.25% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;

                    case AccuracyGradeASME.A2:
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_2A-0.5% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;

                    case AccuracyGradeASME.A1:
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_1A-1% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;

                    case AccuracyGradeASME.A:
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_A-2/1/2% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;

                    case AccuracyGradeASME.B:
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_B-3/2/3% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;

                    case AccuracyGradeASME.C:
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_C-4/3/4% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;

                    case AccuracyGradeASME.D:
                        strAccuracy = CultureManager.Resources["AccuracyType_Grade_D-5% of span"].Replace(CultureManager.Resources["AccuracyType_FS"], "%FS");
                        break;
                }
            }
            else if (atype == AccuracyType.Custom)
            {
                // Every entry uses the model's pressure unit. For example, a tolerance row with
                // RangeMin 0, RangeMax 10, OfReading 0.5 and OfSpan 0.1 adds "(0~10)" plus the
                // unit name plus ":0.5/0.1%; ". The text keeps the trailing "; ".
                for (int i = 0; i < toleranceRows.Length; i++)
                {
                    strAccuracy += "(" + DataConverter.ToString(toleranceRows[i]["RangeMin"])
                                    + "~" + DataConverter.ToString(toleranceRows[i]["RangeMax"]) + ")"
                                     + UnitDAO.Instance.GetPressureUnit(DataConverter.ToInt32(drModel["PressureUnitID"])).FullName
                                     + ":" + DataConverter.ToString(toleranceRows[i]["OfReading"]) + "/" + DataConverter.ToString(toleranceRows[i]["OfSpan"]) + "%; ";
                }
            }
            return strAccuracy ;
        }

        /// <summary>
        /// Applies the same conditions as GetSchedule but selects COUNT(*). The returned table has
        /// one row whose only column holds the count, and the ORDER BY does not change that single
        /// aggregate row.
        /// </summary>
        public DataTable GetScheduleCount(DateTime startDueDate, DateTime endDueDate, int assetType, string customerID, string locationID)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT   COUNT(*)  FROM  T_Asset a ");          
            strQuery.Append(" WHERE  1=1 ");
            strQuery.Append("   And a.DueDate>=@StartDueDate And a.DueDate<@EndDueDate ");
            strQuery.Append("   And GaugeStatus<>@GaugeStatus1 And GaugeStatus<>@GaugeStatus2");
            SQLiteCommand cmd = new SQLiteCommand(strQuery.ToString(), TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@StartDueDate", startDueDate));
            cmd.Parameters.Add(new SQLiteParameter("@EndDueDate", endDueDate.Date.AddDays(1)));
            cmd.Parameters.Add(new SQLiteParameter("@GaugeStatus1", (int)AssetStatus.Scrapped));
            cmd.Parameters.Add(new SQLiteParameter("@GaugeStatus2", (int)AssetStatus.Forbidden));
            if (assetType >= 0)
            {
                cmd.CommandText += " And a.AssetType=@AssetType";
                cmd.Parameters.Add(new SQLiteParameter("@AssetType", assetType));
            }

            if (!string.IsNullOrEmpty(customerID))
            {
                cmd.CommandText += " And a.CustomerID=@CustomerID";
                cmd.Parameters.Add(new SQLiteParameter("@CustomerID", customerID));
            }

            if (!string.IsNullOrEmpty(locationID))
            {
                cmd.CommandText += " And a.LocationID=@LocationID";
                cmd.Parameters.Add(new SQLiteParameter("@LocationID", locationID));
            }
            cmd.CommandText += " order by a.AssetType";

            DataTable dt = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(dt);
            return dt;
        }

        /// <summary>
        /// Export for one tree node. It uses the same conditions as the list GetAsset, applies no
        /// ordering, and adds SupplementInfo's display columns. It also appends readable text for
        /// the applied conditions to filter: a label, "=" and classifyName, then, when a type is
        /// given, the localized "And", the type label, "=" and assetTypeName. classifyName and
        /// assetTypeName are used only in that text.
        /// </summary>
        public DataTable GetExportDataBySearchMode(AssetSearchMode _SearchMode, string classifyID, string assetType, string classifyName, string assetTypeName, ref string filter)
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT   * from T_Asset a");
            strQuery.Append(" WHERE  1=1 ");

            SQLiteCommand cmd = new SQLiteCommand(strQuery.ToString(), TalneRoSQLiteDatabase.Instance.Connection);
            if (_SearchMode == AssetSearchMode.AssetStatus)
            {
                cmd.CommandText += " And a.GaugeStatus=@ID";
                // In the status mode, classifyID must parse as an integer, as in the list
                // GetAsset.
                cmd.Parameters.Add(new SQLiteParameter("@ID", int.Parse(classifyID)));
                filter += CultureManager.Resources["AssetMgr_GeneralInfo_AssetStatus"] + "=" + classifyName;
            }
            else
            {
                if (_SearchMode == AssetSearchMode.ByManufacturer)
                {
                    cmd.CommandText += " And a.ManufacturerID=@ID";
                    filter += CultureManager.Resources["AssetMgr_GeneralInfo_Manufacturer"] + "=" + classifyName;
                }
                else if (_SearchMode == AssetSearchMode.ByCustomer)
                {
                    cmd.CommandText += " And a.CustomerID=@ID";
                    filter += CultureManager.Resources["AssetMgr_GeneralInfo_Customer"] + "=" + classifyName;
                }
                else if (_SearchMode == AssetSearchMode.ByLocation)
                {
                    cmd.CommandText += " And a.LocationID=@ID";
                    filter += CultureManager.Resources["AssetMgr_GeneralInfo_Location"] + "=" + classifyName;
                }
                cmd.Parameters.Add(new SQLiteParameter("@ID", classifyID));
            }

            if (!string.IsNullOrEmpty(assetType))
            {
                cmd.CommandText += " AND a.AssetType=@AssetType";
                cmd.Parameters.Add(new SQLiteParameter("@AssetType", int.Parse(assetType)));
                filter += string.Format(" {0} {1}={2}",CultureManager.Resources["And"],CultureManager.Resources["AssetMgr_GeneralInfo_AssetType"], assetTypeName);
            }

            DataTable _dtAsset = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(_dtAsset);
            SupplementInfo(_dtAsset);
            return _dtAsset;
        }

        /// <summary>
        /// Export counterpart of the advanced Query, with the same conditions, join and ordering.
        /// It adds SupplementInfo's columns and appends a readable description of each active
        /// condition to filter. Each piece starts with " And ", five characters, and five
        /// characters are cut from the front of a non-empty filter. For example, " And Name
        /// contains X" becomes "Name contains X". If the caller passes a non-empty filter, its own
        /// first five characters are cut instead.
        /// </summary>
        public DataTable GetExportData(string assetType, string name, string assetNo, string status, Model model, Manufacturer manufacturer, Customer customer, Location location, string assetStatusName, int seekDateType, DateTime startDate, DateTime endDate, string uutID, ref string filter)
        {
            StringBuilder strQuery = new StringBuilder();
            if (seekDateType != 1)
                strQuery.Append("Select * from T_Asset a where 1=1 ");
            else
                strQuery.Append("SELECT a.* FROM T_Asset a inner join T_CalibrationData t on a.AssetID=t.AssetID where 1=1");

            SQLiteCommand cmd = new SQLiteCommand(strQuery.ToString(), TalneRoSQLiteDatabase.Instance.Connection);
            if (!status.Equals(""))
            {
                // The status text in filter uses the caller's assetStatusName, not the raw values
                // bound to the query.
                cmd.CommandText += string.Format(" And (a.GaugeStatus in ({0}))", AddStatusParameters(cmd, status));
                filter += string.Format(" And {0} in ({1})", CultureManager.Resources["AssetMgr_GeneralInfo_AssetStatus"], assetStatusName);
            }

            List<SQLiteParameter> _parList = new List<SQLiteParameter>();
            List<string> _filterList = new List<string>();

            // The != comparison here has the same effect as Equals in Query: both an empty type
            // and the localized "All" add nothing.
            if (!assetType.Equals("") && assetType != CultureManager.Resources["All"])
            {
                _filterList.Add("(a.AssetType=@AssetType)");
                int atype = (int)EnumHelper.GetValueByResxDescription(typeof(AssetType), assetType);
                _parList.Add(new SQLiteParameter("@AssetType", atype));
                filter += string.Format(" And {0}={1}", CultureManager.Resources["AssetMgr_GeneralInfo_AssetType"], assetType);
            }

            if (!name.Equals(""))
            {
                _filterList.Add("(a.AssetName like '%'||@AssetName||'%')");
                _parList.Add(new SQLiteParameter("@AssetName", name));
                filter += string.Format(" And {0} {1} {2}", CultureManager.Resources["AssetMgr_GeneralInfo_AssetName"], CultureManager.Resources["Contain"], name);
            }

            if (!assetNo.Equals(""))
            {
                _filterList.Add("(a.AssetNo like '%'||@AssetNo||'%')");
                _parList.Add(new SQLiteParameter("@AssetNo", assetNo));
                filter += string.Format(" And {0} {1} {2}", CultureManager.Resources["AssetMgr_GeneralInfo_AssetNo"], CultureManager.Resources["Contain"], assetNo);
            }
            if (model != null)
            {
                _filterList.Add("(a.ModelID=@ModelID)");
                _parList.Add(new SQLiteParameter("@ModelID", model.ModelID));

                filter += string.Format(" And {0}={1}", CultureManager.Resources["Model"], model.Name);
            }

            if (manufacturer != null)
            {
                _filterList.Add("(a.ManufacturerID=@ManufacturerID)");
                _parList.Add(new SQLiteParameter("@ManufacturerID", manufacturer.ManufacturerID));
                filter += string.Format(" And {0}={1}", CultureManager.Resources["AssetMgr_GeneralInfo_Manufacturer"], manufacturer.ManufacturerName);
            }
            if (customer != null)
            {
                _filterList.Add("(a.CustomerID=@CustomerID)");
                _parList.Add(new SQLiteParameter("@CustomerID", customer.CustomerID));
                filter += string.Format(" And {0}={1}", CultureManager.Resources["AssetMgr_GeneralInfo_Customer"], customer.Name);
            }

            if (location != null)
            {
                _filterList.Add("(a.LocationID=@LocationID)");
                _parList.Add(new SQLiteParameter("@LocationID", location.ID));
                filter += string.Format(" And {0}={1}", CultureManager.Resources["AssetMgr_GeneralInfo_Location"], location.Name);

            }

            if (seekDateType > 0)
            {
                if (seekDateType == 1)
                {
                    _filterList.Add("(t.LastUpdateDate>=@StartCalDate And t.LastUpdateDate<=@EndCalDate)");

                    // Both bounds are shown as dates in GlobalParam.DateFormat, and the shown end
                    // date is the inclusive last day, not the widened bound.
                    filter += string.Format(" And {0} ({1} to {2})", CultureManager.Resources["Calibration_Date"], startDate.Date.ToString(GlobalParam.DateFormat), endDate.Date.ToString(GlobalParam.DateFormat));
                }
                else if (seekDateType == 2)
                {
                    _filterList.Add("(a.updatedate>=@StartCalDate And a.updatedate<=@EndCalDate)");

                    filter += string.Format(" And {0} ({1} to {2})", CultureManager.Resources["AssetMgr_GeneralInfo_LastUpdateDate"], startDate.Date.ToString(GlobalParam.DateFormat), endDate.Date.ToString(GlobalParam.DateFormat));
                }
                _parList.Add(new SQLiteParameter("@StartCalDate", startDate.Date));
                _parList.Add(new SQLiteParameter("@EndCalDate", endDate.Date.AddDays(1)));
            }

            // The asset-ID condition narrows the query but adds no text to filter.
            if (!uutID.Equals(""))
            {
                _filterList.Add("(a.AssetID=@AssetID)");
                _parList.Add(new SQLiteParameter("@AssetID", uutID));
            }

            //去掉第一个" And"
            if (filter.Length > 0)
                filter = filter.Substring(5);

            string _filter = "";
            if (_filterList.Count > 0)
            {
                for (int i = 0; i < _filterList.Count; i++)
                {
                    _filter += string.Format(" And {0}", _filterList[i]);
                }
                cmd.CommandText += _filter;
                cmd.Parameters.AddRange(_parList.ToArray());
            }

            if (seekDateType == 1)
            {
                cmd.CommandText += " group by a.AssetID order by t.LastUpdateDate desc" ;
            }
            else
            {
                cmd.CommandText += " order by a.updatedate desc";
            }

            DataTable dtAsset = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(dtAsset);
            SupplementInfo(dtAsset);
            return dtAsset;
        }

       /// <summary>
       /// Returns false when the asset does not exist. Otherwise only DueDate changes; UpdateDate
       /// and LastUpdateUser keep their stored values.
       /// </summary>
       public bool UpdateDueDate(string assetID, DateTime duedate)
        {
            TalneRoDataSet.T_AssetDataTable dataTable = adapter.GetDataByID(assetID);
            if (dataTable.Count == 0)
                return false;

             dataTable[0].DueDate = duedate;

             return adapter.Update(dataTable) > 0;
        }

        #region 保存数据后统计*************************************************
        /// <summary>
        /// Returns the six most recently updated assets, with pressure range, type text and status
        /// text added. The inner joins drop assets whose model or unit row is missing, so fewer
        /// than six rows can come back even when more assets exist.
        /// </summary>
        public DataTable GetRecentAssets()
        {
            StringBuilder strQuery = new StringBuilder();
            strQuery.Append("SELECT   a.AssetID, a.AssetType, a.AssetName, a.AssetNo, a.SerialNumber,a.GaugeStatus,a.UpdateDate,");
            strQuery.Append("m.PressureLow,m.PressureHigh,u.FullName PressureUnit");
            strQuery.Append(" FROM  T_Asset a INNER JOIN T_Models m ON a.ModelID = m.ModelID INNER JOIN ");
            strQuery.Append("    T_Units u ON m.PressureUnitID = u.ID ");
            strQuery.Append("  order by a.UpdateDate desc limit 6");
            SQLiteCommand cmd = new SQLiteCommand(strQuery.ToString(), TalneRoSQLiteDatabase.Instance.Connection);
            DataTable dt = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                dt.Columns.Add("AssetTypeName", typeof(string));
                dt.Columns.Add("PressureRange", typeof(string));
                dt.Columns.Add("AssetStatus", typeof(string));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    double dPressureLow = DataConverter.ToDouble(dt.Rows[i]["PressureLow"]);
                    double dPressureHigh = DataConverter.ToDouble(dt.Rows[i]["PressureHigh"]);

                    // The unit name here comes from the joined T_Units row, not from UnitDAO as in
                    // SupplementInfo.
                    dt.Rows[i]["PressureRange"] = string.Format("({0}~{1}){2}",
                        DataConverter.Round(dPressureLow, DataConverter.GetDataDigits(dPressureLow)),
                                            DataConverter.Round(dPressureHigh, DataConverter.GetDataDigits(dPressureHigh)), DataConverter.ToString(dt.Rows[i]["PressureUnit"]));

                    dt.Rows[i]["AssetTypeName"] = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), ((AssetType)DataConverter.ToInt32(dt.Rows[i]["AssetType"])).ToString());
                    dt.Rows[i]["AssetStatus"] = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), ((AssetStatus)DataConverter.ToInt32(dt.Rows[i]["GaugeStatus"])).ToString());
                }
            }
            return dt;
        }
        #endregion

        #region Excel导入部分

        /// <summary>
        /// Returns true when the count returned for this assetID and assetNo, parsed as an int, is
        /// above zero.
        /// </summary>
        public bool IsRepeatedAsset(string assetID, string assetNo)
        {
            object row = adapter.IsRepeatedAsset(assetID, assetNo);
            return int.Parse(row.ToString()) > 0;
        }

        public List<string> IsRepeatAssetNo(List<string> uutNoList)
        {
            List<string> pnoList = new List<string>();
            List<SQLiteParameter> parList = new List<SQLiteParameter>();
            for (int i = 0; i < uutNoList.Count; i++)
            {
                string paramName = string.Format("@AssetNo{0}", i);
                pnoList.Add(paramName);
                parList.Add(new SQLiteParameter(paramName, uutNoList[i]));
            }

            string pnos = string.Join(",", pnoList.ToArray());
            StringBuilder strSQL = new StringBuilder();
            strSQL.Append(string.Format("SELECT AssetNo from T_Asset where AssetNo in ({0})", pnos));

            List<string> uutNos = new List<string>();
            SQLiteCommand cmd = new SQLiteCommand(strSQL.ToString(), TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.AddRange(parList.ToArray());
            DataTable dt = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(dt);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    uutNos.Add(DataConverter.ToString(dt.Rows[i][0]));
                }
            }
            return uutNos;
        }

        /// <summary>
        /// Maps a typed row to an Asset, turning a null SerialNumber into "". Each non-empty
        /// related ID runs its own lookup through a new DAO instance, so one row can cost up to
        /// four extra queries. An empty ID leaves that property as the Asset constructor sets it.
        /// </summary>
        public Asset ConvertToObject(TalneRoDataSet.T_AssetRow row)
        {
            Asset uut = new Asset();
            uut.AssetID = row.AssetID;
            uut.AssetName = row.AssetName;
            uut.AssetNo = row.AssetNo;
            uut.SerialNumber = row.IsSerialNumberNull() ? "" : row.SerialNumber;
            uut.AssetType = (AssetType)row.AssetType;
            uut.AssetStatus = (AssetStatus)row.GaugeStatus;
            uut.DueDate = row.DueDate;

            if (!string.IsNullOrEmpty(row.ModelID))
            {
                ModelDAO _dao = new ModelDAO();
                uut.Model = _dao.GetModel(row.ModelID);
            }

            if (!string.IsNullOrEmpty(row.ManufacturerID))
            {
                ManufacturersDAO _dao = new ManufacturersDAO();
                uut.Manufacturer = _dao.GetManufacturer(row.ManufacturerID);

            }

            if (!string.IsNullOrEmpty(row.CustomerID))
            {
                CustomerDAO _dao = new CustomerDAO();

                uut.Customer = _dao.GetCustomer(row.CustomerID);
            }

            if (!string.IsNullOrEmpty(row.LocationID))
            {
                LocationDAO _dao = new LocationDAO();
                uut.Location = _dao.GetLocation(row.LocationID);
            }

            uut.CreateDate = row.CreateDate;
            uut.UpdateDate = row.UpdateDate;
            uut.LastUpdateUser = row.LastUpdateUser;

            return uut;
        }
        /// <summary>
        /// Returns true when the given assets fall into two or more groups of (PressureLow,
        /// PressureHigh, PressureUnitID), that is, when their models do not share one pressure
        /// range and unit. For example, three assets on 0~100 bar models form one group and give
        /// false; adding an asset on a 0~10 bar model makes two groups and gives true. The join
        /// leaves out assets with no matching model.
        /// </summary>
        public bool IsRepeatRange(string[] assetIDList)
        {
            List<string> assetIdLst = new List<string>(assetIDList);
            List<SQLiteParameter> parList = new List<SQLiteParameter>();
            for (int i = 0; i < assetIdLst.Count; i++)
            {
                string paramName = string.Format("@AssetID{0}", i);
                parList.Add(new SQLiteParameter(paramName, assetIdLst[i]));
                // The list copy is overwritten with placeholder names, so the caller's array is
                // left unchanged.
                assetIdLst[i] = paramName;
            }
            string sids = string.Join(",",assetIdLst.ToArray());
            string strSQL = string.Format(@"SELECT      m.PressureLow, m.PressureHigh, m.PressureUnitID, COUNT(*) AS GroupCount
                                                        FROM         T_Asset a INNER JOIN
                                                     T_Models m ON a.ModelID = m.ModelID
                                                        WHERE      (a.AssetID IN ({0}))
                                                        GROUP BY m.PressureLow, m.PressureHigh, m.PressureUnitID",sids);

            SQLiteCommand cmd = new SQLiteCommand(strSQL, TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.AddRange(parList.ToArray());
            DataTable dt = new DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(dt);
            // Zero or one group, including the case where no asset matched, returns false.
            if (dt == null || dt.Rows.Count < 2)
                return false;
            else
                return true;
        }
        #endregion
    }
}
