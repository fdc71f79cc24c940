using BriviRen.Common.Promotion;
using System.Collections.Generic;

namespace BriviRen.Promotion.View
{
    /// <summary>
    /// Lets LINQ operations such as Distinct or Except match products by value: two products with
    /// the same SKU and ProductName count as one, even when they are different instances.
    /// </summary>
    class ConfirmProductComparer : IEqualityComparer<Product>
    {
        //Products are equal if their names and product numbers are equal.
        public bool Equals(Product x, Product y)
        {
            //Check whether the compared objects reference the same data.
            if (ReferenceEquals(x, y)) return true;

            //Check whether any of the compared objects is null.
            if (ReferenceEquals(x, null) || ReferenceEquals(y, null))
                return false;

            //Check whether the products' properties are equal.
            return (x.SKU == y.SKU) && (x.ProductName == y.ProductName);
        }

        // If Equals() returns true for a pair of objects 
        // then GetHashCode() must return the same value for these objects.

        public int GetHashCode(Product product)
        {
            //Check whether the object is null
            if (ReferenceEquals(product, null)) return 0;

            //Get hash code for the Name field if it is not null.
            int hashProductName = product.ProductName == null ? 0 : product.ProductName.GetHashCode();

            //Get hash code for the Code field.
            int hashProductSKU = product.SKU.GetHashCode();

            //Calculate the hash code for the product.
            return hashProductName ^ hashProductSKU;
        }
    }
}
