/*
 * Declares the PromotionHelper class in the promotion utilities namespace; it has no members and
 * adds no behaviour.
 */
using System.Workflow.ComponentModel;
using BriviRen.DBEntity;
using BriviRen.Framework;
using BriviRen.Promotion.Infrastructure.Utils;
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.PromotionEngine.Parser;
using BriviRen.Services;

namespace BriviRen.Promotion.Infrastructure.Utils
{
    public class PromotionHelper
    {

       
    }
}
