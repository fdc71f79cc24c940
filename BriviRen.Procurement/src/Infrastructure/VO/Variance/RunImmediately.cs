/*
 * Handler type that receives only the sender, with no event arguments.
 */
namespace BriviRen.Procurement.Infrastructure.VO.Variance
{
    public delegate void RunImmediately(object sender);
}
