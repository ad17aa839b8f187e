using System;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using TalneRo.Culture;
using NLog;
using System.IO;

namespace TalneRo.Base
{
    public enum DeployVersionEnum
    {
        /// <summary>
        /// 无效
        /// </summary>
        InValid = -1,
        /// <summary>
        /// 演示
        /// </summary>
        Demo = 0,
        /// <summary>
        /// 正式
        /// </summary>
        Release = 1
    }
    public class SoftwareService
    {
        /// <summary>
        /// Replaced on each GetDeployVersion call that finds the file.
        /// </summary>
        static Assembly deployAssembly;
        static DeployVersionEnum _DeployVersion = DeployVersionEnum.InValid;
        /// <summary>
        /// Backing fields for the four name properties; null until GetDeployVersion reaches each
        /// attribute.
        /// </summary>
        static string c, d, g, h;

        /// <summary>
        /// 当前DEPLOY版本
        /// </summary>
        public static DeployVersionEnum DeployVersion
        {
            get
            {
                // Stays InValid until GetDeployVersion parses a Version value.
                return _DeployVersion;
            }
        }

        /// <summary>
        /// 公司名
        /// </summary>
        public static string CompanyName
        {
            get { return c; }
            private set { c = value; }
        }

        /// <summary>
        /// 版权信息
        /// </summary>
        public static string Copyright
        {
            get { return d; }
            private set { d = value; }
        }

        /// <summary>
        /// 产品名
        /// </summary>
        public static string ProductName
        {
            get { return g; }
            private set { g = value; }
        }

        /// <summary>
        /// 产品标题
        /// </summary>
        public static string ProductTitle
        {
            get { return h; }
            private set { h = value; }
        }

        /// <summary>
        /// 验证序列号
        /// </summary>
        public static bool Validate()
        {
            bool result = true;
            try
            {
                // Path comes from this assembly's folder, not the working directory.
                string softwarePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\SPATools.exe";
                if (!File.Exists(softwarePath))
                {
                    MessageBox.Show(string.Format(CultureManager.Resources["SPA_FileMissingError"]), CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = false;
                    return result;
                }
                StringBuilder publicInfo = new StringBuilder();
                // The leading field is empty. Folder C:\App, company Co, product P and culture
                // zh-CN give "|C:\App|Co|P|zh-CN".
                publicInfo.Append(string.Format("{0}|{1}|{2}|{3}|{4}", "", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), CompanyName, ProductName, CultureManager.CurrentCultureInfo.Name));
                byte[] tempBuffer = File.ReadAllBytes(softwarePath);
                Assembly tempAssembly = Assembly.Load(tempBuffer);
                Type spaVerifierType = tempAssembly.GetType("CYLAVIO.UserInterface.CDKeyVerifierV1");
                // Static method invoked with no target instance; the builder is the single
                // argument, so the verifier can change its text.
                object tempRet = spaVerifierType.InvokeMember("VerifySoftware", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, new object[] { publicInfo });
                // 0 passes and any other integer fails; a non-numeric result throws and lands in
                // the catch.
                int ret = int.Parse(tempRet.ToString());
                // Read after the call, so the message shows whatever text the verifier left in the
                // builder.
                string errorMsg = publicInfo.ToString();
                if (ret == 0)
                { }
                else
                {
                    MessageBox.Show(errorMsg, CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    result = false;
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Reflection invocation wraps the verifier's exception, so only the inner one is
                // shown and logged; other failures return false quietly.
                if (ex.InnerException != null)
                {
                    MessageBox.Show(ex.InnerException.Message, CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    LogWrapper.Exception(ex.InnerException);
                }
                result = false;
            }
            return result;
        }
        /// <summary>
        /// 获取当前DEPLOY版本
        /// </summary>
        public static DeployVersionEnum GetDeployVersion()
        {
            try
            {
                // Reset first so an early return or exception leaves InValid rather than an
                // earlier result.
                _DeployVersion = DeployVersionEnum.InValid;

                string deployPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\TalneRo.Deployment.dll";
                if (!File.Exists(deployPath))
                {
                    return DeployVersionEnum.InValid;
                }
                byte[] tempBuffer = File.ReadAllBytes(deployPath);
                deployAssembly = Assembly.Load(tempBuffer);
                // A missing attribute makes the cast null and the next access throw; names
                // assigned before that keep their new values.
                System.Reflection.AssemblyCompanyAttribute ct = (System.Reflection.AssemblyCompanyAttribute)System.Attribute.GetCustomAttribute(deployAssembly, typeof(System.Reflection.AssemblyCompanyAttribute));
                CompanyName = ct.Company;

                System.Reflection.AssemblyProductAttribute prodcut = (System.Reflection.AssemblyProductAttribute)System.Attribute.GetCustomAttribute(deployAssembly, typeof(System.Reflection.AssemblyProductAttribute));
                ProductName = prodcut.Product;

                System.Reflection.AssemblyCopyrightAttribute outCopyright = (System.Reflection.AssemblyCopyrightAttribute)System.Attribute.GetCustomAttribute(deployAssembly, typeof(System.Reflection.AssemblyCopyrightAttribute));
                Copyright = outCopyright.Copyright;

                System.Reflection.AssemblyTitleAttribute title = (System.Reflection.AssemblyTitleAttribute)System.Attribute.GetCustomAttribute(deployAssembly, typeof(System.Reflection.AssemblyTitleAttribute));
                ProductTitle = title.Title;

                Type t = deployAssembly.GetType("TalneRo.DeployVersion.DeployVersion");
                // true allows a non-public parameterless constructor.
                object obj = Activator.CreateInstance(t, true);
                PropertyInfo pi = t.GetProperty("Version");
                object value = pi.GetValue(obj, null);
                if (value != null)
                {
                    // Names or numbers both parse: "Release" or "1" give Release, and an
                    // out-of-range numeric string parses without error.
                    _DeployVersion = (DeployVersionEnum)(Enum.Parse(typeof(DeployVersionEnum), value.ToString()));
                    return DeployVersion;
                }
            }
            catch (Exception e)
            {
                LogWrapper.Exception(e);
            }
            // Reached when Version is null or an exception was caught, giving InValid.
            return _DeployVersion;
        }
    }
}
