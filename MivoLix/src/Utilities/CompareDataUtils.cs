/*
 * Compares yesterday's sale receipts for this store and terminal between the server and the local
 * store, and posts a reminder to staff when they differ. CompareProcess gets the mismatches from
 * CompareSaleReceipt and packs them into a JSON command in the reminder's description. It picks
 * recipients from staff whose title codes appear in a master-data config value, then sends the
 * reminder through the reminder service. Each Get...WSReference method builds a new service client
 * aimed at the terminal's server with its user name and password, and nothing is cached between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BriviRen.Framework;
using BriviRen.Services.LocalService;
using BriviRen.Services.LocalService.Models;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.WSProxy.WcfReminderService;
using BriviRen.WSProxy.WcfSaleService;
using BriviRen.WSProxy.WcfUserService;
using Microsoft.Practices.EnterpriseLibrary.ExceptionHandling;
using Newtonsoft.Json;

namespace MivoLix.Utilities
{
    public static class CompareDataUtils
    {
        /// <summary>
        /// Every exception goes to the "General" exception policy, so a failed service call or
        /// lookup ends the run without reaching the caller. No reminder is sent when the comparison
        /// returns null or an empty list.
        /// </summary>
        public static void CompareProcess()
        {
            try
            {
                var results = CompareSaleReceipt();
                if (results != null && results.Count > 0)
                {
                    // Both *Specified flags are set so the proxy sends the two dates, and start
                    // and end are the same moment.
                    var reminder = new reminderVO()
                    {
                        startDate = DateTime.Now,
                        endDate = DateTime.Now,
                        startDateSpecified = true,
                        endDateSpecified = true
                    };

                    // To client side
                    var description = new ReminderCommandObject()
                    {
                        Command = ReminderCommand.CommandForCompareData,
                    };

                    // Each mismatch entry is turned into text by its own string conversion, and
                    // the entries are comma-joined into the command's Value.
                    var descriptionValue = string.Join(",", results);
                    description.Value = descriptionValue;

                    var descriptionString = JsonConvert.SerializeObject(description);
                    reminder.description = descriptionString;

                    // Destination staffs
                    var destinations = new List<reminderDestinationVO>();
                    var destinationStaffCodes = GetDestinationStaffCode();
                    // When the config entry is missing or empty, destinationVOs stays unset and
                    // the reminder is still sent without destinations.
                    if (destinationStaffCodes != null)
                    {
                        var userWSReference = GetUserWSReference();
                        var searchText = new BriviRen.WSProxy.WcfUserService.searchTextVO()
                        {
                            @in = destinationStaffCodes
                        };

                        // Matches staff that are not flagged deleted and whose title code is one
                        // of the configured codes.
                        var searchVO = new staffSCO()
                        {
                            deleteFlag = false,
                            deleteFlagSpecified = true,
                            titleCodes = searchText
                        };
                        var staffGroupIt = userWSReference.searchStaffBaseInfo(searchVO);
                        // Each returned staff record becomes one staff-group destination keyed by
                        // its staffCode.
                        foreach (var reminderDestinationVo in staffGroupIt)
                        {
                            var reminderDestinationVO = new reminderDestinationVO();
                            reminderDestinationVO.reminderGroup = ConstantReminder.ReminderGroupStaff;
                            reminderDestinationVO.reminderGroupValue = reminderDestinationVo.staffCode;
                            reminderDestinationVO.statusSpecified = true;
                            destinations.Add(reminderDestinationVO);
                        }
                        reminder.destinationVOs = destinations.ToArray();
                    }

                    var reminderWsReference = GetReminderWSReference();
                    reminderWsReference?.addNewReminder(reminder);
                }
            }
            catch (Exception ex)
            {
                ExceptionPolicy.HandleException(ex, "General");
            }
        }

        /// <summary>
        /// For a config value "A,B" this returns ["A","B"], and it returns null when the entry or
        /// its value is missing or empty. Split keeps spaces and empty items, so "A, B" yields "A"
        /// and " B".
        /// </summary>
        private static string[] GetDestinationStaffCode()
        {
            var configKey = GetMasterWSReference().getConfigByKey("staff_title_group_it");
            return configKey != null && !string.IsNullOrEmpty(configKey.configValue) ? configKey.configValue.Split(',') : null;
        }

        /// <summary>
        /// Returns null when the server search result is null, otherwise a list with one entry per
        /// difference, which may be empty.
        /// </summary>
        private static List<ObjectWithCompareResult> CompareSaleReceipt()
        {
            var ret = new List<ObjectWithCompareResult>();
            saleReceiptVO[] saleReceiptVOs = null;
            saleReceiptVO[] saleReceiptVOsLocal = null;
            var saleSco = new saleReceiptSCO();
            // AddDays handles month and year rollover, and the window runs from 00:00:00 to
            // 23:59:59 of the previous calendar day.
            var dateTimeYesterday = DateTime.Today.AddDays(-1);
            var searchDate = new BriviRen.WSProxy.WcfSaleService.searchDateVO()
            {
                ge = new DateTime(dateTimeYesterday.Year, dateTimeYesterday.Month, dateTimeYesterday.Day, 0, 0, 0),
                geSpecified = true,
                le = new DateTime(dateTimeYesterday.Year, dateTimeYesterday.Month, dateTimeYesterday.Day, 23, 59, 59),
                leSpecified = true
            };
            saleSco.createdDate = searchDate;
            // The same search object is reused for the local query, so both sides are filtered by
            // the same day, counter and terminal.
            saleSco.counterCode = new BriviRen.WSProxy.WcfSaleService.searchTextVO() { eq = Config.GetInstance.Store.ID };
            saleSco.terminalCode = Config.GetInstance.Terminal.ID;
            var saleClientWsReference = GetSaleWSReference();
            if (saleClientWsReference == null) return null;
            var saleResult = saleClientWsReference.searchSalesReceipt(saleSco);
            if (saleResult == null) return null;
            saleReceiptVOs = saleResult.saleReceiptVOs;
            // This local search runs only after the server answered, so no comparison is made
            // against a local list alone.
            saleReceiptVOsLocal = CALDAVIOUnityContainer.Current.GetInstance<ISaleLocalService>().SearchSaleReceipt(saleSco).ToArray();

            var saleReceiptVOListLocal = new List<saleReceiptVO>();
            var saleReceiptVoList = new List<saleReceiptVO>();
            // An index of -1 marks an empty side, so the matching loops below are skipped and
            // everything on the other side is reported as one-sided.
            var oClient = -1;
            var oServer = -1;
            
            if (saleReceiptVOsLocal.Any())
            {
                saleReceiptVOListLocal = saleReceiptVOsLocal.OrderBy(x => x.receiptNumber).ToList();
                oClient = saleReceiptVOsLocal.Length - 1;
            }
            if (saleReceiptVOs != null && saleReceiptVOs.Any()) // trường hợp mất mạng kiểm nên có thể null
            {
                saleReceiptVoList = saleReceiptVOs.OrderBy(x => x.receiptNumber).ToList();
                oServer = saleReceiptVOs.Length - 1;
            }
            // Local receipts are walked from the last index down, and each is matched against the
            // server receipts still left. For local [1,2,3] and server [2,3,4], 3 and 2 pair off,
            // which leaves 1 as OnlyClient and 4 as OnlyServer. Duplicate numbers pair one to one,
            // and the extras stay one-sided.
            for (int i = oClient; i >= 0; i--)
            {
                for (int j = oServer; j >= 0; j--)
                {
                    if (saleReceiptVOListLocal[i].receiptNumber.Equals(saleReceiptVoList[j].receiptNumber))
                    {
                        if (saleReceiptVOListLocal[i].saleReceiptType != saleReceiptVoList[j].saleReceiptType)
                        {
                            var item = new ObjectWithCompareResult(CompareErrorType.NotMatchReceiptType, saleReceiptVOListLocal[i].receiptNumber);
                            ret.Add(item);
                        }

                        // Removing at i is safe because i only moves downward, and decrementing
                        // oServer keeps the next inner scan within the shrunken server list.
                        saleReceiptVoList.RemoveAt(j);
                        saleReceiptVOListLocal.RemoveAt(i);
                        oServer--;
                        break;
                    }
                }
            }

            // Whatever remains after pairing exists on one side only: local leftovers are reported
            // first, then server leftovers.
            if (saleReceiptVOListLocal.Count > 0)
                ret.AddRange(saleReceiptVOListLocal.Select(item => new ObjectWithCompareResult(CompareErrorType.OnlyClient, item.receiptNumber)));
            if (saleReceiptVoList.Count > 0)
                ret.AddRange(saleReceiptVoList.Select(item => new ObjectWithCompareResult(CompareErrorType.OnlyServer, item.receiptNumber)));

            return ret;
        }

        /// <summary>
        /// Creates a fresh sale service client on every call, and the caller uses it once.
        /// </summary>
        private static SaleWSClient GetSaleWSReference()
        {
            var terminalInfo = new Config.TerminalInfo(Config.GetInstance.Terminal);
            var rfcWsClient = new SaleWSClient();
            // Every "https:/" in the configured absolute URI is replaced by the terminal's
            // ServerURL, and the rest of the configured path is kept. An address without that text
            // is left unchanged.
            var endpointAddress = new System.ServiceModel.EndpointAddress(rfcWsClient.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", terminalInfo.ServerURL));
            rfcWsClient.Endpoint.Address = endpointAddress;

            // Main user
            if (rfcWsClient.ClientCredentials != null)
            {
                rfcWsClient.ClientCredentials.UserName.UserName = terminalInfo.ServerUser;
                rfcWsClient.ClientCredentials.UserName.Password = terminalInfo.ServerPass;
            }

            return rfcWsClient;
        }

        /// <summary>
        /// Built the same way as GetSaleWSReference, but for the reminder service.
        /// </summary>
        private static ReminderWSClient GetReminderWSReference()
        {
            var terminalInfo = new Config.TerminalInfo(Config.GetInstance.Terminal);
            var rfcWsClient = new ReminderWSClient();
            var endpointAddress = new System.ServiceModel.EndpointAddress(rfcWsClient.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", terminalInfo.ServerURL));
            rfcWsClient.Endpoint.Address = endpointAddress;

            // Main user
            if (rfcWsClient.ClientCredentials != null)
            {
                rfcWsClient.ClientCredentials.UserName.UserName = terminalInfo.ServerUser;
                rfcWsClient.ClientCredentials.UserName.Password = terminalInfo.ServerPass;
            }

            return rfcWsClient;
        }

        /// <summary>
        /// Built the same way as GetSaleWSReference, but for the user service used to find
        /// recipient staff.
        /// </summary>
        private static UserWSClient GetUserWSReference()
        {
            var terminalInfo = new Config.TerminalInfo(Config.GetInstance.Terminal);
            var rfcWsClient = new UserWSClient();
            var endpointAddress = new System.ServiceModel.EndpointAddress(rfcWsClient.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", terminalInfo.ServerURL));
            rfcWsClient.Endpoint.Address = endpointAddress;

            // Main user
            if (rfcWsClient.ClientCredentials != null)
            {
                rfcWsClient.ClientCredentials.UserName.UserName = terminalInfo.ServerUser;
                rfcWsClient.ClientCredentials.UserName.Password = terminalInfo.ServerPass;
            }

            return rfcWsClient;
        }

        /// <summary>
        /// Built the same way as GetSaleWSReference, but for the master-data service that holds the
        /// title-code config.
        /// </summary>
        private static MasterWSClient GetMasterWSReference()
        {
            var terminalInfo = new Config.TerminalInfo(Config.GetInstance.Terminal);
            var rfcWsClient = new MasterWSClient();
            var endpointAddress = new System.ServiceModel.EndpointAddress(rfcWsClient.Endpoint.Address.Uri.AbsoluteUri.Replace("https:/", terminalInfo.ServerURL));
            rfcWsClient.Endpoint.Address = endpointAddress;

            // Main user
            if (rfcWsClient.ClientCredentials != null)
            {
                rfcWsClient.ClientCredentials.UserName.UserName = terminalInfo.ServerUser;
                rfcWsClient.ClientCredentials.UserName.Password = terminalInfo.ServerPass;
            }

            return rfcWsClient;
        }
    }
}
