/*
 * A Json.NET converter that writes a DataTable as an array of objects and reads that shape back.
 * Each object is framed by "__begin" and "__end" marker properties with every cell written as a
 * string. ReadJson walks the tokens one at a time: "__begin" starts a new row, other property
 * names go to setRowValue to fill a cell, and "__end" appends the row. Columns missing from the
 * target table are created as string columns the first time their name appears.
 */
using System;
using System.Linq;
using Newtonsoft.Json;
using System.Data;

namespace BranoRen.Commons.Common
{
    public class CDataTableConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            // Also accepts subclasses of DataTable, which ReadJson builds through their own
            // parameterless constructor.
            return typeof(DataTable).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null) return null;
            // The new table starts with only the columns its type defines, so a plain DataTable
            // gets all its columns from setRowValue.
            DataTable dt = Activator.CreateInstance(objectType) as DataTable;

            DataRow newRow = null;
            // The reader's starting depth marks the array; the loop stops at the first token back
            // at that depth, which is the end of the array.
            int depth = reader.Depth;
          
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.Value != null)
                {
                    // Marker names are matched case-insensitively, so "__BEGIN" also starts a row.
                    if (reader.Value.ToString().ToLower() == "__begin")
                    {
                        // Consumes the marker's empty value so the loop's next Read lands on the
                        // first column name.
                        reader.Read();
                        newRow = dt.NewRow();

                    }
                    else if (reader.Value.ToString().ToLower() == "__end")
                    {
                        // The row is added only at "__end", so a row object without that marker is
                        // dropped. AcceptChanges leaves every loaded row in the Unchanged state.
                        reader.Read();
                        dt.Rows.Add(newRow);
                        dt.AcceptChanges();
                    }
                    else
                    {
                        // Column properties must sit between "__begin" and "__end"; before the
                        // first "__begin", newRow is null and setRowValue throws.
                        this.setRowValue(reader, newRow);
                    }
                }
            }
            return dt;
        }

        private void setRowValue(JsonReader reader, DataRow row)
        {
            if (reader.Value != null)
            {
                string ColumnName = reader.Value.ToString();
                if (ColumnName != string.Empty)
                {
                    // Read moves from the property name to its value; Skip does nothing on a
                    // primitive value, so reader.Value now holds the cell text.
                    reader.Read();
                    reader.Skip();
                        if (row.Table.Columns.Contains(ColumnName))
                        {
                            // Empty values are not assigned, so a cell written from DBNull as ""
                            // reads back as DBNull. A value that fails conversion to the column
                            // type is silently left unset.
                            if (System.Convert.ToString(reader.Value) != string.Empty)
                            {
                                try
                                {
                                    row[ColumnName] = System.Convert.ChangeType(reader.Value, row.Table.Columns[ColumnName].DataType);
                                }
                                catch
                                {
                                }
                            }
                        }
                        else
                        {
                            // A new column is typed as string and is added to the whole table, so
                            // rows added earlier hold DBNull in it. For example
                            // {"__begin":"","Name":"Li","__end":""} creates a Name column and sets
                            // it to "Li".
                            row.Table.Columns.Add(ColumnName, typeof(string));
                            row.Table.AcceptChanges();
                            if (System.Convert.ToString(reader.Value) != string.Empty)
                            {
                                try
                                {
                                    row.BeginEdit();
                                    row[ColumnName] = System.Convert.ChangeType(reader.Value, row.Table.Columns[ColumnName].DataType);
                                    row.EndEdit();
                                }
                                catch
                                {
                                }
                            }
                        }
                }
            }

        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            DataTable dt = value as DataTable;
            writer.WriteStartArray();
            foreach (DataRow row in dt.Rows)
            {
                writer.WriteStartObject();
                writer.WritePropertyName("__begin");
                writer.WriteValue("");
                foreach (DataColumn column in dt.Columns)
                {
                    writer.WritePropertyName(column.ColumnName);
                    // Every cell is written through ToString, so numbers and dates lose their type
                    // and DBNull becomes "".
                    writer.WriteValue(row[column].ToString());
                }
                writer.WritePropertyName("__end");
                writer.WriteValue("");
                writer.WriteEndObject();
            }
            writer.WriteEndArray();
        }
    }
}
