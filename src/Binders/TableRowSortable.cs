/*
 * Wraps one table row of strings so that the accessory comparer can sort it by column index. Every
 * column reports the text unit class and GetByColumnName is false, so
 * ISortableAccessoryItemComparer always takes its text path and reads values through
 * GetStringValueByColumnIndex. The name-based getters and the floating-point getters only raise an
 * assertion and return null or NaN. ID, MasterID and IsRowOthers read the column indexes given to
 * the constructor.
 */
using System;
using QUADATO.Harness.Common;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Reports;

namespace QUADATO.Harness.Report.Binders
{
    public class TableRowSortable : ISortableAccessoryItem
    {
        public string[] _row;
        private int _partOfColumnIndex;
        private int _nameColumnIndex;
        private int _quantityColumnIndex;

        public TableRowSortable(string[] row, int partOfColumnIndex, int nameColumnIndex, int quantityColumnIndex)
        {
            _row = row;
            _partOfColumnIndex = partOfColumnIndex;
            _nameColumnIndex = nameColumnIndex;
            _quantityColumnIndex = quantityColumnIndex;
        }

        /// <summary>
        /// The column name is ignored; every column reports the text unit class.
        /// </summary>
        public UNIT_CLASS GetUnitClass(string columnName)
        {
            return UNIT_CLASS.UNIT_CLASS_TEXT;
        }

        public string GetStringValueByColumnName(string columnName)
        {
            // This method should never happen, because using columns by names is not allowed in MarkingTable.
            RedPillMod.Assert(false, "dev.owner",
                              "Attempt to read value of table column by column name. But only indices are available, use GetStringValueByIndex instead.", true, false, false);

            return null;
        }

        public double GetFloatingPointValueByColumnName(string columnName)
        {
            // This method should never happen, because using columns by names is not allowed in MarkingTable.
            RedPillMod.Assert(false, "dev.owner",
                              "Attempt to read value of table column by column name. But only indices are available, use GetFloatingPointValueByIndex instead.", false, true, true);

            return Double.NaN;
        }

        public bool GetByColumnName => false;
        public string MasterID => ReadColumnValue(_partOfColumnIndex);

        public string ID => ReadColumnValue(_nameColumnIndex);

        public bool IsRowOthers
        {
            get
            {
                // An index of -1 means there is no quantity column, and then no row counts.
                // Otherwise a row counts when its quantity cell is null or empty, and an index
                // outside the row also gives null.
                if (_quantityColumnIndex == -1)
                {
                    return false;
                }
                return ReadColumnValue(_quantityColumnIndex).IsNullOrEmpty();
            }
        }

        public string[] Row => _row;

        public string GetStringValueByColumnIndex(int columnIndex)
        {
            return ReadColumnValue(columnIndex);
        }

        /// <summary>
        /// Returns null instead of throwing when there is no row or the index falls outside it, so
        /// an index of -1 gives null.
        /// </summary>
        private string ReadColumnValue(int columnIndex)
        {
            if (_row == null || columnIndex < 0 || columnIndex >= _row.Length)
            {
                return null;
            }

            return _row[columnIndex];
        }

        public double GetFloatingPointValueByColumnIndex(int columnIndex)
        {
            RedPillMod.Assert(false, "dev.owner",
                              "When sorting accessory table in UI (only textual values are available), caller asked for floating point value, only string is available.", false, true, true);

            return double.NaN;
        }
    }
}
