/*
 * Wraps a DataTable with helpers that add columns only when their name is new, convert the table
 * to and from JSON through a CDataTableConverter, and append another table's rows by matching
 * column names. AppendTable relies on AddColumn, so any column already present keeps its existing
 * type.
 */
using System;
using Newtonsoft.Json;
using System.Data;
using System.Runtime.Serialization;

namespace BranoRen.Commons.Common
{
    /// <summary>
    /// 实体表数据
    /// </summary>
    [Serializable]
    public class CTEntities : DataTable
    {
        
        public CTEntities():base(){}
        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public CTEntities(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        /// <summary>
        ///  添加字段
        /// </summary>
        /// <param name="colNames"></param>
        public void AddColumnRange(string[] colNames)
        {
            // Names already in the table are skipped, so repeated names in the array or repeated
            // calls add each column once.
            foreach (string colName in colNames)
            {
                if (!this.Columns.Contains(colName))
                {
                    this.Columns.Add(colName);
                }
            }

        }
        /// <summary>
        /// 添加字段定义
        /// </summary>
        /// <param name="colName"></param>
        /// <param name="p_type"></param>
        public void AddColumn(string colName,Type p_type)
        {
            // An existing column of the same name is left as it is, even if its type differs from
            // p_type.
            if (!this.Columns.Contains(colName))
            {
                this.Columns.Add(colName,p_type);
            }
        }
        /// <summary>
        /// 转化为JSON
        /// </summary>
        /// <returns></returns>
        public virtual string ToJson()
        {
            return JsonConvert.SerializeObject(this, new CDataTableConverter());
        }

        public static T FromJson<T>(string str) 
        {
                // Only the empty string returns default(T); any other input, null included, goes
                // to the deserializer.
                if (str != string.Empty)
                {
                    return JsonConvert.DeserializeObject<T>(str, new CDataTableConverter());
                }
                else
                 return default(T);
        }

        /// <summary>
        /// 在尾部追加新的表，如需追加字段需先添加字段
        /// </summary>
        /// <param name="p_table"></param>
        public virtual void AppendTable(System.Data.DataTable p_table, bool isAppColumn)
        {
            // Without isAppColumn, source columns missing from this table are dropped from the
            // copied rows.
            if (isAppColumn)
                foreach (System.Data.DataColumn column in p_table.Columns)
                    this.AddColumn(column.ColumnName, column.DataType);
            foreach (System.Data.DataRow r in p_table.Rows)
            {
                System.Data.DataRow newRow = this.NewRow();

                // Iterating this table's columns means columns absent from p_table keep whatever
                // value NewRow gave them.
                foreach (System.Data.DataColumn c in this.Columns)
                {
                    if (p_table.Columns.Contains(c.ColumnName))
                    {
                        newRow[c.ColumnName] = r[c.ColumnName];
                    }
                }
                this.Rows.Add(newRow);
                // Runs after every added row and marks all rows Unchanged, so appended rows never
                // appear with an Added state.
                this.AcceptChanges();
            }
        }
    }
}
