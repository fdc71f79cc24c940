/*
 * Edits an existing return sale order, reusing the form and validation of AddReturnOrderModel.
 * SelectedReturnSaleOrder must be set before LoadData, which copies its fields into the inherited
 * form properties, rebuilds the item list and loads the sale-order file. Save validates the form,
 * writes the form back into the same object and swaps it into the full list read from the
 * return-order XML file. It then rewrites that whole file, refreshes any open return-order list
 * tab, shows a success message and closes this tab.
 */
using System;
using System.Collections.Generic;
using BriviRen.ServicesInterface.MDITab;
using Caliburn.Micro;
using MivoLix.Models.Sales;
using System.ComponentModel;
using BriviRen.Common;
using Microsoft.Win32;
using BriviRen.Services;
using BriviRen.Framework;
using BriviRen.Common.PoS;
using System.Windows;
using MivoLix.Views.Common;
using System.IO;
using MivoLix.Views.Sale.Objects;
using BriviRen.Common.Utils;
using BriviRen.Services.SaleServices;
using BriviRen.Services.InventoryServices;
using BriviRen.DBEntity;
using System.Xml.Serialization;
using BriviRen.UserCtrls.DialogHelper;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Practices.EnterpriseLibrary.Logging;


namespace MivoLix.Views.Sale.SaleOrder
{
    class EditReturnOrderModel : AddReturnOrderModel, IDataErrorInfo
    {
        /// <summary>
        /// Backing field kept separate so Save can pass it by ref to GetReturnSaleOrder, which
        /// fills the edited values into this object.
        /// </summary>
        private ReturnSaleOrderVO selectedReturnSaleOrder;
        public ReturnSaleOrderVO SelectedReturnSaleOrder 
        {
            get
            {
                return selectedReturnSaleOrder;
            }
            set
            {
                selectedReturnSaleOrder = value;
                NotifyOfPropertyChange(() => SelectedReturnSaleOrder);
            }
        }
        private String str_OrderNumber;
        public String Str_OrderNumber 
        {
            get { return str_OrderNumber; }
            set 
            { 
                str_OrderNumber = value;
                NotifyOfPropertyChange(() => Str_OrderNumber);
            }
        }
        public EditReturnOrderModel()
        {
            // The application-wide "Language" resource supplies localized text; it is read once
            // here to build the tab title.
            l_xmlProvider = Application.Current.Resources["Language"] as XmlDataProvider;
            DisplayName = LanguageDOM.GetLanguageInstance(l_xmlProvider).GetLanguageByTagName("EditReturnSaleOrder");
        }
        private XmlDataProvider l_xmlProvider;
        /// <summary>
        /// Fills the form from SelectedReturnSaleOrder; if that property is still null, the first
        /// access throws and the exception is rethrown to the caller.
        /// </summary>
        public void LoadData()
        {
            try
            {
                Str_OrderNumber = SelectedReturnSaleOrder.OrderNumber;
                CustomerCode = SelectedReturnSaleOrder.CustomerCode;
                CustomerName = SelectedReturnSaleOrder.CustomerName;
                SelectedPaymentTerm = SelectedReturnSaleOrder.PaymentTerm;
                SelectedPaymentBy = SelectedReturnSaleOrder.PaymentBy;
                // The order stores only an inventory code, so the full inventory object is
                // resolved through the service container; the result depends on getInventoryByCode
                // for unknown codes.
                SelectedInventory = CALDAVIOUnityContainer.Current.GetInstance<ISSMInventoryService>().getInventoryByCode(SelectedReturnSaleOrder.InventoryCode);
                Deadline = SelectedReturnSaleOrder.Deadline;
                ClaimAmount = SelectedReturnSaleOrder.ClaimAmount;
                PromptPaymentAmount = SelectedReturnSaleOrder.PromptPaymentAmount;
                TotalPaymentAmount = SelectedReturnSaleOrder.TotalPaymentAmount;
                RemainingAmount = SelectedReturnSaleOrder.RemainingAmount;
                // A fresh collection is created instead of clearing the old one, so the bound grid
                // receives a new ItemsSource that holds exactly the order's items.
                ListReturnItems = new BindableCollection<ItemWrapper>();
                ListReturnItems.AddRange(SelectedReturnSaleOrder.Items);
                LoadSaleOrderFile();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
 
        /// <summary>
        /// Writes the edited order back into the return-order XML file and closes the tab; nothing
        /// is written when validation reports an error.
        /// </summary>
        public void Save()
        {
            try
            {
                // The validate flag is switched on only around Revalidate, so the error checks
                // that read it report errors during this explicit pass and stay quiet during
                // ordinary editing.
                validate = true;
                Revalidate();
                validate = false;
                if (!hasError)
                {
                    GetReturnSaleOrder(ref selectedReturnSaleOrder);
                    List<ReturnSaleOrderVO> listReturnSaleOrder = LoadReturnSaleOrderFile();
                    // Stored orders are matched on ReceiptNo. If no stored order has the same
                    // ReceiptNo, the list is serialized back unchanged and the edit is not added.
                    foreach (ReturnSaleOrderVO returnSaleOrder in listReturnSaleOrder)
                    {
                        if (returnSaleOrder.ReceiptNo.Equals(SelectedReturnSaleOrder.ReceiptNo))
                        {
                            // Changing the list inside the foreach would make the next iteration
                            // throw, so the loop breaks right after the swap. The edited order is
                            // appended, so it moves to the end of the file.
                            listReturnSaleOrder.Remove(returnSaleOrder);
                            listReturnSaleOrder.Add(SelectedReturnSaleOrder);
                            break;
                        }
                    }
                    ReturnSaleOrderXml returnSaleOrderXml = new ReturnSaleOrderXml();
                    returnSaleOrderXml.ListReturnSaleOrder = listReturnSaleOrder;
                    // FileMode.Create truncates or creates the file, so the serialized list fully
                    // replaces the previous contents.
                    FileStream fileStream = new FileStream(xmlReturnSaleOrderPath, FileMode.Create);
                    XmlSerializer serializerSaleOrderXml = new XmlSerializer(typeof(ReturnSaleOrderXml));
                    serializerSaleOrderXml.Serialize(fileStream, returnSaleOrderXml);
                    fileStream.Close();
                    // Reloads the list tab only if one is open, so it shows the saved values
                    // without being reopened.
                    ReturnOrderListModel returnOrderListModel = base.MainView.GetMDIView<ReturnOrderListModel>();
                    if (returnOrderListModel != null)
                    {
                        returnOrderListModel.LoadReturnSaleOrderFile();
                    }
                    DialogHelper.ShowInformationMessage(LanguageResource.DataSavedSuccess);
                    this.TryClose();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
