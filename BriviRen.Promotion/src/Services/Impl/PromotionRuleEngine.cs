/*
 * Builds Windows Workflow rule sets from promotions and runs them against a sale model on worker
 * threads. Bill rules come from the local promotion service, are converted per promotion and
 * cached by key, and are joined by fixed voucher rules. Specific rules come from a caller-supplied
 * list of PromotionVO. Both paths end in Run, which executes the set against one
 * PromotionConditionRule, clears the busy flags and invokes any callback on the UI dispatcher.
 * Handle listens on the event aggregator and, on counter terminals, rebuilds bill rules without a
 * sale model.
 */
using Caliburn.Micro;
using DevExpress.Spreadsheet;
using BriviRen.Cache.MemCache;
using BriviRen.Common.Promotion;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Model;
using BriviRen.Promotion.Model.Condition;
using BriviRen.Promotion.Services.Impl.Parser;
using BriviRen.ServicesInterface.Promotion;
using BriviRen.Services.LocalService;
using Omu.ValueInjecter;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using System.Workflow.Activities.Rules;
using System.Workflow.ComponentModel.Compiler;
using System.Windows;
using System.ComponentModel.Composition;
using System.Linq;
using Newtonsoft.Json;
using BriviRen.Common.FileUtils;

namespace BriviRen.Promotion.Services.Impl
{
    /// <summary>
    /// Exported through MEF as IPromotionRuleEngine, and it also receives aggregator messages
    /// through IHandle&lt;object&gt;.
    /// </summary>
    [Export(typeof(IPromotionRuleEngine))]
    public class PromotionRuleEngine : IHandle<object>, IPromotionRuleEngine
    {
        private IEventAggregator arrgegator;
        /// <summary>
        /// The rule cache, keyed per promotion. It stays null in test mode, because the constructor
        /// resolves it only when IsTest is false.
        /// </summary>
        public ICache cache;
        private bool IsTest;
        public PromotionRuleEngine()
            : this(false)
        {

        }

        public PromotionRuleEngine(bool IsTest)
        {
            // In test mode nothing is resolved or subscribed, so the bill path finds no
            // promotions. Otherwise, subscribing makes the aggregator deliver published messages
            // to Handle.
            if (!IsTest)
            {
                arrgegator = IoC.Get<IEventAggregator>();
                arrgegator.Subscribe(this);

                cache = IoC.Get<ICache>();
            }
            this.IsTest = IsTest;
        }

        /// <summary>
        /// Run Disocunt rule
        /// </summary>
        /// <param name="add_sale"></param>
        public void RunDiscountBillRule(ISaleModel add_sale = null, Action callback = null, int type = 0)
        {
            // Starts a new thread, which is a foreground thread by default. The method returns at
            // once while the run continues, and completion is signalled only through callback,
            // which is reached only when a sale model is given.
            Thread thread = new Thread(() => RunDiscountBillRuleAsync(add_sale, callback, type));
            thread.Start();
        }

