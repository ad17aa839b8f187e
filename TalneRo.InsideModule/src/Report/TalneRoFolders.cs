/*
 * Derives the export folder tree from the DefaultExportLocation system setting and the product
 * name, and creates that tree on demand. Every path property is recomputed on each read, so
 * changing the setting moves all folders at once. CreateUserFolders repairs a missing or empty
 * setting, builds the tree and saves the setting when it changed. OpenFolder and the certificate
 * template lookup build on these paths.
 */
using System;
using System.IO;
using System.Windows.Forms;
using NLog;
using TalneRo.BizModel;
using TalneRo.Culture;
using Environment = System.Environment;
namespace TalneRo.InsideModule.Report
{
    public class TalneRoFolders
    {
        public static string RootFolder
        {
            // With DefaultExportLocation D:\Exports and ProductName P, this yields D:\Exports\P,
            // and AssetDir becomes D:\Exports\P\Documents\UUT.
            get { return TalneRo.DataAccess.SystemSetDAO.Instance["DefaultExportLocation"] + @"\" + Base.SoftwareService.ProductName; }
        }

        public static string TemplateFolder
        {
            get { return RootFolder + @"\Certificate Templates"; }
        }

        public static string DocumentFolder
        {
            get { return RootFolder + @"\Documents"; }
        }

        public static string CertificateDir
        {
            get { return DocumentFolder + @"\Certificates"; }
        }

        public static string ScheduleDir
        {
            get { return DocumentFolder + @"\Schedule"; }
        }

        public static string AssetDir
        {
            get { return DocumentFolder + @"\UUT"; }
        }

        public static bool CreateUserFolders()
        {
            var exportPath = DataAccess.SystemSetDAO.Instance["DefaultExportLocation"];
            var oldpath = exportPath;
            try
            {
                // An empty or nonexistent location falls back to the user's Personal (My
                // Documents) folder and stores it in the setting, which RootFolder reads.
                if (string.IsNullOrEmpty(exportPath) || !Directory.Exists(exportPath))
                {
                    exportPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
                    DataAccess.SystemSetDAO.Instance["DefaultExportLocation"] = exportPath;
                }
                // RootFolder must be read after the fallback above, since it is built from the
                // setting.
                if (!Directory.Exists(RootFolder))
                {
                    Directory.CreateDirectory(RootFolder);
                }
                //TemplateFolder
                if (!Directory.Exists(TemplateFolder))
                {
                    Directory.CreateDirectory(TemplateFolder);
                }
                //CertificateDir
                if (!Directory.Exists(CertificateDir))
                {
                    // CreateDirectory also creates missing parents, so this call creates
                    // DocumentFolder as well.
                    Directory.CreateDirectory(CertificateDir);
                }
                //ScheduleDir
                if (!Directory.Exists(ScheduleDir))
                {
                    Directory.CreateDirectory(ScheduleDir);
                }
                //AssetDir
                if (!Directory.Exists(AssetDir))
                {
                    Directory.CreateDirectory(AssetDir);
                }
                return true;
            }
            catch (Exception ex)
            {
                LogWrapper.Exception(ex);
                // On any failure the setting is cleared, so the next call falls back to the
                // Personal folder again.
                DataAccess.SystemSetDAO.Instance["DefaultExportLocation"] = "";
                return false;
            }
            finally
            {
                // The setting is saved only when it differs from its value on entry, which covers
                // both the fallback and the cleared case; if it was already empty and the call
                // fails, nothing is saved.
                if (!string.Equals(oldpath, DataAccess.SystemSetDAO.Instance["DefaultExportLocation"]))
                {
                    DataAccess.SystemSetDAO.Instance.Save();
                }
            }
        }

        public static void OpenFolder()
        {
            // Folders are created only when DocumentFolder is missing; an existing DocumentFolder
            // is opened as it is.
            if (!Directory.Exists(DocumentFolder))
            {
                if (!CreateUserFolders())
                {
                    MessageBox.Show(CultureManager.Resources["ExportLocationError"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            TalneRo.Base.TalneRoFile.OpenDocument(DocumentFolder);
        }

        /// <summary>
        /// 检查证书文件夹是否已正确设置，并创建文件夹
        /// </summary>
        public static bool CheckCertificateDir()
        {
            try
            {
                //CertificateDir
                if (!Directory.Exists(CertificateDir))
                {
                    // Only the certificate folder and its missing parents are created; the export
                    // location setting is not checked or repaired here.
                    Directory.CreateDirectory(CertificateDir);
                }
                return true;
            }
            catch
            {
                MessageBox.Show(CultureManager.Resources["ExportLocationError"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// 获取证书模板位置
        /// </summary>
        public static string GetCertificateTemplate(AssetType type)
        {
            // A CertTemplateStyle value of "1" selects the templates under TemplateFolder; any
            // other value selects the built-in defaults from GlobalParam.
            var custom = DataAccess.SystemSetDAO.Instance["CertTemplateStyle"].Equals("1");
            return GetCertificateTemplate(type, custom);
        }

        /// <summary>
        /// 获取证书模板位置
        /// </summary>
        public static string GetCertificateTemplate(AssetType type, bool custom)
        {
            if (!custom)
            {
                if (type == AssetType.Gauge) return Base.GlobalParam.GaugeDefaultTemplate;
                else if (type == AssetType.Transmitter) return Base.GlobalParam.TransmitterDefaultTemplate;
                else if (type == AssetType.Switch) return Base.GlobalParam.SwitchDefaultTemplate;
                else return "";
            }
            else
            {
                // Custom templates are fixed file names in TemplateFolder, and the file is not
                // checked for existence. Asset types other than Gauge, Transmitter and Switch
                // yield an empty string in both branches.
                if (type == AssetType.Gauge) return TemplateFolder + @"\GaugeTemplate.xls";
                else if (type == AssetType.Transmitter) return TemplateFolder + @"\TransmitterTemplate.xls";
                else if (type == AssetType.Switch) return TemplateFolder + @"\SwitchTemplate.xls";
                else return "";
            }
        }
    }
}
