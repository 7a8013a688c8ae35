// Stand-in for the host application's FlexFlexGrid (the C1 grid with the host's look, clipboard and export helpers), written from the module's calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using ClosedXML.Excel;

namespace QUADATO.Harness.Primitives.Grids.FlexGrid
{
    public class FlexFlexGrid : C1FlexGrid
    {
        private static readonly Color Alternate = Color.FromArgb(240, 244, 250);
        private bool _doNotUseAlternate;

        public FlexFlexGrid() { AlternateBackColor = Alternate; }

        public bool AllowDeselect { get; set; }
        public bool IsControlInvalid { get; set; }
        public bool DoNotUseAlternate
        {
            get => _doNotUseAlternate;
            set
            {
                _doNotUseAlternate = value;
                AlternateBackColor = value ? Color.Empty : Alternate;
                Invalidate(true);
            }
        }

        public event EventHandler HeaderRightClick;

        protected override void OnHeaderRightClick(int col) => HeaderRightClick?.Invoke(this, EventArgs.Empty);

        // A click below the last row clears the selection.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            HitTest(e.Location, out int row, out _);
            if (AllowDeselect && row < 0 && GetSelectedRows().Any())
            {
                DeselectAll();
            }
        }

        public void Load2007Style()
        {
            HeaderBackColor = Color.FromArgb(221, 231, 243);
            SelectedBackColor = Color.FromArgb(255, 213, 141);
            SelectedForeColor = SystemColors.ControlText;
            Invalidate(true);
        }

        public void ScaleRows()
        {
            Rows.DefaultSize = Math.Max(Rows.DefaultSize, TextRenderer.MeasureText("Ag", Font).Height + 4);
        }

        // Rows from 'first' on, non-fixed columns, as cell texts.
        private IEnumerable<string[]> Table(int first) =>
            Rows.Skip(first).Select(r => Cols.Where(c => c.Index >= Cols.Fixed).Select(c => r[c.Index]?.ToString() ?? "").ToArray());

        public void CopySelectionToClipboard(bool withHeaders)
        {
            var lines = (withHeaders ? Table(0).Take(1) : Enumerable.Empty<string[]>())
                .Concat(GetSelectedRows().Select(r => Table(r.Index).First()));
            Clipboard.SetText(string.Join(Environment.NewLine, lines.Select(l => string.Join("\t", l))));
        }

        public void ExportGridContentToTXT(string file, bool quote, string separator, int n, bool headers)
        {
            var lines = (headers ? Table(0).Take(1) : Enumerable.Empty<string[]>()).Concat(Table(Rows.Fixed));
            File.WriteAllLines(file, lines.Select(l => string.Join(separator, l.Select(v => Field(v, separator, quote)))));
        }

        // A field in double quotes, inner quotes doubled, when 'quote' is set or it holds the separator,
        // a double quote or a line break; otherwise as it is.
        private static string Field(string value, string separator, bool quote)
        {
            bool special = value.Contains(separator) || value.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0;
            if (!quote && !special)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        public void ExportGridDataToXLSX(string file, bool b, int n, bool headers, string sheetName)
        {
            using (var wb = new XLWorkbook())
            {
                var ws = wb.Worksheets.Add(SheetName(sheetName));
                int r = 1;
                foreach (var line in Table(Rows.Fixed))
                {
                    for (int c = 0; c < line.Length; c++)
                    {
                        ws.Cell(r, c + 1).SetValue(line[c]);
                    }
                    r++;
                }
                wb.SaveAs(file);
            }
        }

        // A sheet name ClosedXML accepts: none of : \ / ? * [ ], at most 31 characters,
        // no apostrophe at either end, not blank.
        private static string SheetName(string name)
        {
            var chars = (name ?? "").Select(ch => ":\\/?*[]".IndexOf(ch) < 0 ? ch : '_').Take(31).ToArray();
            string sheet = new string(chars).Trim('\'');
            return string.IsNullOrWhiteSpace(sheet) ? "Sheet1" : sheet;
        }
    }
}
