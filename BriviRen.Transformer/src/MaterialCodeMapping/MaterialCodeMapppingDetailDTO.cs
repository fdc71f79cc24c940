/*
 * Maps single material code rows between MaterialCodeMapppingDetailDTO and poItemMappingDetailVO,
 * and whole collections between list and array. The same four values travel each way: Breif_name
 * with briefName, ExcelRowIndex with lineNumber, SkuOld with oldSku and SkuNew with newSku.
 * StoreName and StoreCode exist only on the DTO, and no conversion here sets them. The collection
 * methods repeat the single-row mapping inline instead of calling the single-row methods, so a
 * change to the field mapping must be made in each of them.
 */
using Caliburn.Micro;
using BriviRen.Transformer.MobileDevice;
using BriviRen.Transformer.Procurement.Manager;
using BriviRen.WSProxy.WcfMasterDataService;
using Omu.ValueInjecter;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace BriviRen.Transformer.MaterialCodeMapping
{
    public class MaterialCodeMapppingDetailDTO:PropertyChangedBase,IDataErrorInfo
    {
        private string _skuOld;
        public string SkuOld
        {
            get { return _skuOld; }
            set { _skuOld = value; NotifyOfPropertyChange(() => SkuOld); }
        }
        private string _skuNew;
        public string SkuNew
        {
            get { return _skuNew; }
            set { _skuNew = value; NotifyOfPropertyChange(() => SkuNew); }
        }
        private string _breif_name;

        public string Breif_name
        {
            get { return _breif_name; }
            set { _breif_name = value; NotifyOfPropertyChange(() => Breif_name); }
        }
        private string _storeName;

        public string StoreName
        {
            get { return _storeName; }
            set { _storeName = value; NotifyOfPropertyChange(() => StoreName); }
        }
        private string _storeCode;

        public string StoreCode
        {
            get { return _storeCode; }
            set { _storeCode = value; NotifyOfPropertyChange(() => StoreCode); }
        }
        /// <summary>
        /// ExcelRowIndex travels as the VO's lineNumber in both directions.
        /// </summary>
        private int _excelRowIndex;

        public int ExcelRowIndex
        {
            get { return _excelRowIndex; }
            set { _excelRowIndex = value;NotifyOfPropertyChange(()=>ExcelRowIndex); }
        }


        /// <summary>
        /// Error and the indexer both return null, so no validation message is ever reported for a
        /// row.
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
    public static class MaterialCodeTransformer
    {
        public static poItemMappingDetailVO TransformToMaterialCodeVO(this GenericTransformManager manager, MaterialCodeMapppingDetailDTO pDTO)
        {
            if (pDTO == null)
                return null;
            return new poItemMappingDetailVO() { briefName = pDTO.Breif_name, lineNumber = pDTO.ExcelRowIndex, oldSku = pDTO.SkuOld, newSku = pDTO.SkuNew };
        }
        /// <summary>
        /// A null list gives null rather than an empty array, and an empty list gives an empty
        /// array. Element order is kept, so index i in the array matches index i in the list.
        /// </summary>
        public static poItemMappingDetailVO[] TransformToArrayMaterialCodeVO(this GenericTransformManager manager, List<MaterialCodeMapppingDetailDTO> pDTOs)
        {
            if (pDTOs == null)
                return null;
            List<poItemMappingDetailVO> result = new List<poItemMappingDetailVO>();
            foreach (var pItem in pDTOs)
            {
                poItemMappingDetailVO r = new poItemMappingDetailVO();
                r.briefName = pItem.Breif_name;
                r.lineNumber = pItem.ExcelRowIndex;
                r.oldSku = pItem.SkuOld;
                r.newSku = pItem.SkuNew;
                result.Add(r);
            }
            return result.ToArray();
        }
        /// <summary>
        /// The reverse of TransformToMaterialCodeVO: both codes, brief name and row index come back;
        /// StoreName and StoreCode stay empty.
        /// </summary>
        public static MaterialCodeMapppingDetailDTO TransformToMaterialCodeDTO(this GenericTransformManager manager, poItemMappingDetailVO pVO)
        {
            MaterialCodeMapppingDetailDTO result = new MaterialCodeMapppingDetailDTO();
            // InjectFrom copies members whose names and types match. The VO's differently named
            // members are then assigned by hand, and because those assignments come after
            // InjectFrom, they win.
            result.InjectFrom(pVO);
            result.Breif_name = pVO.briefName;
            result.ExcelRowIndex = pVO.lineNumber;
            result.SkuOld = pVO.oldSku;
            result.SkuNew = pVO.newSku;
            return result;
        }
        /// <summary>
        /// Used when rebuilding a MaterialCodeMappingDTO; null in gives null out. Each element goes
        /// through the same InjectFrom-then-explicit-assignment steps as
        /// TransformToMaterialCodeDTO, in the array's order.
        /// </summary>
        public static List<MaterialCodeMapppingDetailDTO> TransformToListMaterialCodeDTO(this GenericTransformManager manager, poItemMappingDetailVO[] pVOs)
        {
            if (pVOs == null)
                return null;
            List<MaterialCodeMapppingDetailDTO> result = new List<MaterialCodeMapppingDetailDTO>();
            foreach (var pItem in pVOs)
            {
                MaterialCodeMapppingDetailDTO r = new MaterialCodeMapppingDetailDTO();
                r.InjectFrom(pItem);
                r.Breif_name = pItem.briefName;
                r.ExcelRowIndex = pItem.lineNumber;
                r.SkuOld = pItem.oldSku;
                r.SkuNew = pItem.newSku;
                result.Add(r);
            }
            return result;
        }
    }
}
