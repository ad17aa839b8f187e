/*
 * Stores and reads instrument models in T_Models through one table adapter per instance, bound to
 * the shared connection unless a transaction is assigned. Update(Model) inserts or overwrites a
 * row from a Model and writes the transmitter output fields only for Transmitter models.
 * ConvertToObject works the other way: it loads units, profiles and custom accuracy segments
 * through other DAOs and returns an XmitModel for transmitters. The count helpers turn scalar
 * query results into integers, treating a null or unparsable result as zero, and IsPermitDelete
 * allows deletion only for a model that no asset uses.
 */
using System;
using System.Data.SQLite;
using TalneRo.BizModel;
using TalneRo.Base;
using NLog;
namespace TalneRo.DataAccess
{
    public class ModelDAO
    {
        /// <summary>
        /// Write-only: assigning a transaction binds the adapter to that transaction and its
        /// connection for every later call on this instance, and nothing here sets it back.
        /// </summary>
        public SQLiteTransaction Transaction 
        {
            set 
            { 
                adapter.Connection = value.Connection;
                adapter.Transaction = value;
            }
        }

        /// <summary>
        /// Created with the instance and pointed at the shared TalneRoSQLiteDatabase connection by
        /// the constructor.
        /// </summary>
        TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_ModelsTableAdapter adapter = new DataAccess.TalneRoDataSetTableAdapters.T_ModelsTableAdapter();

