/*
 * Base for conditions that test a list of items. It holds the item list, its selected entry, an
 * integer Expression, an isUnless flag and a total-quantity requirement. CheckTotal and
 * TotalItemQuantity are linked: turning the total check off resets the quantity to 1. Subclasses
 * fill ListItem and override SetIdentication, whose base version throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using BriviRen.Common.Promotion;
using BriviRen.Language;
using BriviRen.Promotion.Infrastructure.VO;

namespace BriviRen.Promotion.Model.Condition
{
    public class ItemBase : ConditionBase
    {
        private bool _isCheckTotal;

        public int Expression { get; set; }

        public bool CheckTotal
        {
            get
            {
                return _isCheckTotal;

            }
            set
            {
                _isCheckTotal = value;
                // Clearing the check resets the quantity to 1 before CheckTotal is announced, so a
                // quantity such as 5 cannot remain while the check is off. Turning the check on
                // keeps whatever quantity is set.
                if (!value)
                {
                    TotalItemQuantity = 1;
                }
                NotifyOfPropertyChange(() => this.CheckTotal);
            }
        }

        /// <summary>
        /// Starts at 1. This is a public field, so a direct write raises no TotalItemQuantity
        /// notification.
        /// </summary>
        public int _totalItemQuantity = 1;
        public int TotalItemQuantity
        {
            get
            {
                return _totalItemQuantity;
            }
            set
            {
                _totalItemQuantity = value;
                NotifyOfPropertyChange(() => this.TotalItemQuantity);
            }
        }
        private bool _isUnless;
        public bool isUnless
        {

            get
            {
                return _isUnless;
            }
            set
            {
                _isUnless = value;
                NotifyOfPropertyChange(() => this.isUnless);
            }
        }
        /// <summary>
        /// Starts as an empty collection, so Delete and bindings have a list before any item is
        /// added.
        /// </summary>
        protected ObservableCollection<Item> _listItem = new ObservableCollection<Item>();
        public ObservableCollection<Item> ListItem
        {
            get { return _listItem; }
            set
            {
                _listItem = value;
                NotifyOfPropertyChange(() => ListItem);
            }
        }

        public Item SelectedItem { get; set; }

        /// <summary>
        /// Removes only the bound SelectedItem. With nothing selected, the list is unchanged.
        /// </summary>
        public virtual void Delete()
        {
            if (this.SelectedItem != null)
            {
                ListItem.Remove(this.SelectedItem);
            }
        }

        public virtual string[] SetIdentication()
        {
            throw new NotSupportedException();
        }
    }
}
