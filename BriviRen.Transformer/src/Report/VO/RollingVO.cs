namespace BriviRen.Transformer.Report.VO
{
    //------------------------------------------------------------------------
    public class RollingVO : CRMTimeVO
    {
    }
}
