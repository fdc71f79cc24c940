/*
 * Carries master-data lists read from JSON and derives arrays of MasterItemDTO code/name pairs
 * from them for lookups. Newtonsoft.Json fills the six list fields under the lowercase keys in
 * their attributes. The JsonIgnore properties are recomputed from those lists on every read and
 * left out of serialization. Category views filter Categories by categoryClass and type views
 * filter Types by typeClass, while Areas and CounterBrands are mapped whole. Every view returns
 * null, not an empty array, when its source list is null or empty or when nothing matches, so
 * callers must check for null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using BriviRen.WSProxy.WcfMasterDataService;
using BriviRen.Framework;
using BriviRen.WSProxy.WcfInventoryService;

namespace BriviRen.Transformer.MasterData
{
    public class MasterDTO
    {
        /// <summary>
        /// A key missing from the JSON leaves its field null, which the computed views below guard
        /// against.
        /// </summary>
        [JsonProperty("categories")]
        public List<categoryVO> Categories;
        [JsonProperty("types")]
        public List<typeVO> Types;
        [JsonProperty("inventories")]
        public List<inventoryVO> Inventories;
        /// <summary>
        /// Holds provinces; AreaDatas is built from this list.
        /// </summary>
        [JsonProperty("areas")]
        public List<provinceVO> Areas;
        [JsonProperty("countries")]
        public List<countryVO> Countries;
        [JsonProperty("counterBrands")]
        public List<counterBrandVO> CounterBrands;
        #region JsonIgnoreArea

        [JsonIgnore()]
        public MasterItemDTO[] AreaDatas
        {
            get
            {
                if (Areas != null && Areas.Any())
                {
                    // ToArray runs the Select at once, so a fresh array is built on every access
                    // and does not follow later changes to Areas.
                    return Areas.Select(x => new MasterItemDTO()
                    {
                        Code = x.provinceCode,
                        Name = x.provinceName
                    }).ToArray();
                }

                return null;
            }
        }
        [JsonIgnore()]
        public MasterItemDTO[] RegionDatas
        {
            get
            {
                if (Categories != null && Categories.Any())
                {
                    // The query is lazy: Any stops at the first match, then Select filters the
                    // whole list again to build the array.
                    var categoryList = Categories.Where(x => x.categoryClass.Equals(CategoryConstant.ASSOCIATION));
                    if (categoryList != null && categoryList.Any())
                    {
                        return categoryList.Select(x => new MasterItemDTO()
                        {
                            Code = x.categoryCode,
                            Name = x.categoryName
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] PharmacyTypes
        {
            get
            {
                if (Categories != null && Categories.Any())
                {
                    var categoryList = Categories.Where(x => x.categoryClass.Equals("PHARMACY_TYPE"));
                    if (categoryList != null && categoryList.Any())
                    {
                        return categoryList.Select(x => new MasterItemDTO()
                        {
                            Code = x.categoryCode,
                            Name = x.categoryName
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] PharmacyGroups
        {
            get
            {
                if (Categories != null && Categories.Any())
                {
                    var categoryList = Categories.Where(x => x.categoryClass.Equals("PHARMACY_GROUP"));
                    if (categoryList != null && categoryList.Any())
                    {
                        return categoryList.Select(x => new MasterItemDTO()
                        {
                            Code = x.categoryCode,
                            Name = x.categoryName
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] ShipToGroups
        {
            get
            {
                if (Categories != null && Categories.Any())
                {
                    var categoryList = Categories.Where(x => x.categoryClass.Equals("SHIP_TO_GROUP"));
                    if (categoryList != null && categoryList.Any())
                    {
                        return categoryList.Select(x => new MasterItemDTO()
                        {
                            Code = x.categoryCode,
                            Name = x.categoryName
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] BrandDatas
        {
            get
            {
                if (CounterBrands != null && CounterBrands.Any())
                {
                    return CounterBrands.Select(x => new MasterItemDTO()
                    {
                        Code = x.counterBrandCode,
                        Name = x.counterBrandName
                    }).ToArray();
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] SufixInventory
        {
            get
            {
                if (Types != null && Types.Any())
                {
                    // Both the Any check and the Select enumerate this lazy query separately over
                    // Types.
                    var typeList = Types.Where(x => x.typeClass.Equals(TypeClass.SUFIX_INVENTORY));
                    if (typeList != null && typeList.Any())
                    {
                        return typeList.Select(x => new MasterItemDTO()
                        {
                            Code = x.code,
                            Name = x.name
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] PharmacySufixInventory
        {
            get
            {
                if (Types != null && Types.Any())
                {
                    var typeList = Types.Where(x => x.typeClass.Equals(TypeClass.SUFIX_INVENTORY));

                    // Keeps only entries whose note contains an upper-case "P" anywhere, compared
                    // case-sensitively; for example "P" and "CP" pass, while "p", "C", empty and
                    // null are dropped, the last two before Contains is reached.
                    typeList = typeList.Where(x => !string.IsNullOrEmpty(x.note) && x.note.Contains("P"));

                    if (typeList != null && typeList.Any())
                    {
                        return typeList.Select(x => new MasterItemDTO()
                        {
                            Code = x.code,
                            Name = x.name
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] Channel
        {
            get
            {
                if (Types != null && Types.Any())
                {
                    var typeList = Types.Where(x => x.typeClass.Equals("CHANNEL"));
                    if (typeList != null && typeList.Any())
                    {
                        return typeList.Select(x => new MasterItemDTO()
                        {
                            Code = x.code,
                            Name = x.name
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] SurveyTypes
        {
            get
            {
                if (Types != null && Types.Any())
                {
                    var typeList = Types.Where(x => x.typeClass.Equals(TypeClass.SURVEY_GROUP));
                    if (typeList != null && typeList.Any())
                    {
                        return typeList.Select(x => new MasterItemDTO()
                        {
                            Code = x.code,
                            Name = x.name
                        }).ToArray();
                    }
                }

                return null;
            }
        }

        [JsonIgnore()]
        public MasterItemDTO[] ProcessTypes
        {
            get
            {
                if (Types != null && Types.Any())
                {
                    var typeList = Types.Where(x => x.typeClass.Equals(TypeClass.PROCESS_TYPE));
                    if (typeList != null && typeList.Any())
                    {
                        return typeList.Select(x => new MasterItemDTO()
                        {
                            Code = x.code,
                            Name = x.name
                        }).ToArray();
                    }
                }

                return null;
            }
        }
        #endregion
    }
}
