/*
 * Stores calibration certificates in the SQLite table T_CertificateData, with every command going
 * through the singleton database connection. Each saved certificate becomes one row: summary
 * columns that can be searched, plus the whole object binary-serialized into CertData.
 * GetCertificate reads that blob back into an object. The batch save inserts certificates and
 * moves each asset's due date inside one transaction. Delete and Query build parameterized SQL
 * directly instead of going through the table adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TalneRo.BizModel;
using System.Data;
using System.Data.SQLite;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using System.IO;
using TalneRo.Base;
using NLog;

namespace TalneRo.DataAccess.Biz
{
    public class CertificateDAO
    {
          /// <summary>
          /// The constructor replaces this adapter's connection with the shared one, so single
          /// saves, reads and counts all use the same database connection.
          /// </summary>
          private T_CertificateDataTableAdapter adapter = new T_CertificateDataTableAdapter();
          public CertificateDAO()
        {
            this.adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;

        }
          public bool BuildCertificate(CertificateData cert)
          {
              // Update returns the number of affected rows. The row from GetCertRow is newly
              // added, so this performs an insert, and true means at least one row was written.
              return this.adapter.Update(GetCertRow(cert))>0;
          }

          /// <summary>
          /// Builds a one-row table that is not tied to the database. Pass/fail results are stored
          /// as 2 for pass and 1 for fail. For example, if AsFound passes and AsLeft fails, the
          /// columns become AsFoundStatus 2 and AsLeftStatus 1.
          /// </summary>
          private TalneRoDataSet.T_CertificateDataRow GetCertRow(CertificateData cert)
          {
              TalneRoDataSet.T_CertificateDataDataTable dataTable = new TalneRoDataSet.T_CertificateDataDataTable();
              TalneRoDataSet.T_CertificateDataRow row = dataTable.NewT_CertificateDataRow();

              row.CertID = cert.CertID;
              row.CertNo = cert.CertNo;
              row.CreateDate = cert.CreateDate;
              row.CalibrationDate = cert.CalibrationDate;
              row.ExpirationDate = cert.ExpireDate;
              row.Operator = cert.Operator;
              row.AssetType = (int)cert.Asset.AssetType;
              row.AssetNo = cert.Asset.AssetNo;
              row.SerialNumber = cert.Asset.SerialNumber;
              row.AsFoundStatus = cert.AsFoundData.IsPass() ? 2 : 1;
              row.AsLeftStatus = cert.AsLeftData.IsPass() ? 2 : 1;
              try
              {
                  MemoryStream certStream = SerializerFactory.BinarySerialize(cert);
                  byte[] certBuffer = certStream.GetBuffer();
                  row.CertData = certBuffer;
              }
              catch (Exception ex)
              {
                  LogWrapper.Exception(ex);
                  // If serialization throws, the exception is logged and null is returned, and no
                  // row is added to the table.
                  return null;
              }
              // Adding the row gives it the Added state, which makes the adapter's Update issue an
              // INSERT rather than an UPDATE.
              dataTable.AddT_CertificateDataRow(row);
              return row;
          }
          public bool BuildCertificate(List<CertificateData> certList)
          {
              SQLiteTransaction transaction = null;
              // isOk decides in the finally block whether the transaction commits or rolls back.
              bool isOk = true;
              SQLiteConnection conn = TalneRoSQLiteDatabase.Instance.Connection;
              {
                  try
                  {
                      transaction = conn.BeginTransaction();
                      T_CertificateDataTableAdapter adapter = new T_CertificateDataTableAdapter();
                      T_AssetTableAdapter assetAdapter = new T_AssetTableAdapter();
                      // Both adapters share the connection and the transaction, so certificate
                      // inserts and asset updates commit or roll back together.
                      adapter.Connection = assetAdapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
                      adapter.Transaction = assetAdapter.Transaction = transaction;
                      for (int i = 0; i < certList.Count; i++)
                       {
                          TalneRoDataSet.T_CertificateDataRow row = GetCertRow(certList[i]);
                          // If any certificate fails to insert, the loop stops and the finally
                          // block rolls back every earlier insert in the batch.
                          if (adapter.Update(row) == 0)
                          {
                              isOk = false;
                              break;
                          }
                          
                          var assetTable =assetAdapter.GetDataByID(certList[i].Asset.AssetID);
                          if (assetTable.Count == 0)
                          {
                              isOk = false;
                              // The method returns false from inside try when the asset row is
                              // missing. The finally block still runs, sees isOk false, and rolls
                              // back the batch.
                              return false;
                          }
                          //更新Asset的Due Date
                          assetTable[0].DueDate = certList[i].ExpireDate;
                          // The asset row was modified after loading, so Update writes the new
                          // DueDate. If no row is affected, the whole batch is rolled back.
                          if (assetAdapter.Update(assetTable) == 0)
                          {
                              isOk = false;
                              break;
                          }
                      }
                  }
                  catch (Exception ex)
                  {
                      // The transaction is still null here if BeginTransaction itself threw, which
                      // is why the rollback below checks for null.
                      isOk = false;
                      LogWrapper.Exception(ex);
                      return false;
                  }
                  finally
                  {
                      try
                      {
                          if (isOk)
                          {
                              transaction.Commit();
                          }
                          else
                          {
                              if (transaction != null)
                              {
                                  transaction.Rollback();
                              }
                          }
                      }
                      catch
                      {
                          // A failed commit or rollback is swallowed. On the normal path, isOk
                          // then becomes false and is what gets returned.
                          isOk = false;
                      }
                  }
              }
              return isOk;
          }
          public CertificateData GetCertificate(string certID)
          {
              // Returns null when no row has this ID. Otherwise only the serialized CertData blob
              // is used to rebuild the certificate, not the summary columns.
              var data = adapter.GetDataByID(certID);
              if (data == null||data.Count==0) return null;
              MemoryStream stream = new MemoryStream(data[0].CertData);
             CertificateData cert= SerializerFactory.BinaryDeserialize(typeof(CertificateData), stream) as CertificateData;
              // Each data set present is run through DataMapping after deserialization, before the
              // certificate is returned.
              if (cert.AsFoundData != null) cert.AsFoundData.DataMapping();
              if (cert.AsLeftData != null) cert.AsLeftData.DataMapping();
              return cert;
          }
          public bool Delete(List<string> idList)
          {

              // Builds one parameter per ID. For example, three IDs produce "CertID in
              // (@CertID0,@CertID1,@CertID2)". The method returns true if at least one row was
              // removed.
              SQLiteCommand command = new SQLiteCommand(TalneRoSQLiteDatabase.Instance.Connection);
              List<string> paramNames = new List<string>();
              for (int i = 0; i < idList.Count; i++)
              {
                  string paramName = "@CertID" + i;
                  paramNames.Add(paramName);
                  command.Parameters.Add(new SQLiteParameter(paramName, idList[i]));
              }
              string condition = string.Join(",", paramNames.ToArray());
              string sql = string.Format("Delete from T_CertificateData where CertID in ({0})", condition);
              command.CommandText = sql;
              return command.ExecuteNonQuery() > 0;
          }
          public int GetCount()
          {
              object result = adapter.GetCount();
              int count = 0;
              // The scalar result is converted through its string form, so a null or non-integer
              // value yields 0.
              if (result == null || !int.TryParse(result.ToString(), out count))
              {
                  return 0;
              }
              return count;
          }

          /// <summary>
          /// dateType picks the date column to filter on: 1 is CreateDate, 2 is CalibrationDate, 3
          /// is ExpirationDate. Zero or a negative value means no date filter. A negative assetType
          /// skips the asset type filter, and empty text arguments skip their filters. Results are
          /// sorted newest CreateDate first.
          /// </summary>
          public DataTable Query(int dateType, DateTime startDate, DateTime endDate, string certNo, int assetType, string assetNo,string mOperator)
          {
              // "Where 1=1" lets every optional filter be appended with "and", no matter which
              // filters come before it.
              string sqlstr = "SELECT  CertID,CertNo,CalibrationDate,ExpirationDate,AsFoundStatus,AsLeftStatus,AssetType,AssetNo,SerialNumber,Operator,CreateDate from T_CertificateData Where 1=1 ";
              SQLiteCommand com = new SQLiteCommand(sqlstr, TalneRoSQLiteDatabase.Instance.Connection);
              switch (dateType)
              {
                  case 1:
                      com.CommandText += " and CreateDate >= @StartDate AND CreateDate <= @EndDate";
                      break;
                  case 2:
                      com.CommandText += " and CalibrationDate >= @StartDate AND CalibrationDate <= @EndDate";
                      break;
                  case 3:
                      com.CommandText += " and ExpirationDate >= @StartDate AND ExpirationDate <= @EndDate";
                      break;
              }
              // Any positive dateType adds the date parameters. For a value above 3, no clause
              // uses them, so they have no effect.
              if (dateType > 0)
              {
                  com.Parameters.Add(new SQLiteParameter("@StartDate", startDate));
                  com.Parameters.Add(new SQLiteParameter("@EndDate", endDate));
              }
              if (!string.IsNullOrEmpty(certNo))
              {
                  // SQLite's || operator wraps the parameter in % signs, so the value stays a
                  // bound parameter while still matching anywhere inside CertNo.
                  com.CommandText += " And (CertNo like '%'||@CertNo||'%')";
                  com.Parameters.Add(new SQLiteParameter("@CertNo", certNo));
              }
              if (assetType >= 0)
              {
                  com.CommandText += " And (AssetType=@AssetType)";
                  com.Parameters.Add(new SQLiteParameter("@AssetType", assetType));
              }
              if (!string.IsNullOrEmpty(assetNo))
              {
                  com.CommandText += " And (AssetNo like '%'||@AssetNo||'%')";
                  com.Parameters.Add(new SQLiteParameter("@AssetNo", assetNo));
              }
              if (!string.IsNullOrEmpty(mOperator))
              {
                  com.CommandText += " And (Operator like '%'||@Operator||'%')";
                  com.Parameters.Add(new SQLiteParameter("@Operator", mOperator));
              }
              com.CommandText+="   order by  CreateDate desc";
              SQLiteDataAdapter adapter = new SQLiteDataAdapter(com);
              DataTable table = new DataTable();
              adapter.Fill(table);
              return table;
         }
    }
}
