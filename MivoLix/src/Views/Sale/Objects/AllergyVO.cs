/*
 * Holds one item's allergy data for a sale screen, built either from a name plus an ingredient
 * dictionary or from a SKU, name and ingredient list flattened into IngredientText.
 */
using System.Collections.Generic;
using System.Linq;

// ReSharper disable once CheckNamespace
namespace MivoLix.Views.Sale.Objects
{
    public class AllergyVO
    {
        #region Properties
        public bool IsCheck { get; set; }
        public string SKU { get; set; }
        public string ItemName { get; set; }
        public string IngredientText { get; set; }
        #endregion

        #region Fields
        public Dictionary<string, List<string>> IngredientDict;
        #endregion

        #region Constructor
        public AllergyVO(string itemName, Dictionary<string, List<string>> ingredientDict)
        {
            ItemName = itemName;
            IngredientDict = ingredientDict;
        }

        public AllergyVO(string sku, string itemName, List<string> ingredientLst)
        {
            SKU = sku;
            ItemName = itemName;
            // The list needs at least one entry, since Aggregate without a seed throws on an empty
            // sequence; ["milk", "egg"] becomes "milk, egg".
            IngredientText = ingredientLst.Aggregate((a, b) => a + ", " + b);
        }
        #endregion

    }

    
}
