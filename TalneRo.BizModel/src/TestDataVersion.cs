/*
 * Names the version of stored test data by number and description. Fixed instances for unknown
 * (0), version 1 and version 2 are made once in the static constructor. Equality, Equals and
 * IsUnknown compare only the version number. Parse recognizes version 1 alone; any other text, "2"
 * included, yields Unknow, and CurrentVersion is version 1.
 */
using System;
namespace TalneRo.BizModel
{
    [Serializable()]
    public struct TestDataVersion
    {
        private Int32 _version;
        private string _Description;
        private static readonly TestDataVersion _Unknow;
        private static TestDataVersion _Ver1;
        private static TestDataVersion _Ver2;

        static TestDataVersion()
        {
            _Unknow = new TestDataVersion(0, "");
            _Ver1 = new TestDataVersion(1,"初始版本");
            _Ver2 = new TestDataVersion(2, "未使用");
        }

        /// <summary>
        /// 美化输出版本信息
        /// </summary>
        /// <returns>美化过的版本信息</returns>
        public override string ToString()
        {
            // Prints only the number, e.g. "1".
            return Version.ToString();
        }

        /// <summary>
        /// Private, so callers get instances from the static properties or from
        /// default(TestDataVersion), which has version 0 and a null description.
        /// </summary>
        private TestDataVersion(Int32 version,string desc)
        {
            _version = version;
            _Description = desc;
        }

        /// <summary>
        /// 是否是未知类型
        /// </summary>
        /// <returns></returns>
        public bool IsUnknown()
        {
            // A default instance also has version 0, so it counts as unknown.
            return this.Equals(Unknow);
        }

        /// <summary>
        /// 未知类型
        /// </summary>
        public static TestDataVersion Unknow
        {
            get
            {
                return _Unknow;
            }
        }

        public static TestDataVersion Ver1
        {
            get
            {
                return _Ver1;
            }
        }
        
        public static TestDataVersion Ver2
        {
            get
            {
                return _Ver2;
            }
        }

        /// <summary>
        /// 当前版本
        /// </summary>
        public static TestDataVersion CurrentVersion
        {
            get
            {
                return Ver1;
            }
        }

        public Int32 Version
        {
            get
            {
                // The unknown number is 0 as well, so a 0 stays 0.
                if (_version == 0)
                    _version = _Unknow._version;
                return _version;
            }
            set { _version = value; }
        }

        /// <summary>
        /// 版本描述
        /// </summary>
        public string Description
        {
            get 
            {
                // A null description, as in a default instance, is replaced on read by the unknown
                // instance's description.
                if (_Description == null)
                {
                    _Description = Unknow.Description;
                }
                return _Description;
            }
            set { _Description = value; }
        }


        public static bool operator == (TestDataVersion r1, TestDataVersion r2)
        {
            return r1.Version == r2.Version;
        }

        public static bool operator != (TestDataVersion r1, TestDataVersion r2)
        {
            return r1.Version != r2.Version;
        }
  
        /// <summary>
        /// 是否相等
        /// </summary>
        /// <param name="obj">比较对象</param>
        /// <returns>相等true 不相等 false</returns>
        public override bool Equals(object obj)
        {
            if (obj is TestDataVersion)
            {
                TestDataVersion value = (TestDataVersion)obj;
                return value == this;
            }
            return false;
        }

        /// <summary>
        /// 比较版本信息是否相等
        /// </summary>
        /// <param name="value">待比较的版本</param>
        /// <returns>返回相等结果 相等true 不相等 false</returns>
        public bool IsEquals(string value)
        {
            // Upper-casing does not affect the number. Text that is not an integer gives false,
            // and int.TryParse accepts surrounding spaces, so " 1 " matches version 1.
            string tmp = value.ToUpper();
            int version = 0;
            if (!int.TryParse(tmp, out version))
            {
                return false;
            }
            return version == this.Version;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// 解析版本信息
        /// </summary>
        /// <param name="value">字符串格式的版本信息</param>
        /// <returns>解析到的版本信息</returns>
        public static TestDataVersion Parse(string value)
        {
            // Null or empty text gives Unknow without parsing.
            if (string.IsNullOrEmpty(value))
                return Unknow;
            // The candidate list holds Ver1 alone; an instance must be listed here for Parse to
            // return it.
            System.Collections.Generic.List<TestDataVersion> vers = new System.Collections.Generic.List<TestDataVersion>() { Ver1};
            for (int i = 0; i < vers.Count; i++)
            {
                if (vers[i].IsEquals(value.ToUpper()))
                {
                    return vers[i];
                }
            }
            return Unknow;
        }

    }
}
