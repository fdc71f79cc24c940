/*
 * Reshapes the server's pivot response into two synthetic roots and returns it as JSON again. All
 * server dimensions go under one node coded D. Leaf measures go under one node coded M, while
 * measures that already have children stay at the top level.
 */
using BriviRen.Report.Condition.Infrastructure.VO;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Report.Condition.Infrastructure.Utils
{
    public class PivotAdapter
    {
        public static string Adapter(string serverReturn)
        {
            DataPivotResponse serverResponse = JsonConvert.DeserializeObject<DataPivotResponse>(serverReturn);

            DataPivotResponse ret = new DataPivotResponse();

            List<Dimension> dims = new List<Dimension>();
            Dimension dim = new Dimension();
            dim.Code = "D";
            dim.Name = "Dimension";
            dim.AllowFilterFlag = false;

            // With no server dimensions the output holds an empty dimension array, not a D node
            // without children.
            if (serverResponse.Dimension != null)
            {
                dim.Data = serverResponse.Dimension;
                dims.Add(dim);
            }
 
            ret.Dimension = dims.ToArray();

            List<Measure> measures = new List<Measure>();

            if (serverResponse.Measure != null)
            {
                Measure measure = new Measure();
                measure.Name = "Measure";
                measure.Code = "M";

                List<Measure> ll = new List<Measure>();

                // Given server measures A (leaf), B (with children) and C (leaf), the output order
                // is B, then M holding A and C.
                foreach (Measure m in serverResponse.Measure)
                {
                    if (m.Measures == null)
                    {
                        ll.Add(m);
                    }
                    else
                    {
                        measures.Add(m);
                    }
                }

                measure.Measures = ll.ToArray();
                measures.Add(measure);
            }

            ret.Measure = measures.ToArray();

            return JsonConvert.SerializeObject(ret);
        }
    }
}
