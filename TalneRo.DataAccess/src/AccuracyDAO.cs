/*
 * Reads, deletes and inserts the per-model tolerance segments of T_Tolerance over the shared
 * TalneRoSQLiteDatabase connection. GetCustomAccuracy returns the segments sorted by RangeMin.
 * Delete and Save catch and log any failure and report it as false, while a failing read throws to
 * the caller. Save only inserts and leaves the model's existing rows in place, so replacing a
 * model's segments takes Delete followed by Save.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using TalneRo.BizModel;
using NLog;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// The custom accuracy segments of a model (T_Tolerance): OfReading and OfSpan are the
    /// percent of reading and of span inside [RangeMin, RangeMax].
    /// </summary>
    public class AccuracyDAO
    {
        /// <summary>
        /// Returns an empty list when the model has no rows. Otherwise the segments come back in
        /// ascending RangeMin order.
        /// </summary>
        public List<Accuracy> GetCustomAccuracy(string modelID)
        {
            SQLiteCommand cmd = new SQLiteCommand("SELECT RangeMin, RangeMax, OfReading, OfSpan FROM T_Tolerance WHERE ModelID=@ModelID ORDER BY RangeMin", TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.AddWithValue("@ModelID", modelID);
            List<Accuracy> ls = new List<Accuracy>();
            using (SQLiteDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Values are read by position, so the column order of the SELECT must stay
                    // aligned with the constructor's arguments: RangeMin, RangeMax, OfReading,
                    // OfSpan.
                    Accuracy accuracy = new Accuracy(reader.GetDouble(0), reader.GetDouble(1), reader.GetDouble(2), reader.GetDouble(3));
                    // The ModelID column is not selected, so the requested ID is copied onto each
                    // segment here.
                    accuracy.ModelID = modelID;
                    ls.Add(accuracy);
                }
            }
            return ls;
        }

        /// <summary>
        /// Deletes every segment of the model; a model without segments also gives true.
        /// </summary>
        public bool Delete(string modelID)
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("DELETE FROM T_Tolerance WHERE ModelID=@ModelID", TalneRoSQLiteDatabase.Instance.Connection);
                cmd.Parameters.AddWithValue("@ModelID", modelID);
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                LogWrapper.Exception(ex);
                return false;
            }
        }

        /// <summary>
        /// Inserts the segments under the model ID.
        /// </summary>
        public bool Save(List<Accuracy> accuracys, string modelID)
        {
            try
            {
                // An empty list runs no command and returns true. Each INSERT runs on its own, so
                // if one fails, the rows inserted before it stay in the table and the result is
                // false.
                foreach (Accuracy accuracy in accuracys)
                {
                    SQLiteCommand cmd = new SQLiteCommand("INSERT INTO T_Tolerance (ModelID, RangeMin, RangeMax, OfReading, OfSpan) VALUES (@ModelID, @RangeMin, @RangeMax, @OfReading, @OfSpan)", TalneRoSQLiteDatabase.Instance.Connection);
                    // The modelID argument is written, not accuracy.ModelID, so the segments are
                    // stored under whichever model the caller names.
                    cmd.Parameters.AddWithValue("@ModelID", modelID);
                    cmd.Parameters.AddWithValue("@RangeMin", accuracy.RangeMin);
                    cmd.Parameters.AddWithValue("@RangeMax", accuracy.RangeMax);
                    // PercentReading goes to OfReading and PercentRange to OfSpan, the same
                    // columns GetCustomAccuracy reads back into those positions.
                    cmd.Parameters.AddWithValue("@OfReading", accuracy.PercentReading);
                    cmd.Parameters.AddWithValue("@OfSpan", accuracy.PercentRange);
                    cmd.ExecuteNonQuery();
                }
                return true;
            }
            catch (Exception ex)
            {
                LogWrapper.Exception(ex);
                return false;
            }
        }
    }
}
