namespace BriviRen.ServicesInterface.Procurement
{
    /// <summary>
    /// Purchase order detail screen, resolved by the contract name "POModel"; ClearAllData resets a
    /// reused screen before Construct shows the given order.
    /// </summary>
    public interface IPurchasingOrder
    {
        void ClearAllData();
        void Construct(object param);
    }
}
