/*
 * Reflection helpers map between enum member names, values, the text of each member's
 * DescriptionAttribute, and the localized string found by using that description as a key into
 * CultureManager.Resources. GetEnumDescription is the shared lookup that most of the others build
 * on: it reads the attribute of one named field and returns an empty string when there is none.
 * The reverse lookups walk Enum.GetNames in order and return the first member whose description,
 * raw or localized, equals the given text, or an empty string when none does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using TalneRo.Culture;
using System.ComponentModel;

namespace TalneRo.Base
{
    public static class EnumHelper
    {
        /// <summary>
        /// 获取枚举内所有的值
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static string[] GetEnumNames(Type enumType)
        {
            return Enum.GetNames(enumType);
        }

        public static object GetEnumValue(Type enumType, string name)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for an empty or
            // unknown name.
            object value = Enum.Parse(enumType, name);
            return value;
        }

        /// <summary>
        /// 获取枚举类中的所有描述
        /// </summary>
        /// <param name="enumType">枚举类的类型</param>
        /// <returns>所有描述的集合</returns>
        public static string[] GetEnumAllDescriptions(Type enumType)
        {
            string[] names = Enum.GetNames(enumType);
            List<string> result = new List<string>();

            foreach (string name in names)
            {
                // A member without a DescriptionAttribute yields an empty string rather than null,
                // so it still adds an empty entry.
                string desc = GetEnumDescription(enumType, name);
                if (desc != null) result.Add(desc);
            }
            return result.ToArray();
        }

        /// <summary>
        /// 获取多语言资源消息后的枚举描述，将Description作为资源文件的消息名
        /// </summary>
        /// <param name="enumType"></param>
        /// <returns></returns>
        public static string[] GetEnumAllDescriptionsByResxName(Type enumType)
        {
            return GetEnumAllDescriptionsByResxName(enumType, true);
        }

        public static string[] GetEnumAllDescriptionsByResxName(Type enumType, bool containEmpty)
        {              
            string[] names = Enum.GetNames(enumType);
            List<string> result = new List<string>();
            foreach (string name in names)
            {
                string desc = GetEnumDescription(enumType, name);
                if (desc != null)
                {
                    string s = CultureManager.Resources[desc];
                    // With containEmpty false, entries whose resource lookup gives an empty string
                    // are dropped; the one-argument overload keeps them.
                    if (s != string.Empty || containEmpty) result.Add(s);
                }
                    
            }
            return result.ToArray();
        }

        /// <summary>
        /// 通过资源文件的文本取枚举名称
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="resources"></param>
        /// <returns></returns>
        public static string GetEnumNameByResxDescription(Type enumType, string desc)
        {
            string[] names = Enum.GetNames(enumType);
            foreach (string name in names)
            {
                string desc1 = GetEnumDescription(enumType, name);
                string desc2 = CultureManager.Resources[desc1];
                // Each member's description is looked up in the current resources and compared
                // ordinally with desc; the first match wins, and no match gives an empty string.
                if (desc2 != null && desc2.Equals(desc))
                {
                    return name;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 取服资源中枚举的文本
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static string GetEnumDescriptionWithResx(Type enumType, string val)
        {
            if (string.IsNullOrEmpty(val)) return string.Empty;
            // val must be the exact name of a field of enumType; for any other non-empty name
            // GetField returns null and the next line throws.
            FieldInfo fi = enumType.GetField(val);
            object[] objs = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
            if (objs.Length > 0)
            {
                DescriptionAttribute da = objs[0] as DescriptionAttribute;
                if (da != null)
                {
                    return CultureManager.Resources[da.Description];
                }
            }
            return string.Empty;
        }

        public static object GetValueByResxDescription(Type enumType, string desc)
        {
            // When no localized description matches, the empty name makes Enum.Parse throw
            // ArgumentException.
            return GetEnumValue(enumType, GetEnumNameByResxDescription(enumType, desc));
        }

        /// <summary>
        /// 获取枚举的具体描述(未取资源文件)
        /// </summary>
        /// <param name="enumType">枚举类的类型</param>
        /// <param name="val">枚举类中的变量名</param>
        /// <returns>变量的具体描述</returns>
        public static string GetEnumDescription(Type enumType, string val)
        {
            if (string.IsNullOrEmpty(val)) return string.Empty;
            //根据枚举类型以及枚举中的变量名得到表示该变量名的FieldInfo对象
            FieldInfo fi = enumType.GetField(val);

            //FieldInfo对象调用GetCustomAttributes方法得到这个变量的所有自定义属性，以Object[]的形式返回
            object[] objs = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);

            //返回这个变量的Description属性
            if (objs.Length > 0)
            {
                DescriptionAttribute da = objs[0] as DescriptionAttribute;
                if (da != null)
                {
                    return da.Description;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// 通过描述取枚举名称
        /// </summary>
        /// <param name="enumType"></param>
        /// <param name="desc"></param>
        /// <returns></returns>
        public static string GetEnumNameByDescription(Type enumType, string desc)
        {
            string[] names = Enum.GetNames(enumType);
            foreach (string name in names)
            {
                string desc1 = GetEnumDescription(enumType, name);
                // Descriptions are compared case-sensitively. Members without the attribute report
                // an empty description, so an empty desc returns the first such member.
                if (desc1 != null && desc1.Equals(desc))
                {
                    return name;
                }
            }
            return string.Empty;
        }
    }
}
