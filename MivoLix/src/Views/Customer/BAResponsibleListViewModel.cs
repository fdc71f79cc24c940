/*
 * Lets the user tick staff members as BA responsible and hands the result back to whichever of
 * three customer screens opened it. Each constructor records the dispatcher and its parent, then
 * GetBAResponsibleList loads staff whose delete flag is false into selectable Person entries,
 * letting a retail-sale parent mark entries first. CheckUncheckItem toggles one entry. Close and
 * CanClose both run CheckStore, which collects the ticked staff codes; only a retail-sale parent
 * receives the codes, while the other two parents get a change notification.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using Caliburn.Micro;

using BriviRen.Framework;
using BriviRen.Services.MasterDataServices;
using BriviRen.Services.SaleServices;
using BriviRen.Services.UserServices;

using MivoLix.Models.Sales;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfCustomerService;
using DevExpress.Xpf.Core;
using BriviRen.WSProxy.WcfUserService;

namespace MivoLix.Views.Customer
{
    public class BAResponsibleListViewModel : Screen
    {
        CustomersListViewModel parent;
        EditCustomerViewModel editParent;
        CustomerForRetailViewModel addSaleParent;
        private Dispatcher _UIDispatcher;
        #region Property

        public SelectableObject<Person> SelectedBAResponsible { get; set; }
        /// <summary>
        /// BA responsible list
        /// </summary>
        public SelectableObjectList<Person> BAResponsibleList { get; set; }



        #endregion

        #region Method
        public BAResponsibleListViewModel(CustomersListViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this.parent = parent;
            this.GetBAResponsibleList();
        }
        public BAResponsibleListViewModel(EditCustomerViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this.editParent = parent;
            this.GetBAResponsibleList();
        }

        public BAResponsibleListViewModel(CustomerForRetailViewModel parent)
        {
            _UIDispatcher = Dispatcher.CurrentDispatcher;
            this.addSaleParent = parent;
            this.GetBAResponsibleList();
        }


        public void GetBAResponsibleList()
        {
            var userService = CALDAVIOUnityContainer.Current.GetInstance<IUserService>();
            // When the container yields no user service, nothing is loaded and no notification is
            // raised.
            if (userService != null)
            {
                // A new list replaces the old one on each call, so earlier ticks are dropped.
                BAResponsibleList = new SelectableObjectList<Person>();

                // deleteFlagSpecified is set to true alongside deleteFlag, because in generated
                // service proxies the Specified flag is what makes the optional value go out with
                // the request.
                staffSCO sco = new staffSCO { deleteFlag = false, deleteFlagSpecified = true };

                var availableBAResponsibleList = userService.searchStaff(sco);
                if (availableBAResponsibleList != null)
                {
                    foreach (var item in availableBAResponsibleList)
                    {
                        // For staff code S01, first name An and last name Le, Name is "An Le" and
                        // DisplayText is S01, then PoSHelper.SEPARATOR, then An Le.
                        Person person = new Person(ToStringProperty.Code);
                        person.Name = item.firstName + " " + item.lastName;
                        person.DisplayText = string.Format("{0}{1}{2}", item.staffCode, PoSHelper.SEPARATOR, person.Name);
                        person.Code = item.staffCode;
                        BAResponsibleList.Add(new SelectableObject<Person>(person, false));
                    }
                }
                // This runs after the list is filled and before the notification, so the
                // retail-sale parent can mark entries from its current code array before the view
                // reads the list.
                if (addSaleParent != null)
                {
                    addSaleParent.CheckBAResponsible(addSaleParent.BAResponsibleList, BAResponsibleList);
                }
                this.NotifyOfPropertyChange(() => BAResponsibleList);

            }
        }

        public void CheckUncheckItem(SelectableObject<Person> baResponsible)
        {
            baResponsible.Selected = !baResponsible.Selected;
            baResponsible.NotifySelectedChanged(_UIDispatcher);
            this.SelectedBAResponsible = baResponsible;
        }

        public void Close()
        {
            this.CheckStore();
            this.TryClose();
        }

        public override void CanClose(Action<bool> callback)
        {
            this.CheckStore();
            base.CanClose(callback);
        }

        private void CheckStore()
        {
            // Codes of ticked entries, in list order; the list is empty when nothing is ticked.
            var selectedCreateSKinList = new List<string>();
            foreach (var item in BAResponsibleList)
            {
                if (item.Selected)
                    selectedCreateSKinList.Add(item.Item.Code);
            }
            if (parent != null)
            {
                parent.NotifyOfPropertyChange(() => parent.BAResponsibleList);
            }
            if (editParent != null)
            {
                editParent.NotifyOfPropertyChange(() => editParent.BAResponsibleSource);
            }
            if (addSaleParent != null)
            {
                // The parent's array is replaced, not merged, so unticking an entry here removes
                // its code from the parent.
                addSaleParent.BAResponsibleList = selectedCreateSKinList.ToArray();
                addSaleParent.NotifyOfPropertyChange(() => addSaleParent.BAResponsibleList);
            }
        }
        #endregion
    }
}
