/*
 * Reorders report rows so that each accessory stays directly beneath the row it belongs to, while
 * rows that share a parent are sorted by a chosen column. Both public overloads wrap their input
 * in ISortableAccessoryItem adapters and pass them to DoInnerSort. DoInnerSort builds a tree with
 * CreateSortableStructure and AddAccessories, sorts each level with Sort, puts the others row at
 * the end the order calls for, and flattens the tree back into a list. The tree is built fresh for
 * each call.
 */
using C1.Win.C1FlexGrid;
using QUADATO.Harness.AppCore.Interfaces;
using QUADATO.Harness.Common.Extensions;
using QUADATO.Harness.ProjectCore.Report;
using QUADATO.Harness.ProjectCore.Reports;
using QUADATO.Harness.ProjectCore.Reports.Formaters;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Report.Binders
{
	public class AccessoryReportComparer : IAccessoryReportComparer
	{
		/// <summary>
		/// Lets List.Sort order tree nodes by passing the wrapped items to the column-based
		/// comparer.
		/// </summary>
		private class AccessoryReportItemComparer : IComparer<AccessoryReportItem>
		{
			private ISortableAccessoryItemComparer _itemComparer;

			public AccessoryReportItemComparer(ISortableAccessoryItemComparer itemComparer)
			{
				_itemComparer = itemComparer;
			}

			public int Compare(AccessoryReportItem x, AccessoryReportItem y)
			{
				return _itemComparer.Compare(x.Item, y.Item);
			}
		}

		/// <summary>
		/// Tree node holding one row and the accessory nodes attached beneath it.
		/// </summary>
		private class AccessoryReportItem
		{
			private ISortableAccessoryItem _item;

			private List<AccessoryReportItem> _accessories;

			public ISortableAccessoryItem Item => _item;

			public List<AccessoryReportItem> Accessories => _accessories;

			public AccessoryReportItem(ISortableAccessoryItem item)
			{
				_item = item;
				_accessories = new List<AccessoryReportItem>();
			}

			public override string ToString()
			{
				if (_item is TableRowSortable tableRowSortable)
				{
					return tableRowSortable.ID;
				}
				return base.ToString();
			}

			public AccessoryReportItem AddAccessory(ISortableAccessoryItem accessoryItem)
			{
				AccessoryReportItem accessoryReportItem = new AccessoryReportItem(accessoryItem);
				_accessories.Add(accessoryReportItem);
				return accessoryReportItem;
			}
		}

		private List<ISortableAccessoryItem> DoInnerSort(List<ISortableAccessoryItem> rowsToSort, ReportFormater reportFormater, SortFlags order, int colNumber, string colName)
		{
			List<AccessoryReportItem> report = CreateSortableStructure(rowsToSort);
			AccessoryReportItemComparer comparer = new AccessoryReportItemComparer(new ISortableAccessoryItemComparer(reportFormater, order, colNumber, colName));
			// The others row is taken out before the top level is sorted; when there is none,
			// Remove(null) leaves the list unchanged.
			AccessoryReportItem othersRow = report.FirstOrDefault((AccessoryReportItem item) => item.Item.IsRowOthers);
			report.Remove(othersRow);
			Sort(report, rowsToSort.Count, comparer);
			if (othersRow != null)
			{
				// Sorting a one-element list keeps the others row in place but still sorts all its
				// descendants level by level.
				Sort(new List<AccessoryReportItem>
				{
					othersRow
				}, rowsToSort.Count / 2, comparer);
				// For example, with Descending the others row ends up at index 0, and with
				// Ascending it is appended last.
				if (order == SortFlags.Descending)
				{
					report.Insert(0, othersRow);
				}
				else
				{
					report.Add(othersRow);
				}
			}
			return FlattenStructure(report);
		}

		public List<string[]> SortAccessoryReport(List<string[]> items, SortOrder order, string sortColumnName, int sortColumnIndex, int partOfColumnIndex, int nameColumnIndex, int quantityColumnIndex = -1)
		{
			ReportFormater reportFormater = new ReportFormaterAccessories();
			reportFormater.SortColumnName = sortColumnName;
			List<ISortableAccessoryItem> rowsToSort = items.Select((string[] item) => new TableRowSortable(item, partOfColumnIndex, nameColumnIndex, quantityColumnIndex)).ToList<ISortableAccessoryItem>();
			// Any order other than Ascending, None included, sorts descending.
			SortFlags sortFlags = ((order == SortOrder.Ascending) ? SortFlags.Ascending : SortFlags.Descending);
			// TableRowSortable keeps the original string array in Row, so the result is mapped
			// back to the caller's arrays.
			return DoInnerSort(rowsToSort, reportFormater, sortFlags, sortColumnIndex, sortColumnName).Cast<TableRowSortable>().Select((TableRowSortable row) => row.Row)
				.ToList();
		}

		public List<BaseReportEntry> SortAccessoryReport(List<Row> rowsToSort, ReportFormater reportFormater, SortOrder order, int colNumber, string columnName)
		{
			SortFlags sortFlags = ((order == SortOrder.Ascending) ? SortFlags.Ascending : SortFlags.Descending);
			List<ISortableAccessoryItem> sortableRows = rowsToSort.Select((Row row) => new AccessorySortableRow(row)).ToList<ISortableAccessoryItem>();
			return (from row in DoInnerSort(sortableRows, reportFormater, sortFlags, colNumber, columnName).Cast<AccessorySortableRow>().ToList()
				select row.ReportEntry).ToList();
		}

		/// <summary>
		/// Scans the remaining rows from the start. An others row, or a row without MasterID,
		/// becomes a top-level node, and the latter collects its accessories at once through
		/// AddAccessories. Rows still waiting for their master are skipped. After each removal
		/// index resets to 0, so a row listed before its master is picked up on a later pass.
		/// </summary>
		private List<AccessoryReportItem> CreateSortableStructure(List<ISortableAccessoryItem> rowsToSort)
		{
			List<ISortableAccessoryItem> remaining = new List<ISortableAccessoryItem>(rowsToSort);
			List<AccessoryReportItem> result = new List<AccessoryReportItem>();
			int index = 0;
			AccessoryReportItem othersItem = null;
			while (remaining.Any() && index < remaining.Count)
			{
				ISortableAccessoryItem sortableAccessoryItem = remaining[index];
				if (sortableAccessoryItem.IsRowOthers)
				{
					result.Add(new AccessoryReportItem(remaining[index]));
					othersItem = result.Last();
					remaining.RemoveAt(index);
					index = 0;
				}
				else if (sortableAccessoryItem.MasterID.IsNullOrEmpty())
				{
					result.Add(new AccessoryReportItem(remaining[index]));
					remaining.RemoveAt(index);
					AddAccessories(remaining, sortableAccessoryItem, result.Last());
					index = 0;
				}
				else
				{
					index++;
				}
			}
			// Rows whose master was never found are attached beneath the others row, if one
			// exists.
			if (othersItem != null && remaining.Any())
			{
				AddAccessories(remaining, othersItem.Item, othersItem);
			}
			return result;
		}

		/// <summary>
		/// Depth-first pre-order, so each parent is followed by its whole subtree before the next
		/// sibling, e.g. A, A1, A1a, then B.
		/// </summary>
		private List<ISortableAccessoryItem> FlattenStructure(List<AccessoryReportItem> topLevel)
		{
			List<ISortableAccessoryItem> flatList = new List<ISortableAccessoryItem>();
			foreach (AccessoryReportItem item in topLevel)
			{
				flatList.Add(item.Item);
				Recurse(item, flatList);
			}
			return flatList;
			void Recurse(AccessoryReportItem parent, List<ISortableAccessoryItem> addHere)
			{
				foreach (AccessoryReportItem accessory in parent.Accessories)
				{
					addHere.Add(accessory.Item);
					Recurse(accessory, addHere);
				}
			}
		}

		/// <summary>
		/// Moves each row of source that belongs to master under masterInStructure, and recurses so
		/// each accessory collects its own accessories first. A row matches when its MasterID is
		/// non-empty and ends with master.ID, e.g. "P-12" matches "12"; under the others row any
		/// non-empty MasterID matches. Matched rows are removed from source, so no row is attached
		/// twice.
		/// </summary>
		private void AddAccessories(List<ISortableAccessoryItem> source, ISortableAccessoryItem master, AccessoryReportItem masterInStructure)
		{
			bool scanning = true;
			int index = 0;
			while (scanning && index < source.Count)
			{
				scanning = false;
				if (index < source.Count)
				{
					ISortableAccessoryItem sortableAccessoryItem = source[index];
					string masterID = source[index].MasterID;
					if (masterID == null || masterID.Length <= 0 || (!masterID.EndsWith(master.ID) && !master.IsRowOthers))
					{
						index++;
						scanning = true;
						continue;
					}
					AccessoryReportItem accessoryInStructure = masterInStructure.AddAccessory(sortableAccessoryItem);
					source.RemoveAt(index);
					AddAccessories(source, sortableAccessoryItem, accessoryInStructure);
					scanning = true;
					index = 0;
				}
			}
		}

		/// <summary>
		/// Sorts the top level, then every accessory list one level at a time, so rows are only
		/// reordered among siblings. numberOfElements only sets the initial capacity.
		/// </summary>
		private void Sort(List<AccessoryReportItem> report, int numberOfElements, AccessoryReportItemComparer comparer)
		{
			report.Sort(comparer);
			List<List<AccessoryReportItem>> level = new List<List<AccessoryReportItem>>(numberOfElements);
			level.AddRange(report.Select((AccessoryReportItem topLevelItem) => topLevelItem.Accessories));
			while (level.Any())
			{
				foreach (List<AccessoryReportItem> accessoryList in level)
				{
					accessoryList.Sort(comparer);
				}
				// The next level is the children lists of the nodes just sorted; the loop ends
				// once every list in a level is empty.
				level = level.SelectMany((List<AccessoryReportItem> accessories) => accessories.Select((AccessoryReportItem acc) => acc.Accessories)).ToList();
			}
		}
	}
}