        public ModelDAO()
        {
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        public TalneRoDataSet.T_ModelsDataTable GetAllModels()
        {
            // Returns the rows of the adapter's GetData1 query as a typed table.
            return adapter.GetData1();
        }

        /// <summary>
        /// Saves a row the caller has already changed or added; true when at least one row was
        /// affected.
        /// </summary>
        public bool Update(TalneRoDataSet.T_ModelsRow row)
        {
            int count = adapter.Update(row);
            return count > 0;
        }

        /// <summary>
        /// Upserts by ModelID: a missing row is created and attached to the table, and an existing
        /// one is overwritten field by field.
        /// </summary>
        internal bool Update(Model model)
        {
            TalneRoDataSet.T_ModelsDataTable modelTable = adapter.GetDataByID(model.ModelID);
            TalneRoDataSet.T_ModelsRow modelRow = null;
            if (modelTable.Count == 0)
            {
                modelRow = modelTable.NewT_ModelsRow();
                modelRow.ModelID = model.ModelID;
                modelTable.AddT_ModelsRow(modelRow);
            }
            else
            {
                modelRow = modelTable[0];
            }
            modelRow.Name = model.Name;
            modelRow.AssetType = (int)model.AssetType;
            // Pressure limits are narrowed to float for storage.
            modelRow.PressureLow = (float)model.PressureMin;
            modelRow.PressureHigh = (float)model.PressureMax;
            modelRow.PressureUnitID = model.PressureUnit.ID;
            modelRow.AccuracyType = (int)model.AccuracyType;
            modelRow.Accuracy = model.Accuracy;
            modelRow.CalibrationInterval = model.CalibrationInterval;
            modelRow.CalibrationIntervalUnitID = (int)model.CalibrationIntervalType;
            // A null profile leaves the stored profile ID as it was, or unset on a new row.
            if (model.AsFoundProfile != null)
                modelRow.AsFoundProfileID = model.AsFoundProfile.ProfileID;
            if (model.AsLeftProfile != null)
                modelRow.AsLeftProfileID = model.AsLeftProfile.ProfileID;
            // Resolution is stored only for Gauge and Transmitter models; for any other asset
            // type the stored value is left as it was.
            if (model.AssetType == AssetType.Gauge)
            {
                modelRow.Resolution = model.Resolution;
            }
            else if (model.AssetType == AssetType.Transmitter)
            {
                modelRow.Resolution = model.Resolution;
                // A Transmitter model must be an XmitModel, because the output range, output unit
                // and transfer function are read through this cast.
                modelRow.XmitOutputLow = (float)(model as XmitModel).XmitOutputLow;
                modelRow.XmitOutputHigh = (float)(model as XmitModel).XmitOutputHigh;
                modelRow.XmitOutputUnitID = (model as XmitModel).XmitOutputUnit.ID;
                modelRow.TransferFunction = (int)(model as XmitModel).TransferFunction;
            }
            // CreateDate is taken from the model as given, while UpdateDate and LastUpdateUser
            // record this save.
            modelRow.CreateDate = model.CreateDate;
            modelRow.UpdateDate = DateTime.Now;
            modelRow.LastUpdateUser = GlobalParam.CurrentLoginUser;
            return adapter.Update(modelRow) > 0;
        }
        public Model GetModel(string modelID)
        {
            TalneRoDataSet.T_ModelsDataTable modelTable = adapter.GetDataByID(modelID);
            // A null table and an empty one both give null.
            if (modelTable == null || modelTable.Count == 0)
            { 
                return null;
            }
            else
            {
                TalneRoDataSet.T_ModelsRow modelRow = modelTable[0];
                return ConvertToObject(modelRow);
            }
        }

        public bool Delete(string modelID)
        {
            TalneRoDataSet.T_ModelsDataTable modelTable = adapter.GetDataByID(modelID);
            if (modelTable == null || modelTable.Count == 0)
            {
                // A model with no row counts as already deleted.
                return true;
            }
            else 
            {
                modelTable[0].Delete();
                return adapter.Update(modelTable) > 0;
            }
        }

        public int GetCountByProfileID(string profileID)
        {
            // Null or a non-integer scalar from the adapter's count query gives 0.
            object obj = adapter.GetCountByProfileID(profileID);
            int count = 0;
            if (obj == null || !int.TryParse(obj.ToString(), out count))
            {
                return 0;
            }
            return count;
        }

        public int GetCountByPressureUnitID(long unitID)
        {
            object obj = adapter.GetCountByPressureUnitID(unitID);
            int count = 0;
            if (obj == null || !int.TryParse(obj.ToString(), out count))
            {
                return 0;
            }
            return count;
        }
        /// <summary>
        /// Get total quantity of model
        /// </summary>
        public int GetCount()
        {
            object obj = adapter.GetCount();
            int count = 0;
            if (obj == null || !int.TryParse(obj.ToString(), out count))
            {
                return 0;
            }
            return count;
        }
        /// <summary>
        /// Get models according to indicated asset type
        /// </summary>
        /// <param name="assetType">asset type</param>
        /// <returns>return models</returns>
        public TalneRoDataSet.T_ModelsDataTable GetModelByAssetType(string assetType)
        {
            // The asset type arrives as its description text and is mapped back to the enum's
            // number through EnumHelper before the query.
            int assetTypeNo = Convert.ToInt32(EnumHelper.GetValueByResxDescription(typeof(AssetType), assetType));
            return adapter.GetDataByAssetType(assetTypeNo);
        }
        /// <summary>
        /// Check whether this is a repeated model
        /// </summary>
        /// <param name="id">model id</param>
        /// <param name="assetType">asset type</param>
        /// <param name="name">name</param>
        /// <returns>return true if it is repeated, otherwise return false</returns>
        public bool IsRepeatedModel(string id, string assetType,string name)
        {
            int assetTypeNo = Convert.ToInt32(EnumHelper.GetValueByResxDescription(typeof(AssetType), assetType));
            // The id, the numeric type and the name go to the adapter's count query; a positive
            // count means a repeat, while a null or non-integer result is treated as none.
            object obj = adapter.GetCountByAssetTypeAndName(id, assetTypeNo, name);
            int count = 0;
            if (obj == null || !int.TryParse(obj.ToString(), out count))
            {
                return false;
            }
            return count > 0;
        }
        /// <summary>
        /// judge whether permit to delete a model
        /// </summary>
        /// <param name="modelID">modelID</param>
        /// <returns>return true if permit to delete，otherwise return false</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_judge whether permit to delete a model</remarks>
        public bool IsPermitDelete(string modelID)
        {
            AssetDAO assetDAO = new AssetDAO();
            // Deletion is allowed only when AssetDAO counts no asset with this model ID.
            int assetCount = assetDAO.GetCountByModelID(modelID);
            if (assetCount == 0)
                return true;
            return false;
        }

        /// <summary>
        /// Data conversion between T_ModelsRow and Model
        /// </summary>
        /// <param name="row">T_modelsRow data</param>
        /// <returns>return Model</returns>
        public static Model ConvertToObject(TalneRoDataSet.T_ModelsRow row)
        {
            // Builds the base Model from the row, resolving the pressure unit through UnitDAO and
            // both profiles through a new ProfileDAO; a null CertTemplatePath becomes an empty
            // string.
            ProfileDAO profileDao = new ProfileDAO();
            Model model = new Model(row.ModelID, row.Name, row.AssetType, row.PressureLow, row.PressureHigh, UnitDAO.Instance.GetPressureUnit(row.PressureUnitID),
                row.Resolution,row.AccuracyType, row.Accuracy, row.CalibrationInterval, row.CalibrationIntervalUnitID, profileDao.GetProfile(row.AsFoundProfileID), profileDao.GetProfile(row.AsLeftProfileID),
                row.IsCertTemplatePathNull() ? "" : row.CertTemplatePath, row.CreateDate, row.UpdateDate, row.LastUpdateUser);
            if (model.AccuracyType == AccuracyType.Grade)
            {
                // For a Grade accuracy type, the Accuracy value holds the ASME grade as a
                // number, and the cast truncates it.
                model.AccuracyGradeASME = (AccuracyGradeASME)((int)model.Accuracy);
            }
            else if (model.AccuracyType == AccuracyType.Custom)
            {
                // Custom accuracy segments are kept apart from the model row and loaded by
                // ModelID.
                AccuracyDAO accuracyDao = new AccuracyDAO();
                model.SegmentAccuracys = accuracyDao.GetCustomAccuracy(model.ModelID);
            }
            if (model.AssetType == AssetType.Transmitter)
            {
                // Transmitters get an XmitModel built from the output columns;
                // SerializerFactory.Copy is called with the base model and this XmitModel, and the
                // XmitModel is returned instead of the base model.
                XmitModel xmitModel = new XmitModel(row.XmitOutputLow, row.XmitOutputHigh, UnitDAO.Instance.GetXmitUnit(row.XmitOutputUnitID), row.TransferFunction);
                SerializerFactory.Copy(model, xmitModel);
                return xmitModel;
            }
            else
                return model;
        }
    }
}
