/*
 * A report list type whose detail entries carry no fields.
 */
namespace BriviRen.Transformer.Report.DTO.CRM
{
    public class CRMDetailDTO
    {

    }

    public class CRMDTO : DRBaseListDTO<CRMDetailDTO>
    {

    }
}
