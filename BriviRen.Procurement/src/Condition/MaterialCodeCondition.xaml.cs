/*
 * Holds a condition as a list of material codes entered in column A of a spreadsheet, with column
 * B showing each material's description. Headers sit in row 1 and data starts at row 2. Editing
 * column A looks up a description, checking the cache first and then a catalog search by SKU.
 * GetValue and SetValue move the rows and the combo box selection in and out through an
 * ExpandoObject with SelectIndex and Items members.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using Caliburn.Micro;
using System.Windows.Documents;
using System.Windows;
using DevExpress.Spreadsheet;
using BriviRen.Language;
using DevExpress.XtraSpreadsheet;
using BriviRen.Cache.MemCache;
using BriviRen.Common;
using BriviRen.Common.Promotion;
using BriviRen.Procurement.Condition.Base;
using BriviRen.Common.Procurement;
using System.ComponentModel.Composition;

namespace BriviRen.Procurement.Condition
{
    /// <summary>
    /// Interaction logic for MaterialCodeCondition.xaml
    /// </summary>
    public partial class MaterialCodeCondition : AbsCondition
    {
        /// <summary>
        /// Filled lazily from IoC inside GetDescription when nothing has assigned it.
        /// </summary>
        public ICache cache { get; set; }

        public DevExpress.Spreadsheet.Worksheet worksheet { get; set; }

        public MaterialCodeCondition()
        {
            InitializeComponent();
            worksheet = spreadsheet.ActiveWorksheet;
            worksheet.Cells["A1"].SetValue("Material Code");
            worksheet.Cells["B1"].SetValue("Material Description");
            worksheet.Columns["B"].Width = 450;
            // Connects edits in column A to the description lookup.
            spreadsheet.CellValueChanged += new CellValueChangedEventHandler(spreadsheet_CellValueChanged);
        }

        void spreadsheet_CellValueChanged(object sender, SpreadsheetCellEventArgs e)
        {
            // Only column A edits count. RowIndex is zero-based, so a change at RowIndex 2 (cell
            // A3) writes its description to B3.
            if (e.ColumnIndex == 0)
            {
                string itemCode = e.Value.ToString();
                // An empty code skips the lookup, so column B keeps whatever it held before.
                if (!String.IsNullOrEmpty(itemCode))
                {
                    Item item = new Item { ItemCode = itemCode };
                    worksheet.Cells["B" + (e.RowIndex + 1).ToString()].SetValue(GetDescription(item));
                }
            }           
        }

        public override void SetCondition(ConditionWrapper condition)
        {
            base.SetCondition(condition);
            // Binds the bt click through Caliburn's attach syntax to RemoveConditionSpecial, with
            // this condition's Code as its argument.
            Message.SetAttach(bt, String.Format("[Event Click] = [Action RemoveConditionSpecial('{0}')]", condition.Code));
        }

        public override dynamic GetValue()
        {
            dynamic dynamicValueItem = new ExpandoObject();
            // The member names SelectIndex and Items are the contract SetValue relies on when it
            // restores this value.
            dynamicValueItem.SelectIndex = cbx.SelectedIndex;
            dynamicValueItem.Items = new BindableCollection<Item>(GetSpreadSheetData());
            return dynamicValueItem;
        }

        public override void SetValue(object Value)
        {
            // The value must be an ExpandoObject whose Items is a BindableCollection of Item, like
            // the one GetValue returns.
            dynamic item = Value as System.Dynamic.ExpandoObject;
            cbx.SelectedIndex= item.SelectIndex;
            BindableCollection<Item> _Items =item.Items as BindableCollection<Item>;
            // Clearing the data range removes the header row too, so the headers and the column B
            // width are restored before the rows are rewritten.
            worksheet.Clear(worksheet.GetDataRange());
            worksheet.Cells["A1"].SetValue("Material Code");
            worksheet.Cells["B1"].SetValue("Material Description");
            worksheet.Columns["B"].Width = 450;
            UpdateItem(_Items.ToList());           
        }

        private void UpdateItem(List<Item> list)
        {
            if (list != null && list.Any())
            {
                // Row 1 is the header, so the first item goes to row 2 and each next item one row
                // lower.
                int index = 2;
                foreach (Item item in list)
                {
                    worksheet.Cells["A" + index.ToString()].SetValue(item.ItemCode);
                    worksheet.Cells["B" + index.ToString()].SetValue(item.ItemName);
                    index++;
                }
            }
        }

        private List<Item> GetSpreadSheetData()
        {
            // Re-reads the active worksheet so the rows come from the sheet currently shown.
            worksheet = spreadsheet.ActiveWorksheet;
            DevExpress.Spreadsheet.Range range = worksheet.GetDataRange();
            int index = 2;
            List<Item> listResult = new List<Item>();
            // Runs RowCount + 1 times from row 2. A data range of 5 rows (header plus 4) scans
            // rows 2 through 7, and rows with empty codes are skipped below.
            for (int i = 0; i <= range.RowCount; i++)
            {
                string itemCode = worksheet.Cells["A" + index.ToString()].Value.ToString();
                string itemName = worksheet.Cells["B" + index.ToString()].Value.ToString();

                // Rows with an empty code are dropped even if column B has text.
                if(!string.IsNullOrEmpty(itemCode))
                {
                    listResult.Add(new Item { ItemCode = itemCode, ItemName = itemName });
                }
                index++;
            }
            return listResult;
        }

          private string GetDescription(Item item)
          {
              string itemName = null;
              if (cache == null)
              {
                  cache = IoC.Get<ICache>();
              }
              if (cache != null)
              {
                  // A cached non-empty string for the code short-circuits the catalog search.
                  itemName = cache.Pop(item.ItemCode) as string;
                  if (String.IsNullOrEmpty(itemName))
                  {
                      // Looks up by SKU, which is what separates this control from the barcode
                      // variant.
                      var itemDetailVO = CatalogUtils.SearchItemBySku(item.ItemCode, false);
                      if (itemDetailVO != null)
                      {
                          itemName = itemDetailVO.itemNameEn;
                      }
                      else
                      {
                          // The marker is stored in column B and comes back as the ItemName when
                          // the sheet is read.
                          itemName = "Wrong Material Code";
                      }

                  }
              }

              // Returns null when no cache is available, since the catalog search only runs inside
              // that branch.
              return itemName;
          }
    }
}
