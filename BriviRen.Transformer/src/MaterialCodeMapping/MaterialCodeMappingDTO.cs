/*
 * Converts a material code mapping between the bindable MaterialCodeMappingDTO and the service's
 * poItemMappingVO, in both directions. The DTO holds a list of brief names and a list of detail
 * rows. Each direction turns the names between list and array and passes the rows to
 * MaterialCodeTransformer, so a null collection stays null on either side.
 */
using Caliburn.Micro;
using BriviRen.Transformer.MobileDevice;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfMasterDataService;
using Omu.ValueInjecter;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace BriviRen.Transformer.MaterialCodeMapping
{
    public class MaterialCodeMappingDTO:PropertyChangedBase,IDataErrorInfo
    {
        private List<string> _breif_names;

        public List<string> Breif_Names
        {
            get { return _breif_names; }
            set { _breif_names = value; NotifyOfPropertyChange(() => Breif_Names); }
        }
        private List<MaterialCodeMapppingDetailDTO> _material_items;

        public List<MaterialCodeMapppingDetailDTO> Material_items
        {
            get { return _material_items; }
            set { _material_items = value; NotifyOfPropertyChange(() => Material_items); }
        }


        /// <summary>
        /// Both Error and the indexer return null, so bindings never see a validation error for
        /// this type.
        /// </summary>
        public string Error
        {
            get { return null; }
        }

        public string this[string columnName]
        {
            get { return null; }
        }
    }
    public static class MaterialCodemappingTransformer
    {
        public static poItemMappingVO TransformToMaterialCodeMappingVO(this GenericTransformManager manager, MaterialCodeMappingDTO pDTO)
        {
            if (pDTO == null)
                return null;
            // A null Breif_Names becomes a null briefNames; otherwise the list is copied into a
            // new array.
            return new poItemMappingVO() { briefNames = pDTO.Breif_Names != null ? pDTO.Breif_Names.ToArray() : null, itemMappingList = MaterialCodeTransformer.TransformToArrayMaterialCodeVO(manager, pDTO.Material_items) };
        }
        /// <summary>
        /// Despite its name, this overload runs the other way, from poItemMappingVO back to the
        /// DTO.
        /// </summary>
        public static MaterialCodeMappingDTO TransformToMaterialCodeMappingVO(this GenericTransformManager manager, poItemMappingVO PVO)
        {
            if (PVO == null)
                return null;
            MaterialCodeMappingDTO result = new MaterialCodeMappingDTO();
            // InjectFrom copies same-named members first, and the explicit assignments below then
            // set the lists. Because a null source is skipped, the matching list stays null, and
            // briefNames is copied into a new list rather than shared.
            result.InjectFrom(PVO);
            if (PVO.itemMappingList != null)
                result.Material_items = MaterialCodeTransformer.TransformToListMaterialCodeDTO(manager, PVO.itemMappingList);
            if (PVO.briefNames != null)
                result.Breif_Names = new List<string>(PVO.briefNames);
            return result;
        }
    }
}
