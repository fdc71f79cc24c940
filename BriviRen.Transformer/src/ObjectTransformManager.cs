/*
 * Copies property values between two objects by reflection. If a mapping file is set, its name
 * pairs decide what is copied; otherwise properties with matching names are copied. Each
 * conversion first calls Read, which loads the mapping into a per-instance dictionary on first use
 * and reports whether a mapping file is set; the copy loop takes the mapped or by-name path from
 * that answer. A property that fails to copy is logged and skipped, so the caller always gets a
 * new object, possibly only partly filled. Instances are shared through a lazily built static
 * singleton per TInstance.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Practices.EnterpriseLibrary.Logging;
using BriviRen.ServicesInterface.Transform;
namespace BriviRen.Transformer
{
    public abstract class ObjectTransformManager<TInstance> : TransformManager where TInstance : class,new()
    {
        /// <summary>
        /// Maps a DTO property name (left of '=') to a VO property name (right). It is null until
        /// Read first runs, and the instance then keeps it, so later edits to the mapping file are
        /// not seen.
        /// </summary>
        private Dictionary<string, string> MappingDictionary;
        /// <summary>
        /// A static field exists once per closed generic type, so each TInstance has its own
        /// singleton.
        /// </summary>
        private static TInstance _instance;
        private static object _lock = new Object();
        public static TInstance Instance
        {
            get
            {
                // The lock makes the null check and the creation one step, so concurrent first
                // callers all get the same instance.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new TInstance();
                    }
                    return _instance;
                }
            }
        }
        /// <summary>
        /// Builds a new DTOClass and fills it from vo. For example, the mapping line Name =
        /// CustomerName copies vo.CustomerName into dto.Name; without a mapping, each writable DTO
        /// property is read from the same-named VO property.
        /// </summary>
        public override DTOClass Transform<DTOClass, VOClass>(VOClass vo)
        {
            DTOClass dto = new DTOClass();
            if (Read())
            {
                foreach (var fieldName in MappingDictionary.Keys)
                {
                    try
                    {
                        var propVOName = MappingDictionary[fieldName];
                        // A name missing on either side yields a null PropertyInfo. The resulting
                        // exception is caught and logged for that key only, and the loop moves on.
                        PropertyInfo dtoProp = dto.GetType().GetProperty(fieldName);
                        object value = vo.GetType().GetProperty(propVOName).GetValue(vo, null);
                        dtoProp.SetValue(dto, value, null);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("Error while set properties {0}\n{1}\n{2}", fieldName, ex.Message, ex.StackTrace), "General");
                    }
                }
            }
            else
            {
                foreach (var pro in dto.GetType().GetProperties())
                {
                    try
                    {
                        // Read-only DTO properties are skipped. A VO with no same-named property
                        // throws, and the exception is logged.
                        if (pro.GetSetMethod() != null)
                        {
                            object value = vo.GetType().GetProperty(pro.Name).GetValue(vo, null);
                            pro.SetValue(dto, value, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("Error while set properties {0}\n{1}\n{2}", pro.Name, ex.Message, ex.StackTrace), "General");
                    }
                }
            }
            return dto;
        }
        /// <summary>
        /// Mapping keys are still DTO property names, read from dto here, and the values name the
        /// VO properties written on the new vo. Without a mapping, writable DTO properties are
        /// copied to VO properties of the same name.
        /// </summary>
        public override VOClass TransformBack<VOClass,DTOClass> (DTOClass dto)
        {
            VOClass vo = new VOClass();
            if (Read())
            {
                foreach (var dtoPropName in MappingDictionary.Keys)
                {
                    try
                    {
                        var voPropName = MappingDictionary[dtoPropName];
                        object value = dto.GetType().GetProperty(dtoPropName).GetValue(dto, null);
                        vo.GetType().GetProperty(voPropName).SetValue(vo, value, null);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("Error while set properties {0}\n{1}\n{2}", dtoPropName, ex.Message, ex.StackTrace), "General");
                    }
                }
            }
            else
            {
                foreach(var pro in dto.GetType().GetProperties().Where<PropertyInfo>(x=>x.GetSetMethod()!=null))
                {
                    try
                    {
                        var value = pro.GetValue(dto, null);
                        vo.GetType().GetProperty(pro.Name).SetValue(vo, value, null);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("Error while set properties {0}\n{1}\n{2}", pro.Name, ex.Message, ex.StackTrace), "General");
                    }
                }
            }
            // Runs after either copy path and sets every VO property whose name ends in Specified
            // to true, even when the matching value was not copied. A Specified property that is
            // not a writable bool throws, and the exception is logged.
            foreach (var pro in vo.GetType().GetProperties().Where<PropertyInfo>(x => x.Name.EndsWith("Specified")))
            {
                try
                {
                    pro.SetValue(vo, true, null);
                }
                catch (Exception ex)
                {
                    Logger.Write(string.Format("Error while set properties Specified {0}\n{1}\n{2}", pro.Name, ex.Message, ex.StackTrace), "General");
                }
            }
            return vo;
        }

        /// <summary>
        /// Returns false only when MappingFile is null, which sends callers to by-name copying.
        /// Otherwise it returns true even if the file could not be read, and mapped copying then
        /// walks whatever entries were loaded, possibly none.
        /// </summary>
        private bool Read()
        {
            if (MappingFile == null)
                return false;
            if (MappingDictionary == null)
            {
                {
                    // The dictionary exists before the file is opened, so after a failed read it
                    // stays non-null and later calls do not try the file again.
                    if (MappingDictionary == null) { MappingDictionary = new Dictionary<string, string>(); }
                }
                try
                {
                    var reader = new StreamReader(OpenMappingFile());
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // The // test runs on the untrimmed line, so only lines that start with //
                        // are treated as comments.
                        if (!line.StartsWith("//") && line.Contains("="))
                        {
                            // A line with no '=', such as a blank line, is skipped.
                            string[] properties = line.Trim().Split('=');
                            // "Code = CustomerCode" trims to Code and CustomerCode, and any text
                            // after a second '=' is dropped. When a DTO name appears twice, the
                            // first line wins.
                            string dtoFieldName = properties[0].Trim();
                            string voFieldName = properties[1].Trim();
                            if (!MappingDictionary.ContainsKey(dtoFieldName))
                            {
                                MappingDictionary.Add(dtoFieldName, voFieldName);
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    Logger.Write(string.Format("Error while read file: {0}\n{1}\n{2}", MappingFile, ex.Message, ex.StackTrace), "General");
                }
            }
            return true;
        }
        /// <summary>
        /// Opens the MappingFile pack resource. It stands apart from Read so that the WPF resource
        /// API is loaded only when a mapping file is read: where WPF is missing the failure comes
        /// from here, inside Read's try, and managers without a mapping file still copy by name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Stream OpenMappingFile()
        {
            return Application.GetResourceStream(new Uri("pack://application:,,,/" + MappingFile, UriKind.RelativeOrAbsolute)).Stream;
        }
        /// <summary>
        /// Untyped form of Transform. Property names are looked up on the runtime type of a new
        /// System.Object, with the same mapped or by-name choice and the same per-property logging.
        /// </summary>
        public override object Tranform(object transformObj)
        {
            object returnObj = new object();
            if (Read())
            {
                foreach (var fieldName in MappingDictionary.Keys)
                {
                    try
                    {
                        var propTransformObjName = MappingDictionary[fieldName];
                        PropertyInfo tranformedObjProp = returnObj.GetType().GetProperty(fieldName);
                        object value = transformObj.GetType().GetProperty(propTransformObjName).GetValue(transformObj, null);
                        tranformedObjProp.SetValue(returnObj, value, null);
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("Error while set properties {0}\n{1}\n{2}", fieldName, ex.Message, ex.StackTrace), "General");
                    }
                }
            }
            else
            {
                foreach (var pro in returnObj.GetType().GetProperties())
                {
                    try
                    {
                        if (pro.GetSetMethod() != null)
                        {
                            object value = transformObj.GetType().GetProperty(pro.Name).GetValue(transformObj, null);
                            pro.SetValue(returnObj, value, null);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Write(string.Format("Error while set properties {0}\n{1}\n{2}", pro.Name, ex.Message, ex.StackTrace), "General");
                    }
                }
            }
            return returnObj;
        }
    }
}
