/*
 * Plain record of five string fields that Newtonsoft.Json serializes under the camel-case names
 * given in each JsonProperty attribute.
 */
using Newtonsoft.Json;

namespace MivoLix.Models.Catalog
{
    public class ProductClassExportDTO
    {
        [JsonProperty("sku")]  public string Sku;
        [JsonProperty("itemName")]  public string ItemName;
        [JsonProperty("counterCode")]  public string CounterCode;
        [JsonProperty("counterName")]  public string CounterName;
        [JsonProperty("productClass")]  public string ProductClass;
    }
}
