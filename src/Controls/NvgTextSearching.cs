/*
 * A search panel that selects the rows of a report grid whose cell text contains the typed text.
 * Pressing Enter in the text box and clicking the Search button both call Search with the state of
 * the three check boxes. The grid comes from the second constructor and is released on dispose.
 * Search optionally clears the old selection, selects the matching rows, then gives the grid
 * focus.
 */
using QUADATO.Harness.Common;
using QUADATO.Harness.Primitives.Grids.FlexGrid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QUADATO.Harness.Report.Controls
{
    public class NvgTextSearching : UserControl
    {
        private FlexFlexGrid _reportGrid;

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblTextSearching;
        private DevComponents.DotNetBar.ButtonX btnSearch;
        private DevComponents.DotNetBar.Controls.TextBoxX txtTextSearch;
        private DevComponents.DotNetBar.Controls.CheckBoxX chFindAllOccurrences;
        private DevComponents.DotNetBar.Controls.CheckBoxX chAddToSelected;
        private DevComponents.DotNetBar.Controls.CheckBoxX chCaseSensitive;
        private QUADATO.Harness.Common.LrsSystem.LangRes langRes1;

        public NvgTextSearching()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Runs the component setup through this() before storing the grid that Search scans.
        /// </summary>
        public NvgTextSearching(FlexFlexGrid reportGrid) : this()
        {
            _reportGrid = reportGrid;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        private void txtTextSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The find-all box is inverted, so unchecked means only the first match is
                // selected.
                Search(txtTextSearch.Text, chAddToSelected.Checked, !chFindAllOccurrences.Checked, chCaseSensitive.Checked);
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search(txtTextSearch.Text, chAddToSelected.Checked, !chFindAllOccurrences.Checked, chCaseSensitive.Checked);
        }

        private void Search(string searchedText, bool addToSelection, bool firstOnly, bool caseSensitive)
        {
            List<int> matchingRows = new List<int>();
            Dictionary<int, int> gridMatch = new Dictionary<int, int>();

            // An empty query returns before any row is deselected, so the current selection stays.
            if (searchedText == string.Empty)
            {
                return;
            }

            // Row 0 and column 0 are never searched. Without addToSelection every scanned row is
            // deselected, matched or not.
            for (int rowNum = 1; rowNum < _reportGrid.Rows.Count; rowNum++)
            {
                if (!addToSelection)
                {
                    _reportGrid.Rows[rowNum].Selected = false;
                }

                for (int colNum = 1; colNum < _reportGrid.Cols.Count; colNum++)
                {
                    // Null cells are skipped, and any other value is compared through its ToString
                    // text.
                    if (_reportGrid[rowNum, colNum] != null)
                    {
                        string reportGridItemText = _reportGrid[rowNum, colNum].ToString();

                        
                        // && binds tighter than ||, so exactly one branch applies. The
                        // case-insensitive branch compares lowercased copies, so "Wire" matches
                        // the query "WI".
                        if (
                            !caseSensitive && reportGridItemText.ToLower().Contains(searchedText.ToLower()) 
                            ||
                            caseSensitive && reportGridItemText.Contains(searchedText)
                            )
                        {
                            gridMatch.Add(rowNum, colNum);
                            matchingRows.Add(rowNum);
                            // Stopping at the first matching column adds each row once, which
                            // keeps the gridMatch keys unique.
                            break;
                        }
                    }
                }
            }

            // Rows are selected in ascending order. With firstOnly, matches in rows 3 and 7 select
            // only row 3.
            foreach (int rowId in matchingRows)
            {
                _reportGrid.Rows[rowId].Selected = true;

                if (firstOnly)
                {
                    break;
                }
            }

            // Moves focus to the grid so the new selection is visible.
            _reportGrid.Select();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Drops the grid reference only after the owned components are disposed.
            _reportGrid = null;

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblTextSearching = new DevComponents.DotNetBar.LabelX();
            this.btnSearch = new DevComponents.DotNetBar.ButtonX();
            this.txtTextSearch = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.chFindAllOccurrences = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chAddToSelected = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.chCaseSensitive = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.langRes1 = new QUADATO.Harness.Common.LrsSystem.LangRes(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTextSearching
            // 
            this.lblTextSearching.AutoSize = true;
            this.langRes1.SetLRSable(this.lblTextSearching, QUADATO.Harness.Common.LrsSystem.LRSOption.Auto);
            this.lblTextSearching.Location = new System.Drawing.Point(8, 9);
            this.lblTextSearching.Name = "lblTextSearching";
            this.lblTextSearching.Size = new System.Drawing.Size(56, 15);
            this.lblTextSearching.TabIndex = 0;
            this.lblTextSearching.Text = "Search for:";
            // 
            // btnSearch
            // 
            this.btnSearch.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
            this.btnSearch.Location = new System.Drawing.Point(131, 142);
            this.langRes1.SetLRSable(this.btnSearch, QUADATO.Harness.Common.LrsSystem.LRSOption.Auto);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(76, 24);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtTextSearch
            // 
            this.txtTextSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txtTextSearch.Border.Class = "TextBoxBorder";
            this.langRes1.SetLRSable(this.txtTextSearch, QUADATO.Harness.Common.LrsSystem.LRSOption.Fixed);
            this.txtTextSearch.Location = new System.Drawing.Point(11, 32);
            this.txtTextSearch.Name = "txtTextSearch";
            this.txtTextSearch.Size = new System.Drawing.Size(196, 20);
            this.txtTextSearch.TabIndex = 1;
            this.txtTextSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTextSearch_KeyDown);
            // 
            // chFindAllOccurrences
            // 
            this.chFindAllOccurrences.AutoSize = true;
            this.chFindAllOccurrences.Location = new System.Drawing.Point(11, 89);
            this.langRes1.SetLRSable(this.chFindAllOccurrences, QUADATO.Harness.Common.LrsSystem.LRSOption.Auto);
            this.chFindAllOccurrences.Name = "chFindAllOccurrences";
            this.chFindAllOccurrences.Size = new System.Drawing.Size(124, 15);
            this.chFindAllOccurrences.TabIndex = 3;
            this.chFindAllOccurrences.Text = "Find All Occurrences";
            // 
            // chAddToSelected
            // 
            this.chAddToSelected.AutoSize = true;
            this.chAddToSelected.Location = new System.Drawing.Point(11, 114);
            this.langRes1.SetLRSable(this.chAddToSelected, QUADATO.Harness.Common.LrsSystem.LRSOption.Auto);
            this.chAddToSelected.Name = "chAddToSelected";
            this.chAddToSelected.Size = new System.Drawing.Size(103, 15);
            this.chAddToSelected.TabIndex = 4;
            this.chAddToSelected.Text = "Add To Selected";
            // 
            // chCaseSensitive
            // 
            this.chCaseSensitive.AutoSize = true;
            this.chCaseSensitive.Location = new System.Drawing.Point(11, 64);
            this.langRes1.SetLRSable(this.chCaseSensitive, QUADATO.Harness.Common.LrsSystem.LRSOption.Auto);
            this.chCaseSensitive.Name = "chCaseSensitive";
            this.chCaseSensitive.Size = new System.Drawing.Size(93, 15);
            this.chCaseSensitive.TabIndex = 2;
            this.chCaseSensitive.Text = "Case sensitive";
            // 
            // langRes1
            // 
            this.langRes1.ControlClass = "NvgTextSearching";
            this.langRes1.Namespace = "Report";
            this.langRes1.Parent = this;
            // 
            // NvgTextSearching
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chCaseSensitive);
            this.Controls.Add(this.chAddToSelected);
            this.Controls.Add(this.chFindAllOccurrences);
            this.Controls.Add(this.txtTextSearch);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.lblTextSearching);
            this.langRes1.SetLRSable(this, QUADATO.Harness.Common.LrsSystem.LRSOption.Auto);
            this.Name = "NvgTextSearching";
            this.Size = new System.Drawing.Size(216, 176);
            ((System.ComponentModel.ISupportInitialize)(this.langRes1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