        private void RunDiscountBillRuleAsync(ISaleModel saleModel = null,Action callback = null, int type = 0)
        {
            try
            {
                // Turns the busy indicator on and F12 off for the whole load; every exit below
                // turns them back.
                if (saleModel != null)
                {
                    saleModel.IsBusy = Visibility.Visible;
                    saleModel.EnableF12 = false;
                }
                List<promotion_rule_tbl> models = null;
                // In test mode models stays null, so only the else branch runs and the flags are
                // reset.
                if (!IsTest)
                {
                    models = CALDAVIOUnityContainer.Current.GetInstance<IPromotionLocalService>().SearchAvaiableItem(type);
                }
                if (models != null)
                {
                    LogUtil.WriteLog("Promotion pool count: " + models.Count + " item, type (true: CRM, false: Promotion): " + type,
                                   LogCategory.Promotion, TraceEventType.Information);
                    RuleSet rule = new RuleSet();

                    // These three voucher rules are added before any promotion rule on every run.
                    rule.Rules.Add(PromotionUtils.CreateVoucherRule("ClearAll", "Clear voucher", 100));
                    rule.Rules.Add(PromotionUtils.CreateVoucherRule("ShowImportDialog", "ShowVoucher", -1));
                    rule.Rules.Add(PromotionUtils.CreateVoucherRule("ShowConfirmDialog", "ShowConfirmDialog", -1));

                    foreach (promotion_rule_tbl item_ in models)
                    {
                        // Each promotion has its own try, so one that fails to convert is logged
                        // and skipped while the rest still join the set.
                        try
                        {
                            // The key joins the update_date text and coupon_code, so an edited
                            // promotion with a new update_date misses the cache and is rebuilt.
                            var key = item_.update_date.ToString() + item_.coupon_code;
                            var rule_temp = cache.Pop(key);
                            if (rule_temp == null)
                            {
                                LogUtil.WriteLog("Cache is null, Process item: " + item_.coupon_code + " - " + item_.promotion_name,
                                    LogCategory.Promotion, TraceEventType.Information);
                                var Model = PromotionVO.ConvertToDTO(item_);
                                rule_temp = PromotionUtils.ToPromotionRule(Model, 1, false);
                                // Only on a cache miss: when allocated data is present, the bytes
                                // are written to a file named from Model.Code plus ".xlsx". A
                                // cache hit skips this write.
                                if (Model.allocatedData != null)
                                {
                                    string FilePath = Model.Code + ".xlsx";
                                    FilePath = BriviRen.Common.FileUtils.FileUtils.GetFileFrombyte(Model.allocatedData, FilePath);
                                    LogUtil.WriteLog("Save allocated in file: " + FilePath, LogCategory.Promotion, TraceEventType.Information);
                                }       
                                cache.Push(key, rule_temp);
                            }
                            else
                            {
                                LogUtil.WriteLog("Get success from cache with key: " + key, LogCategory.Promotion, TraceEventType.Information);
                            }
                            rule.Rules.Add(rule_temp as Rule);
                        }
                        catch (Exception ex)
                        {
                            LogUtil.logWriter.Write(ex, "Promotion");
                        }
                    }
                    // Without a sale model the rules are only built and cached; Run and the
                    // callback are skipped. Handle calls this path with no sale model, so there it
                    // only fills the cache.
                    if (saleModel != null)
                    {
                        // The flags are reset here and then set again inside Run for the execution
                        // itself.
                        saleModel.IsBusy = Visibility.Collapsed;
                        saleModel.EnableF12 = true;
                        Run(saleModel, rule, callback);
                    }
                }
                else
                {
                    if (saleModel != null)
                    {
                        saleModel.IsBusy = Visibility.Collapsed;
                        saleModel.EnableF12 = true;
                    }
                }

            }
            catch (Exception err)
            {
                // Failures outside the per-item try, such as the service lookup, are logged, and
                // the busy flags are restored.
                LogUtil.logWriter.Write(err, "Promotion");
                if (saleModel != null)
                {
                    saleModel.IsBusy = Visibility.Collapsed;
                    saleModel.EnableF12 = true;
                }
            }
        }

        /// <summary>
        /// Run Specific rule
        /// </summary>
        /// <param name="add_sale"></param>
        /// <param name="ListVO"></param>
        public void RunDiscountSpecificRule(ISaleModel add_sale, BindableCollection<object> ListVO)
        {
            // Threading is the same as in the bill path, but this entry point takes no callback.
            Thread thread = new Thread(() => RunDiscountSpecificRuleAsync(add_sale, ListVO));
            thread.Start();
        }

