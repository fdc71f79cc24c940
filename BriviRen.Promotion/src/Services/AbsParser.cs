/*
 * Base for parsers that turn a promotion condition into a script call, plus the static registry
 * mapping each ConditionType to its parser. TryParse serializes the condition to JSON, escapes it
 * and formats it as a call on this.PromotionEngine. GetParser fills the registry on first use
 * through RegistrySystem and returns null for an unregistered key.
 */
using BriviRen.Promotion.Infrastructure.VO;
using BriviRen.Promotion.Services.Impl;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BriviRen.Promotion.Services
{
    public abstract class AbsParser
    {
        /// <summary>
        /// The placeholders take the target object, method name and payload, with false as the
        /// fixed second argument.
        /// </summary>
        protected string expression = "{0}.{1}(\"{2}\", false)";

        public abstract void Register();

        public abstract string TryParse(ConditionBase condition, bool javaScript);

        public virtual string TryParse<DetailMethod>(DetailMethod method, ConditionBase condition)
        {
            var json = JsonConvert.SerializeObject(condition);
            // @ is escaped first and backslashes are then doubled, so literal @ cannot be confused
            // with the quotes that become @ on the next line, which leaves no double quote inside
            // the quoted payload.
            json = json.Replace("@", "\\u0040").Replace("\\", "\\\\");
            json = json.Replace('"', '@');
            return string.Format(expression, "this.PromotionEngine", method, json);
        }

        protected static Dictionary<ConditionType, AbsParser> ListParser = new Dictionary<ConditionType, AbsParser>();

        public static AbsParser GetParser(ConditionType key)
        {
            AbsParser parse = null;
            // The registry is filled only while it is completely empty.
            if (ListParser.Count == 0)
            {
                var r = new RegistrySystem();
                r.RegisterModule();
            }
            try
            {
                // A missing key throws, which is logged, and null is returned.
                parse = ListParser[key];
            }
            catch (System.Exception ex)
            {
                Microsoft.Practices.EnterpriseLibrary.Logging.Logger.Write(ex.Message + "\n" + ex.StackTrace + "\n" + ex.InnerException?.StackTrace + "\n", "Promotion");
            }
            return parse;
        }
    }
}
