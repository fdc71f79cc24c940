/*
 * Represents one ingredient line of an item for binding, linking a service itemIngredientVO to a
 * categoryVO chosen from a list. GetDataFromItemIngredientVO resolves the category by code and
 * copies quantity, unit and ids. PutItemIngredientVO builds a new record and takes the ingredient
 * and allergy codes from the resolved category, not from the stored codes. Both conversions write
 * begin and end entries through LogUtil. Errors are reported per property through OnGetError, with
 * the same first-error tracking as ItemDTO.
 */
using Caliburn.Micro;
using BriviRen.DBEntity;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.WSProxy.WcfMasterDataService;
using System;
using System.Linq;
using System.ComponentModel;
using BriviRen.Framework;
using BriviRen.Language;
using System.Data;
using System.Diagnostics;

namespace MivoLix.Models.Catalog
{
    public class ItemIngredientDTO : PropertyChangedBase, IDataErrorInfo
    {
        #region Properties
        public delegate string GetErrorDelegate(ItemIngredientDTO sender, string PropertyName);
        public GetErrorDelegate OnGetError;
        /// <summary>
        /// allergiesCode and itemIngredientId have no public property; only
        /// GetDataFromItemIngredientVO sets them. PutItemIngredientVO reads back itemIngredientId
        /// but not allergiesCode.
        /// </summary>
        private string allergiesCode;
        private string ingredientCode;
        private long itemIngredientId;
        private decimal quantity;
        private string unit;

        private categoryVO _ingredient;
        public categoryVO Ingredient
        {
            get => _ingredient;
            set
            {
                _ingredient = value;
                NotifyOfPropertyChange(() => this.Ingredient);
            }
        }
        public string IngredientCode
        {
            get => ingredientCode;
            set
            {
                ingredientCode = value;
                NotifyOfPropertyChange(() => this.IngredientCode);
            }
        }
        /// <summary>
        /// An auto-property that raises no change notification and that neither conversion method
        /// uses.
        /// </summary>
        public string Allergen { get; set; }

        public string Unit {
            get => unit;
            set
            {
                unit = value;
                NotifyOfPropertyChange(() => this.Unit);
            }
        }
        public decimal Quantity {
            get=> quantity;
            set{
                quantity = value;
                NotifyOfPropertyChange(() => this.Quantity);
            }
        }
        #endregion

        /// <summary>
        /// Ingredient must be set first. A null Ingredient, as left by an unmatched lookup, throws
        /// a NullReferenceException on the next line.
        /// </summary>
        public itemIngredientVO PutItemIngredientVO()
        {
            LogUtil.WriteLog("BEGIN PutItemIngredientVO", LogCategory.General, TraceEventType.Information);
            var itemIngredientVO = new itemIngredientVO();
            // Both codes come from the resolved category: ingredientCode from its Code and
            // allergiesCode from its parentCategoryCode.
            itemIngredientVO.ingredientCode = this.Ingredient.Code;
            itemIngredientVO.allergiesCode = this.Ingredient.parentCategoryCode;
            itemIngredientVO.quantity = this.quantity;
            itemIngredientVO.quantitySpecified = true;
            // Carries the stored id so an existing row is updated rather than duplicated.
            itemIngredientVO.itemIngredientId = this.itemIngredientId;
            itemIngredientVO.itemIngredientIdSpecified = true;
            itemIngredientVO.unit = this.unit;
            LogUtil.WriteLog("END PutItemIngredientVO", LogCategory.General, TraceEventType.Information);
            return itemIngredientVO;
        }

        public void GetDataFromItemIngredientVO(itemIngredientVO itemIngredientVO, categoryVO[] IngredientsList)
        {
            LogUtil.WriteLog("BEGIN GetDataFromItemIngredientVO", LogCategory.General, TraceEventType.Information);

            // Matches on categoryCode, while PutItemIngredientVO reads Code from the same object.
            // FirstOrDefault leaves Ingredient null when no entry matches.
            this.Ingredient = IngredientsList.Where(x => x.categoryCode == itemIngredientVO.ingredientCode).FirstOrDefault();
            this.allergiesCode = itemIngredientVO.allergiesCode;
            this.Quantity = itemIngredientVO.quantity;
            this.Unit = itemIngredientVO.unit;
            // The raw code is kept from the record even when the lookup failed, so it remains
            // available while Ingredient is null.
            this.IngredientCode = itemIngredientVO.ingredientCode;
            itemIngredientId = itemIngredientVO.itemIngredientId;
            LogUtil.WriteLog("END GetDataFromItemIngredientVO", LogCategory.General, TraceEventType.Information);
        }

        #region IDataErrorInfo Members
        /// <summary>
        /// Same first-error tracking as ItemDTO: only the property that set _error may change or
        /// clear it, and Error is always null.
        /// </summary>
        private string _error = null;
        public string FistError { get => _error; set => _error = value; }
        public string Error
        {
            get { return null; }
        }

        private string _propertyError = null;
        public string this[string columnName]
        {
            get
            {
                string result = null;
                if (OnGetError != null)
                {
                    result = OnGetError(this, columnName);
                }
                
                if (_error != null)
                {
                    if (columnName.Equals(_propertyError))
                    {
                        _error = result;
                        _propertyError = columnName;
                    }
                }
                else
                {
                    _error = result;
                    _propertyError = columnName;
                }
                return result;
            }
        }
        #endregion
    }
}