        // Specific
        public void RunDiscountSpecificRuleAsync(ISaleModel add_sale, BindableCollection<object> ListVO)
        {
            try
            {
                RuleSet rule = new RuleSet();

                // Uses ClearAll, ShowImportDialog and CloseWizard, whereas the bill path adds
                // ShowConfirmDialog instead of CloseWizard.
                rule.Rules.Add(PromotionUtils.CreateVoucherRule("ClearAll", "Clear voucher", 100));
                rule.Rules.Add(PromotionUtils.CreateVoucherRule("ShowImportDialog", "ShowVoucher", -1));
                rule.Rules.Add(PromotionUtils.CreateVoucherRule("CloseWizard", "CloseWizard", -2));

                foreach (object item_ in ListVO)
                {
                    PromotionVO p = item_ as PromotionVO;

                    // The value is discarded; a missing or non-int entry is ignored.
                    _ = cache.Pop(p.Code + "promotion_runtime__suffix") as int?;

                    // This key joins OnStore and Code and does not include update_date, unlike the
                    // bill path. ToPromotionRule is also called with true here and false there.
                    var key = p.OnStore + p.Code;
                    var rule_temp = cache.Pop(key);
                    Rule rule_ = null;
                    if (rule_temp == null)
                    {
                        rule_ = PromotionUtils.ToPromotionRule(p, 1, true);
                        cache.Push(key, rule_);
                    }
                    else
                    {
                        rule_ = rule_temp as Rule;
                    }
                    rule.Rules.Add(rule_);
                }

                // Runs without a callback.
                Run(add_sale, rule);
            }
            catch (Exception exc)
            {
                // Only the exception message is logged here, while the other catch blocks log the
                // exception itself.
                LogUtil.logWriter.Write(exc.Message, "Promotion");
            }

        }

        #region Run

        private void Run(ISaleModel saleModel, RuleSet ruleSet, Action callback = null)
        {
            if (saleModel != null)
            {
                saleModel.IsBusy = Visibility.Visible;
                saleModel.EnableF12 = false;
            }
            // RuleValidation checks rule conditions and actions against the members of
            // PromotionConditionRule, and RuleExecution then evaluates them on instance.
            RuleValidation validation = new RuleValidation(typeof(PromotionConditionRule), null);

            PromotionConditionRule instance = new PromotionConditionRule();
            AbsConditionEngine ConditionEngine = new ConditionEngine();
            AbsBonusEngine BonusEngine = new BonusEngine();

            // Both engines get the same sale model, so conditions and bonuses work on one sale.
            ConditionEngine.SetModel(saleModel);
            BonusEngine.SetModel(saleModel);

            instance.PromotionEngine = ConditionEngine;
            instance.BonusEngine = BonusEngine;

            RuleExecution execution = new RuleExecution(validation, instance);

            // Exceptions from executing the set are logged and swallowed, so the flags are still
            // reset and the callback still runs.
            try
            {
                ruleSet.Execute(execution);
            }
            catch (Exception err)
            {
                LogUtil.logWriter.Write(err, "Promotion");
            }
            saleModel.IsBusy = Visibility.Collapsed;
            saleModel.EnableF12 = true;

            if (callback != null)
            {
                // Dispatcher.Invoke runs the callback synchronously on the UI thread, so this
                // worker thread waits until it returns.
                Application.Current.Dispatcher.Invoke(callback);
            }
            
        }

        #endregion

        #region IHandle<object> Members

        public void Handle(object message)
        {
            // Only counter terminals react to messages.
            if (Config.GetInstance.Terminal.ClientType == ClientType.Counter)
            {
                // This is an exact type comparison, so subclasses of PromotionLoadToCache are
                // ignored.
                if (message.GetType() == typeof(PromotionLoadToCache))
                {
                    // RunDiscountBillRule starts its own thread, so this outer thread ends as soon
                    // as the inner one starts. The defaults mean no sale model and type 0.
                    Thread thread = new Thread(() => RunDiscountBillRule());
                    thread.Start();
                }
            }
        }

        #endregion
    }
}
