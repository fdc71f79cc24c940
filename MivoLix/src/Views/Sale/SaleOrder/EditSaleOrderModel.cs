/*
 * Edit mode of the sale-order form. It reuses AddSaleOrderModel with IsAddNew set to false, so
 * assigning OrderNumber also looks up that order in the saved sale-order XML. When the order is
 * found, its customer, dates, salesman, items, status, payment and shipping choices, description
 * and amounts are copied into the form.
 */
using System.Linq;
using Caliburn.Micro;
using BriviRen.Services;
using BriviRen.Services.SaleServices;
using BriviRen.Services.InventoryServices;
using System.ComponentModel;
using BriviRen.Common.PoS;
using MivoLix.Views.Common;
using MivoLix.Models.Sales;
using BriviRen.Framework;
using BriviRen.Common.Utils;
using BriviRen.UserCtrls.DialogHelper;
using System.Windows;
using BriviRen.ServicesInterface.MDITab;
using System.Xml.Serialization;
using System.Linq.Expressions;
 
namespace MivoLix.Views.Sale.SaleOrder
{
    internal class EditSaleOrderModel : AddSaleOrderModel
    {
 
        public EditSaleOrderModel()
        {
            // With IsAddNew false, the OrderNumber setter below performs the lookup and fill.
            IsAddNew = false;  
        }
 
        /// <summary>
        /// Declared without override, so the lookup runs only when OrderNumber is set through a
        /// reference typed as EditSaleOrderModel; the value itself is stored in the base property.
        /// </summary>
        public string OrderNumber
        {
            get { return base.OrderNumber; }
            set
            {
                base.OrderNumber = value;
                //edit saleorder
                if (!IsAddNew)
                {
                    XmlSaleOrder xmlSaleOrder = GetSaleOrders();
                    if (xmlSaleOrder != null)
                    {
                        // The first order with a matching number wins. If none matches, the form
                        // keeps its current values and only the number changes.
                        OrderInfo lstEle = xmlSaleOrder.SaleOrderList.FirstOrDefault(x => x.OrderNumber == value);
                        if (lstEle != null)
                        {
                            CustomerCode = lstEle.CustomerCode;
                            OrderDate = lstEle.CreatedDate;
                            DeliveryDate = lstEle.DeliveryDate;
                            CancelDate = lstEle.CancelDate;
                            // The salesman is matched by code in LstSalesman and becomes null when
                            // no entry has the stored code.
                            SelectedSalesman = LstSalesman.FirstOrDefault(x => x.Code == lstEle.SalesmanCode);
                            ItemsSource = new BindableCollection<ItemWrapper>(lstEle.Items);
                            // The handler is attached to the new collection, so later item
                            // additions or removals in the form reach
                            // ItemsSource_CollectionChanged.
                            ItemsSource.CollectionChanged += ItemsSource_CollectionChanged;
                            BillDiscount = lstEle.BillDiscount;
                            CustomerName = lstEle.CustomerName;
                            SelectedStatus = lstEle.Status;
                            SelectedShippingMethod = lstEle.ShippingMethod;
                            SelectedPaymentTerm = lstEle.PaymentTerm;
                            SelectedPaymentBy = lstEle.PaymentBy;
                            Description = lstEle.Description;
                            VAT = lstEle.VAT;
                            SubTotal = lstEle.Subtotal;
                            TransportFee = lstEle.TransportFee;
                            OtherFee = lstEle.OtherFee;
                            Total = lstEle.Total;
                            // After the bulk copy, the amounts, items and salesman are announced
                            // by name so bound controls refresh.
                            NotifyOfPropertyChange("BillDiscount");
                            NotifyOfPropertyChange("SubTotal");
                            NotifyOfPropertyChange("Total");
                            NotifyOfPropertyChange("ItemsSource");
                            NotifyOfPropertyChange("VAT");
                            NotifyOfPropertyChange("TransportFee");
                            NotifyOfPropertyChange("OtherFee");
                            NotifyOfPropertyChange("SelectedSalesman");
 
                        }
                    }
                }
            }
        }
 
        public void SaveClose()
        {
        }
    }
}
