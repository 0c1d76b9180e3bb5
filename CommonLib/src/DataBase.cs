/*
 * Builds new DataTables from existing ones. One method drops rows whose value in a column repeats,
 * one keeps only chosen columns, and one joins the rows of two tables. Each method works on copies
 * or on new tables, so the tables passed in are left unchanged.
 */
using System;
using System.Data;

namespace CommonLib
{
    public class DataBase
    {
        public DataTable GetDistinctColumn(DataTable dtS, string fieldName)
        {
            DataTable dtSource = dtS.Copy();
            DataTable dtDistinct = dtSource.Clone();
            bool isAdded = false;
            for (int rowIndex = 0; rowIndex < dtSource.Rows.Count; rowIndex++)
            {
                // Values are compared as trimmed strings, so " A" and "A" count as equal.
                string firstStr = dtSource.Rows[rowIndex][fieldName].ToString().Trim();
                isAdded = false;
                for (int otherRowIndex = 0; otherRowIndex < dtSource.Rows.Count; otherRowIndex++)
                {
                    if (rowIndex == otherRowIndex)
                    {
                        continue;
                    }
                    string otherStr = dtSource.Rows[otherRowIndex][fieldName].ToString().Trim();
                    if (otherStr == firstStr)
                    {
                        // The matching row is deleted and rowIndex is stepped back, so the same
                        // row is checked again. A row is copied to dtDistinct only once no other
                        // row matches it. Values A, B, A give A, B.
                        dtSource.Rows[otherRowIndex].Delete();
                        dtSource.AcceptChanges();
                        otherRowIndex--;
                        rowIndex--;
                        isAdded = true;
                        break;
                    }
                }
                if (!isAdded)
                {
                    dtDistinct.Rows.Add(dtSource.Rows[rowIndex].ItemArray);
                }
            }
            return dtDistinct;
        }

        public DataTable GetColumns(DataTable dt, string[] fieldNames)
        {
            DataTable dtNew = new DataTable();

            for (int i = 0; i < fieldNames.Length; i++)
            {
                // If a name is missing from dt, the column lookup returns null and this line
                // throws.
                dtNew.Columns.Add(fieldNames[i], dt.Columns[fieldNames[i]].DataType);
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow newDr = dtNew.NewRow();
                for (int j = 0; j < fieldNames.Length; j++)
                {
                    newDr[fieldNames[j]] = dt.Rows[i][fieldNames[j]];
                }
                dtNew.Rows.Add(newDr.ItemArray);
            }
            return dtNew;
        }

        public DataTable AppendDataTable(DataTable dt1, DataTable dt2)
        {
            DataTable dtSource = dt1.Copy();
            DataTable dtAppend = dt2.Copy();
            for (int i = 0; i < dtAppend.Rows.Count; i++)
            {
                // Rows are added by position through ItemArray, so the columns of dt2 must match
                // those of dt1 in order and type.
                dtSource.Rows.Add(dtAppend.Rows[i].ItemArray);
            }
            return dtSource;
        }
    }
}
