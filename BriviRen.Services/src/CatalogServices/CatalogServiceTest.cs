/*
 * Declares an empty internal class, CatalogServiceTest, with no members or behavior.
 */
using BriviRen.Framework;
using BriviRen.WSProxy.WcfCatalogService;
using BriviRen.Security;
using RestSharp;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using BriviRen.DBEntity;
namespace BriviRen.Services.CatalogServices
{
    class CatalogServiceTest
    {
    }
}
