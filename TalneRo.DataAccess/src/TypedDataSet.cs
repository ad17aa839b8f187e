/*
 * TypedTable builds its columns by reflection over the row class's declared properties and creates
 * that class for each new or filled row, so a typed table is defined by its row class alone.
 * TypedRow properties read and write the column that shares their name through Get and Set.
 * TableAdapter runs queries on the Connection and Transaction the caller sets. Its Update writes
 * each pending row change as one INSERT, UPDATE or DELETE and then accepts that change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// Base of the typed tables: the columns are the public properties the row type declares,
    /// the first argument names the database table and the second its primary key.
    /// </summary>
    public class TypedTable<TRow> : DataTable, IEnumerable<TRow> where TRow : DataRow
    {
        /// <summary>
        /// Property names become column names, which must match the database columns, because Fill
        /// maps SELECT * results by name and Update writes those names into SQL; keyName must be
        /// one of them.
        /// </summary>
        public TypedTable(string tableName, string keyName)
        {
            TableName = tableName;
            // DeclaredOnly leaves out DataRow's own public properties, such as Table and RowState,
            // which would otherwise become columns.
            foreach (PropertyInfo p in typeof(TRow).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                Columns.Add(p.Name, p.PropertyType);
            PrimaryKey = new DataColumn[] { Columns[keyName] };
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public TRow this[int index]
        {
            get { return (TRow)Rows[index]; }
        }

        public IEnumerator<TRow> GetEnumerator()
        {
            return Rows.Cast<TRow>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        protected override Type GetRowType()
        {
            return typeof(TRow);
        }

        /// <summary>
        /// Together with GetRowType, this makes NewRow and Fill create TRow, which needs a public
        /// constructor that takes a DataRowBuilder.
        /// </summary>
        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return (TRow)Activator.CreateInstance(typeof(TRow), builder);
        }
    }

    /// <summary>
    /// Base of the typed rows; a NULL column reads as the type's default (null for strings and blobs).
    /// </summary>
    public class TypedRow : DataRow
    {
        public TypedRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>
        /// When a property getter calls this with no argument, column is that property's name, so
        /// AssetNo reads this["AssetNo"]; the cast unboxes, so T must be the column's exact type.
        /// </summary>
        protected T Get<T>([CallerMemberName] string column = null)
        {
            object value = this[column];
            return value == DBNull.Value ? default(T) : (T)value;
        }

        protected void Set(object value, [CallerMemberName] string column = null)
        {
            this[column] = value ?? DBNull.Value;
        }
    }

    /// <summary>
    /// Base of the table adapters: queries on the table, and Update writing the added, changed and
    /// deleted rows by primary key.
    /// </summary>
    public class TableAdapter<TTable> where TTable : DataTable, new()
    {
        public SQLiteConnection Connection { get; set; }

        public SQLiteTransaction Transaction { get; set; }

        /// <summary>
        /// Values bind to @p0, @p1, ... in order.
        /// </summary>
        protected SQLiteCommand Command(string sql, object[] values)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, Connection, Transaction);
            // Example: Where("A=@p0 AND B=@p1", 5, "x") binds @p0=5 and @p1="x"; a placeholder
            // used twice still needs only one value.
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            return cmd;
        }

        protected TTable Where(string condition, params object[] values)
        {
            TTable table = new TTable();
            // A fresh TTable supplies the table name; Fill loads rows as unchanged, so a later
            // Update writes only the edits made after the query.
            new SQLiteDataAdapter(Command(string.Format("SELECT * FROM {0} WHERE {1}", table.TableName, condition), values)).Fill(table);
            return table;
        }

        protected object Count(string condition, params object[] values)
        {
            return Command(string.Format("SELECT COUNT(*) FROM {0} WHERE {1}", new TTable().TableName, condition), values).ExecuteScalar();
        }

        public int Update(TTable table)
        {
            // Select with these states returns only pending rows, deleted ones included, which a
            // plain Select would skip.
            return Update(table.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent | DataViewRowState.Deleted));
        }

        public int Update(DataRow row)
        {
            return Update(new DataRow[] { row });
        }

        private int Update(DataRow[] rows)
        {
            int count = 0;
            foreach (DataRow row in rows)
            {
                DataTable table = row.Table;
                string key = table.PrimaryKey[0].ColumnName;
                SQLiteCommand cmd = new SQLiteCommand(Connection);
                cmd.Transaction = Transaction;
                List<string> names = new List<string>();
                // A deleted row's current values cannot be read, so only the other rows bind every
                // column as @ColumnName.
                if (row.RowState != DataRowState.Deleted)
                {
                    foreach (DataColumn column in table.Columns)
                    {
                        names.Add(column.ColumnName);
                        cmd.Parameters.AddWithValue("@" + column.ColumnName, row[column]);
                    }
                }
                // Example: columns ID and Name give INSERT INTO T (ID,Name) VALUES (@ID,@Name);
                // UPDATE sets every column, key included, and unchanged rows are skipped.
                if (row.RowState == DataRowState.Added)
                    cmd.CommandText = string.Format("INSERT INTO {0} ({1}) VALUES (@{2})", table.TableName, string.Join(",", names), string.Join(",@", names));
                else if (row.RowState == DataRowState.Modified)
                    cmd.CommandText = string.Format("UPDATE {0} SET {1} WHERE {2}=@Key", table.TableName, string.Join(",", names.ConvertAll(n => n + "=@" + n)), key);
                else if (row.RowState == DataRowState.Deleted)
                    cmd.CommandText = string.Format("DELETE FROM {0} WHERE {1}=@Key", table.TableName, key);
                else
                    continue;
                // @Key takes the Original version, so a row whose key was edited is still found by
                // its stored key, and a deleted row's key can still be read.
                if (row.RowState != DataRowState.Added)
                    cmd.Parameters.AddWithValue("@Key", row[key, DataRowVersion.Original]);
                count += cmd.ExecuteNonQuery();
                // Accepting marks written rows unchanged and removes deleted ones, so a second
                // Update does not write them again; an exception stops the loop, leaving earlier
                // rows accepted and later ones pending.
                row.AcceptChanges();
            }
            return count;
        }
    }
}
