/*
 * Registers each parser named in modules by reflection. Each name is resolved in the parser
 * namespace, instantiated with its parameterless constructor, and has its public Register method
 * invoked. Registration follows array order.
 */
using System;
using BriviRen.Promotion.Services.Impl.Parser;

namespace BriviRen.Promotion.Services.Impl
{
    public class RegistrySystem
    {
        String name_space = "BriviRen.Promotion.Services.Impl.Parser.";
        String[] modules = new string[]{ "BrandParser" , "ClassParser" , "DepartmentParser" , "DiscountItemParser" , "HappyBirthdayParser" , "ItemNameParser" , "ItemParser" , "MembershipLevelParser" , "MembershipParser" , "OrderSubTotalParser" , "QuantityParser" , "ReferralParser" , "SubClassParser" , "SubDepartmentParser" , "TotalCostParser" , "ItemPriceParser","CustomerBuyTimeParser","CustomerEarningPointParser","EarningPointParser","CustomerAppliedTimeParser","CustomerGroupParser","SourceOriginParser","ReferralByParser","NewRepeatCustomerParser","LapseCustomerParser","JoinDateParser"};
        String methodExecute = "Register";
        public void RegisterModule()
        {
            // Calling RegisterModule again creates new instances, but each Register skips keys
            // already present, so the first registrations remain.
            foreach (string Class in modules)
            {
                // Type.GetType with a namespace-qualified name and no assembly name searches only
                // the calling assembly and mscorlib. An unresolved name returns null,
                // CreateInstance then throws, and the remaining names are not registered.
                Type type = Type.GetType(name_space + Class);
                object parser = Activator.CreateInstance(type);
                type.GetMethod(methodExecute).Invoke(parser, null);
            }
        }
    }
}
