/*
 * Shows a list of stock items for the user to pick one SKU. The caller reads SKUSelected after the
 * dialog closes. DoSelect and a grid double-click close with the selection kept, while DoCancel
 * nulls both the list and the selection so the caller sees null. None of the close paths passes a
 * dialog result.
 */
using System;
using System.Collections.Generic;
using Caliburn.Micro;

using BriviRen.WSProxy.WcfInventoryService;
using BriviRen.Framework;

namespace MivoLix.Views.Sale.PoS.SelectSKU
{
    class SelectSKU_DlgModel : Screen
    {
        private List<stockItemVO> itemsSource;
        public List<stockItemVO> ItemsSource 
        {
            get
            {
                return itemsSource;
            }
            set
            {
                itemsSource = value;
                NotifyOfPropertyChange(()=> ItemsSource);
            }
        }
        public stockItemVO SKUSelected { get; set; }

        /// <summary>
        /// itemsSource is the caller's own list, and writing totalQty through the indexer compiles
        /// only for class elements. The rounding below therefore also changes the caller's items.
        /// </summary>
        public SelectSKU_DlgModel(List<stockItemVO> items)
        {
            itemsSource = items;
            //Fix issue decimal round
            for (int i = 0; i < itemsSource.Count; i++)
            {
                // Rounds each quantity to a whole number, halves to even, e.g. 3.0000 shows as 3
                // and 2.5 as 2; fractional quantities lose their fraction here.
                itemsSource[i].totalQty = Convert.ToInt32(itemsSource[i].totalQty);
            }
        }

        public void DoSelect()
        {
            this.TryClose();
        }

        public void DoCancel()
        {
            ItemsSource = null;
            SKUSelected = null;
            this.TryClose();
        }

        public void m_grid_MouseDoubleClick()
        {
            this.TryClose();
        }

    }
}
