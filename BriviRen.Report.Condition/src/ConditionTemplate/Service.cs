/*
 * Fetches pivot metadata from the report service and reshapes it for the condition UI. Request
 * passes the result of RequestFilterData, which asks the static ReportService for a channel's
 * JSON, to Adapter. Adapter regroups the dimensions and measures and serializes the result again.
 * RequestFakeData builds the same response type from text files in the working directory.
 */
using BriviRen.Report.Condition.Infrastructure.VO;
using BriviRen.Services.ReportServices;
using Microsoft.Practices.Unity;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace BriviRen.Report.Condition.ConditionTemplate
{
    public class Service
    {
        /// <summary>
        /// Must be assigned before Request or RequestFilterData is called, since both go through
        /// it.
        /// </summary>
        public static IReportService ReportService;

        public static string Request(string channel)
        {
            return Adapter(RequestFilterData(channel));
        }

        public static string RequestFilterData(string channel)
        {
            return ReportService.GetPivotData(channel);
        }

        /// <summary>
        /// All server dimensions, sorted by SortOrder, become the Data of a single non-filterable
        /// dimension coded "D". If the server sends no dimensions, Dimension is an empty array.
        /// </summary>
        public static string Adapter(string serverReturn)
        {
            DataPivotResponse response = JsonConvert.DeserializeObject<DataPivotResponse>(serverReturn);
            DataPivotResponse newDataDataPivotResponse = new DataPivotResponse();
            List<Dimension> dimensionList = new List<Dimension>();

            Dimension trs = new Dimension
            {
                Code = "D",
                Name = "Dimension",
                AllowFilterFlag = false
            };

            if (response.Dimension != null)
            {
                trs.Data = (response.Dimension.OrderBy(x => x.SortOrder)).ToArray();
                dimensionList.Add(trs);
            }

            newDataDataPivotResponse.Dimension = dimensionList.ToArray();


            List<Measure> measureList = new List<Measure>();

            if (response.Measure != null)
            {
                string verName = String.Empty;
                // Measures are sorted first and then grouped by Group. Groups keep the order of
                // their first member, and members keep their sorted order. For example, groups A,
                // empty, A give a measure "A" with two entries, then one named "Measure" with one
                // entry.
                foreach (var vm in response.Measure.OrderBy(x => x.SortOrder).GroupBy(x => x.Group))
                {
                    verName = vm.Key;
                    if (String.IsNullOrEmpty(verName))
                    {
                        verName = "Measure";
                    }

                    var measure = new Measure();
                    measure.Name = verName;
                    measure.Measures = vm.ToArray();
                    measureList.Add(measure);                   
                }
            }

            newDataDataPivotResponse.Measure = measureList.OrderBy(x => x.SortOrder).ToArray();

            return JsonConvert.SerializeObject(newDataDataPivotResponse);
        }

        public static string RequestFakeData(bool readFromFile)
        {
            // All four files are read in full up front, so a missing file raises an exception
            // before anything is built.
            string[] dim = File.ReadAllLines(Environment.CurrentDirectory + "/Dim.txt");
            string[] fil = File.ReadAllLines(Environment.CurrentDirectory + "/Fil.txt");
            string[] measure = File.ReadAllLines(Environment.CurrentDirectory + "/Mea.txt");
            string[] meaDetail = File.ReadAllLines(Environment.CurrentDirectory + "/MeaDetail.txt");

            List<Dimension> dimensionList = new List<Dimension>();
            for (int i = 0; i < dim.Length; i++)
            {
                // Splits on the first comma only. "Region" gives a plain dimension, while
                // "Region,x" gives one with AllowFilterFlag set. The code is "DIM" plus the name.
                string[] spl = dim[i].Split(",".ToCharArray(), 2);
                Dimension dim_i = new Dimension
                {
                    Name = spl[0],
                    Code = "DIM" + spl[0]
                };

                if (spl.Length == 2)
                {
                    dim_i.AllowFilterFlag = true;
                }

                // Uses the first Fil.txt line starting with the name, in the form
                // "Region=N,North;S,South". That line gives filter entries with code N and name
                // North, then code S and name South.
                string filter = fil.Where(x => x.StartsWith(dim_i.Name)).FirstOrDefault();
                if (filter != null)
                {
                    string valueString = filter.Split("=".ToCharArray())[1];
                    dim_i.FilterData = valueString.Split(";".ToCharArray()).Select(x =>
                    {
                        Data x_i = new Data();
                        x_i.Name = x.Split(",".ToCharArray())[1];
                        x_i.Code = x.Split(",".ToCharArray())[0];
                        return x_i;
                    }).ToArray();
                }

                dimensionList.Add(dim_i);
            }

            List<Measure> measureList = new List<Measure>();
            for (int i = 0; i < measure.Length; i++)
            {
                string[] lst = measure[i].Split(";".ToCharArray());
                foreach (var sl in lst)
                {
                    // Entries with a comma are read as "code,name". Without a comma, the code is
                    // the text before the first space and the name is the whole entry, so "Sales
                    // total" gives code Sales.
                    string[] spl = sl.Split(",".ToCharArray(), 2);
                    Measure mea_i = new Measure();
                    if (spl.Length == 2)
                    {
                        mea_i.Code = spl[0];
                        mea_i.Name = spl[1];
                    }
                    else
                    {
                        mea_i.Code = spl[0].Split(' ')[0];
                        mea_i.Name = spl[0];
                    }

                    // Detail lines use the same "code=code,name;..." format as the filter file,
                    // and the first line starting with the measure code is used.
                    string meaDe = meaDetail.Where(x => x.StartsWith(mea_i.Code)).FirstOrDefault();

                    if (meaDe != null)
                    {
                        string valueString = meaDe.Split("=".ToCharArray())[1];
                        mea_i.Measures = valueString.Split(";".ToCharArray()).Select(x =>
                        {
                            Measure x_i = new Measure();
                            x_i.Name = x.Split(",".ToCharArray())[1];
                            x_i.Code = x.Split(",".ToCharArray())[0];
                            return x_i;
                        }).ToArray();
                    }

                    measureList.Add(mea_i);
                }
            }

            return JsonConvert.SerializeObject(new DataPivotResponse() 
            {  
                Dimension = dimensionList.ToArray(),
                Measure = measureList.ToArray()
            });
        }
    }
}
