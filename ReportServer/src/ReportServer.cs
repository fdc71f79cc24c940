/*
 * Runs a report method named in a JSON request: Get reads Assembly, ClassName, Method and Param,
 * loads that assembly from under the server's folder, creates the class and calls the method with
 * Param split on '|'. A string result is returned; on any failure the message goes to the console
 * and the empty string is returned.
 */
using System;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Reflection;
using System.IO;

namespace Report.Server
{
    /// <summary>
    /// 自定义报表服务类
    /// </summary>
    public class ReportServer
    {
        public string Get(string json)
        {
            string info = string.Empty;

            try
            {
                JObject json_param = JObject.Parse(json);
                // A missing key makes the indexer give null, so ToString throws and the request
                // ends in the catch.
                string assemblyPath = json_param["Assembly"].ToString();
                string className = json_param["ClassName"].ToString();
                string method = json_param["Method"].ToString();
                string param = json_param["Param"].ToString();

                //1. 动态载入程序集
                // Only an assembly inside the folder the server runs from is loaded; a relative
                // path is taken from that folder.
                string folder = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
                assemblyPath = Path.GetFullPath(Path.Combine(folder, assemblyPath));
                // The trailing separator on the folder stops a '..' path, or a sibling folder
                // sharing the name as a prefix, from passing.
                if (!assemblyPath.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
                {
                    throw new ArgumentException("The assembly lies outside " + folder);
                }
                Assembly dllAssembly = System.Reflection.Assembly.LoadFile(assemblyPath);
                //2. 动态获取类
                Type classType = dllAssembly.GetType(className, false, true);
                //3. 创建类的对象
                Object classObject = Activator.CreateInstance(classType);
                //4. 调用类的方法
                MethodInfo theMethod = classType.GetMethod(method);
                //用户自定义的参数。
                Object[] parameters = null;

                // An empty Param passes null, for a parameterless method; "S001|2026-12" gives two
                // string arguments.
                if (param != string.Empty)
                {
                    parameters = param.Split('|');
                }

                //开始调用方法，用 parameters 传参数
                info = theMethod.Invoke(classObject, parameters) as String;
            }
            catch (Exception e)
            {
                Console.WriteLine("Error is:" + e.Message);
            }

            return info;
        }
    }
}
