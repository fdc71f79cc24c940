using System.Collections.Generic;
using BriviRen.Common.Promotion;

namespace BriviRen.Promotion.Infrastructure.VO
{
    /* This class is a wrapper for list product to use in the future if need's */
    public class BonusModel
    {
        List<Product> Products { get; set; }
        public List<Product> GetListProduct() {
            return Products;
        }
        public void setListProduct(List<Product> items) {
            Products = items;
        }
        public BonusModel() {
            Products = new List<Product>();
        }
    }
}
