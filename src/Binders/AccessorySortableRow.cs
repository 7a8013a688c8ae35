/*
 * Adapts a grid Row to ISortableAccessoryItem by reading the BaseReportEntry extracted from the
 * row on every call. When the row holds no entry, each member falls back to null, NaN, U_NONE or
 * false. Such a row therefore has no master link and is never treated as the others row.
 */
using C1.Win.C1FlexGrid;
using QUADATO.Harness.Common;
using QUADATO.Harness.ProjectCore;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;

namespace QUADATO.Harness.Report.Binders
{
	public class AccessorySortableRow : ISortableAccessoryItem
	{
		private Row _row;

		public UNIT_CLASS GetUnitClass(string columnName)
		{
			if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
			{
				return baseReportEntry.GetUnitClass(columnName);
			}
			return UNIT_CLASS.U_NONE;
		}

		public string GetStringValueByColumnName(string columnName)
		{
			if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
			{
				return baseReportEntry.GetStringValueByColumnName(columnName);
			}
			return null;
		}

		public double GetFloatingPointValueByColumnName(string columnName)
		{
			if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
			{
				return baseReportEntry.GetFloatingPointValueByColumnName(columnName);
			}
			// Without an entry NaN is returned rather than zero, so a missing value is not
			// mistaken for a real 0.
			return double.NaN;
		}

		public bool GetByColumnName => true;

		public string MasterID
		{
			get
			{
				if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
				{
					return baseReportEntry.MasterID;
				}
				return null;
			}
		}

		/// <summary>
		/// OrigID is the value that AccessoryReportComparer matches against the end of each
		/// accessory's MasterID.
		/// </summary>
		public string ID
		{
			get
			{
				if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
				{
					return baseReportEntry.OrigID;
				}
				return null;
			}
		}

		/// <summary>
		/// Only rows whose original occurrence type is Others count as the others row, which the
		/// comparer keeps at one end of the list.
		/// </summary>
		public bool IsRowOthers
		{
			get
			{
				if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
				{
					return baseReportEntry.OrigOccType == OccurrenceType.Others;
				}
				return false;
			}
		}

		public BaseReportEntry ReportEntry => _row.ExtractRowReportEntry();

		public AccessorySortableRow(Row row)
		{
			_row = row;
		}

		public string GetStringValueByColumnIndex(int columnIndex)
		{
			if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
			{
				return baseReportEntry.GetStringValueByColumnIndex(columnIndex);
			}
			return null;
		}

		public double GetFloatingPointValueByColumnIndex(int columnIndex)
		{
			if (_row.ExtractRowReportEntry() is BaseReportEntry baseReportEntry)
			{
				return baseReportEntry.GetFloatingPointValueByColumnIndex(columnIndex);
			}
			return double.NaN;
		}
	}
}
