/*
 * Holds a reminder being edited and converts it to and from the reminder service's reminderVO.
 * Staffs and Inventories are untyped lists: going out, each element of the expected type becomes
 * one destination entry tagged with a staff or counter group and carrying its code; coming in,
 * destination codes are matched back against staff and inventory lists supplied by the caller.
 * Property setters raise change notifications, while CreatedBy and Channel are plain fields copied
 * straight out. Validation uses the same first-error indexer rule as GoodsReceiptDTO.
 */
using Caliburn.Micro;
using BriviRen.Framework;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BriviRen.Transformer.Reminder
{
    public class ReminderDTO : PropertyChangedBase, IDataErrorInfo
    {
        private IList _staffs;
        private IList _inventories;
        private DateTime _sendDate;
        private string _message;
        private DateTime _createdDate;
        /// <summary>
        /// Plain fields, so changes raise no notification; they are copied into the outgoing object
        /// unchanged.
        /// </summary>
        public string CreatedBy;
        public string Channel;

        public IList Staffs
        {
            get { return _staffs; }
            set
            {
                _staffs = value;
                NotifyOfPropertyChange(() => Staffs);
            }
        }

        public IList Inventories
        {
            get { return _inventories; }
            set
            {
                _inventories = value;
                NotifyOfPropertyChange(() => Inventories);
            }
        }

        public DateTime SendDate
        {
            get { return _sendDate; }
            set
            {
                _sendDate = value;
                NotifyOfPropertyChange(() => SendDate);
            }
        }

        public string Message
        {
            get { return _message; }
            set
            {
                _message = value;
                NotifyOfPropertyChange(() => Message);
            }
        }

        public DateTime CreatedDate
        {
            get { return _createdDate; }
            set
            {
                _createdDate = value;
                NotifyOfPropertyChange(() => CreatedDate);
            }
        }

        public WSProxy.WcfReminderService.reminderVO ConvertToReminderVO()
        {
            var vo = new WSProxy.WcfReminderService.reminderVO();

            vo.startDate = SendDate;
            vo.startDateSpecified = true;
            // Only the start date is sent; endDate is flagged as not specified, so it is left out
            // when the object is serialized.
            vo.endDateSpecified = false;
            vo.createdBy = CreatedBy;
            vo.channel = this.Channel;

            List<WSProxy.WcfReminderService.reminderDestinationVO> destinationList = new List<WSProxy.WcfReminderService.reminderDestinationVO>();

            // Elements that are not staffVO are skipped. Staff destinations are added before
            // inventory ones, so two staff and one inventory give three entries in that order.
            if (this.Staffs != null && this.Staffs.Count > 0)
            {
                foreach (var item in this.Staffs)
                {
                    if (item is WSProxy.WcfUserService.staffVO)
                    {
                        var detailVO = new WSProxy.WcfReminderService.reminderDestinationVO();

                        detailVO.reminderGroup = 
                            ConstantReminder.ReminderGroupStaff;

                        detailVO.reminderGroupValue = (item as WSProxy.WcfUserService.staffVO).staffCode;
                        detailVO.statusSpecified = true;

                        destinationList.Add(detailVO);
                    }
                }
            }

            if (this.Inventories != null && this.Inventories.Count > 0)
            {
                foreach (var item in this.Inventories)
                {
                    // Same rule as the staff loop, using inventoryCode as the value under the
                    // counter group.
                    if (item is WSProxy.WcfInventoryService.inventoryVO)
                    {
                        var detailVO = new WSProxy.WcfReminderService.reminderDestinationVO();
                        
                        detailVO.reminderGroup =
                            ConstantReminder.ReminderGroupCounter;
                        
                        detailVO.reminderGroupValue = (item as WSProxy.WcfInventoryService.inventoryVO).inventoryCode;
                        detailVO.statusSpecified = true;
                        destinationList.Add(detailVO);
                    }
                }
            }

            vo.destinationVOs = destinationList.ToArray();

            return vo;
        }

        /// <summary>
        /// With null or empty destinationVOs, Staffs and Inventories keep their current values.
        /// Otherwise each is replaced by the entries of the supplied list whose code appears in a
        /// matching destination, kept in the supplied list's order; codes with no match are
        /// dropped, and a group with no destinations yields an empty list.
        /// </summary>
        public void GetDataFromReminderVO(WSProxy.WcfReminderService.reminderVO vo,
            List<WSProxy.WcfUserService.staffVO> staffList, 
            List<WSProxy.WcfInventoryService.inventoryVO> inventoryList)
        {
            this.CreatedDate = vo.createdDate;
            this.SendDate = vo.startDate;
            this.Message = vo.Message;

            if (vo.destinationVOs != null && vo.destinationVOs.Count() > 0)
            {
                var staffDs = vo.destinationVOs.Where(x => x.reminderGroup.Equals(ConstantReminder.ReminderGroupStaff)).ToList();
                
                var counterDs = vo.destinationVOs.Where(x => x.reminderGroup.Equals(ConstantReminder.ReminderGroupCounter)).ToList();

                if (staffDs != null)
                {
                    // Matching is by code equality: destinations "S1" and "S9" against a staff
                    // list holding S1 and S2 give just S1.
                    this.Staffs = staffList.Where(x => staffDs.Select(y => y.reminderGroupValue).Contains(x.staffCode)).ToList<WSProxy.WcfUserService.staffVO>();
                }
                if (counterDs != null)
                {
                    this.Inventories = inventoryList.Where(x => counterDs.Select(y => y.reminderGroupValue).Contains(x.inventoryCode)).ToList<WSProxy.WcfInventoryService.inventoryVO>();
                }
            }
        }
        public string FistError { get { return _error; } set { _error = value; } }
        public delegate string GetErrorDelegate(ReminderDTO sender, string PropertyName);
        public GetErrorDelegate OnGetError;
        #region IDataErrorInfo Members

        private string _error = null, _propertyError = null;
        public string Error
        {

            get { return null; }
        }

        /// <summary>
        /// Follows the same rule as GoodsReceiptDTO's indexer: the first property to return an
        /// error keeps it in FistError until that same property is checked again.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (OnGetError != null)
                    result = OnGetError(this, columnName);

                if (_error != null)
                {
                    if (columnName.Equals(_propertyError))
                    {
                        _error = result;
                        _propertyError = columnName;
                    }

                }
                else
                {
                    _error = result;
                    _propertyError = columnName;
                }

                return result;
            }
        }

        #endregion
    }
}
