using Caliburn.Micro;
using BriviRen.Common;
using BriviRen.Common.Event;
using System;
using System.ComponentModel.Composition;
using System.Threading;

namespace BriviRen.Procurement.Infrastructure
{
    /// <summary>
    /// Exported through MEF; the constructor subscribes itself to the event aggregator, so an
    /// instance must be created for InitDataEvent to be handled.
    /// </summary>
    [Export(typeof(ProcurementInitComponents))]
    public class ProcurementInitComponents : global::Caliburn.Micro.IHandle<InitDataEvent>
    {
        public ProcurementInitComponents()
        {
            IoC.Get<IEventAggregator>().Subscribe(this);
        }

        public void Handle(InitDataEvent data)
        {
            // Reading each master-data property on a separate thread keeps the UI thread free; the
            // local values are discarded, only the reads matter.
            Thread thread = new Thread(delegate ()
            {
                var brands = global::BriviRen.Procurement.MasterData.Brands;
                var countCls = global::BriviRen.Procurement.MasterData.CounterClasses;
                var counters = global::BriviRen.Procurement.MasterData.Counters;
                var distributors = global::BriviRen.Procurement.MasterData.Distributors;
                var ordertypes = global::BriviRen.Procurement.MasterData.OrderTypes;
                var status = global::BriviRen.Procurement.MasterData.POStatus;
                var priStats = global::BriviRen.Procurement.MasterData.PRStatus;
                var regions = global::BriviRen.Procurement.MasterData.Regions;
                var mainDataStatus = global::BriviRen.Procurement.MasterData.Status;
            });
            // The thread is not joined and has no exception handling here.
            thread.Start();
        }
    }
}
