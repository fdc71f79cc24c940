/*
 * Defines a code/name pair with a combined display label, and an extension that builds one from a
 * typeVO.
 */
using BriviRen.WSProxy.WcfMasterDataService;

namespace BriviRen.Transformer.MasterData
{
    public class MasterItemDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Empty only when both parts are empty; otherwise the parts are joined with " - ", so Code
        /// "A1" with a null Name gives "A1 - ".
        /// </summary>
        public string CodeName
        {
            get
            {
                if (string.IsNullOrEmpty(Code) && string.IsNullOrEmpty(Name))
                {
                    return string.Empty;
                }

                return Code + " - " + Name;
            }
        }
    }
    public static class MasterItemTransformer
    {
        /// <summary>
        /// Returns null for a null typeVO, else a new item copying its Code and Name.
        /// </summary>
        public static MasterItemDTO TransformtoMasterItem(this Procurement.Manager.GenericTransformManager pTransformManager, typeVO pTypeClass)
        {
            if (pTypeClass == null)
            {
                return null;
            }

            return new MasterItemDTO()
            {
                Code = pTypeClass.Code,
                Name = pTypeClass.Name
            };
        }
    }
}
