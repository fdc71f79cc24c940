/*
 * Warms up the procurement master data whenever an InitDataEvent is published. The constructor
 * subscribes the instance to the shared Caliburn.Micro event aggregator, so the instance must be
 * created after that aggregator is registered in IoC. Handle then starts a new thread that reads
 * each MasterData property once and discards the values, so any loading those getters perform
 * happens off the thread that published the event.
 */
using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.Event;
using System;
using System.ComponentModel.Composition;
using System.Threading;

namespace BriviRen.Procurement.Infrastructure
{
    [Export(typeof(ProcurementInitComponents))]
    public class ProcurementInitComponents : global::Caliburn.Micro.IHandle<InitDataEvent>
    {
        public ProcurementInitComponents()
        {
            IoC.Get<IEventAggregator>().Subscribe(this);
        }

        public void Handle(InitDataEvent data)
        {
            // The thread is neither joined nor waited on, so Handle returns at once and the reads
            // run alongside whatever follows the event; a second event starts a second thread.
            Thread thread = new Thread(delegate ()
            {
                var brands = global::BriviRen.Procurement.Infrastructure.MasterData.Brands;
                var countCls = global::BriviRen.Procurement.Infrastructure.MasterData.CounterClasses;
                var counters = global::BriviRen.Procurement.Infrastructure.MasterData.Counters;
                var distributors = global::BriviRen.Procurement.Infrastructure.MasterData.Distributors;
                var ordertypes = global::BriviRen.Procurement.Infrastructure.MasterData.OrderTypes;
                var status = global::BriviRen.Procurement.Infrastructure.MasterData.POStatus;
                var priStats = global::BriviRen.Procurement.Infrastructure.MasterData.PRStatus;
                var regions = global::BriviRen.Procurement.Infrastructure.MasterData.Regions;
                var mainDataStatus = global::BriviRen.Procurement.Infrastructure.MasterData.Status;
            });
            thread.Start();
        }
    }
}
