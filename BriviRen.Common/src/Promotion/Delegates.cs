/*
 * Delegate shapes over an Item returning a description, a flag, or a property validation message.
 */
namespace BriviRen.Common.Promotion
{
    public delegate string GetDescription(Item item);
    public delegate bool GetDetail(Item item);
    public delegate string ValidateObject(Item item, string property);
}
