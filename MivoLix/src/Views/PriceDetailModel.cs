/*
 * Lists price codes from the catalog service for a tab, loading them as soon as the model is
 * constructed. LoadPriceDetail clears PriceCodeList, runs the search with SearchCondition capped
 * at 25 results and refills the list. When the condition carries a sku filter, its like pattern is
 * echoed into PriceCode for the view.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using Microsoft.Win32;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using BriviRen.Framework;
using BriviRen.ServicesInterface.MDITab;
using BriviRen.Services.InventoryServices;
using BriviRen.Services.MasterDataServices;
using BriviRen.UserCtrls.DialogHelper;
using Caliburn.Micro;
using BriviRen.Services.CatalogServices;
using BriviRen.WSProxy.WcfCatalogService;

namespace MivoLix.Views
{
    /// <summary>
    /// PriceDetailModel
    /// </summary>
    public class PriceDetailModel : MDITabViewBase<ICatalogService>
    {
        #region Fields

        private string _priceCode;
        private BindableCollection<priceVO> _priceCodeList;
        /// <summary>
        /// Starts non-null, so the constructor's first load runs with a fresh condition.
        /// </summary>
        private priceSCO _searchCondition = new priceSCO();
        public string PriceCode
        {
            get { return _priceCode; }
            set
            {
                _priceCode = value;
                NotifyOfPropertyChange(() => PriceCode); ;
            }
        }
        /// <summary>
        /// Replacing the condition raises no change notification; LoadPriceDetail reads whatever
        /// instance is current when it runs.
        /// </summary>
        public priceSCO SearchCondition
        {
            get { return _searchCondition; }
            set { _searchCondition = value;}
        }

        /// <summary>
        /// Shown only when the terminal's division is exactly "VALVORIA"; the comparison is
        /// case-sensitive.
        /// </summary>
        public Visibility IsVALVORIADivision
        {
            get
            {
                if (Config.GetInstance.Terminal.Division.Equals("VALVORIA"))
                {
                    return Visibility.Visible;
                }
                return Visibility.Collapsed;
            }
        }
        
        public BindableCollection<priceVO> PriceCodeList
        {
            get
            {
                return _priceCodeList;
            }
            set
            {
                _priceCodeList = value;
                this.NotifyOfPropertyChange(() => PriceCodeList);
            }
        }


        #endregion
        /// <summary>
        /// The load runs inside the constructor, so the service call happens at creation, and any
        /// exception from it reaches whatever creates this model.
        /// </summary>
        public PriceDetailModel()
        {
            PriceCodeList = new BindableCollection<priceVO>();          
            LoadPriceDetail();
        }
        public void LoadPriceDetail()
        {         
         
            // Clearing first makes a repeated call replace the list rather than append to it.
            PriceCodeList.Clear();

            if (SearchCondition == null)
            {
                SearchCondition = new priceSCO();
            }
            // Set on every call, overwriting any other maxResult a caller put on the condition, so
            // at most 25 codes are requested.
            SearchCondition.maxResult = 25;
            priceVO[] listAllPriceCodes = dataService.SearchPriceCode(SearchCondition);
            // A null reply leaves the list empty.
            if (listAllPriceCodes != null)
                PriceCodeList.AddRange(listAllPriceCodes);
            // PriceCode is updated only when a sku condition exists; otherwise it keeps its
            // earlier value.
            if (SearchCondition.sku != null)
            {
                PriceCode = SearchCondition.sku.like;
            }
             
        }

    }
}
