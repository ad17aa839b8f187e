/*
 * Builds a WinForms ImageList of module icons from the same configuration table that drives module
 * loading, reading each image by its ModuleImageKey from a resource set embedded in this assembly.
 * The list uses 32-bit color and a square size given by the caller.
 */
using System.Resources;
using System.Windows.Forms;
using TalneRo.DataAccess.SystemDataSet;
using System.Drawing;

namespace TalneRo.Module.Management
{
    public class ImageResourceManager
    {
        public ImageResourceManager()
        {
        }

        /// <summary>
        /// 根据模块配置列表，创建图片组
        /// </summary>
        /// <param name="size"></param>
        /// <param name="moduleConfigTable"></param>
        /// <returns></returns>
        public static ImageList GetImageList(int size, T_ModuleConfigDataTable moduleConfigTable)
        {
            ImageList imagelist = new ImageList();
            imagelist.ColorDepth = ColorDepth.Depth32Bit;  //支持ALPHA通道
            imagelist.ImageSize = new Size(size, size); //根据该大小前缩放

            #region 模块翻译
            string Resx = "TalneRo.Module.Management.Image48x48Resource";
            // Resources are read from the assembly that contains this class, under the given base
            // name.
            ResourceManager resManager = new ResourceManager(Resx, typeof(TalneRo.Module.Management.ImageResourceManager).Assembly);
            #endregion
            foreach (T_ModuleConfigRow row in moduleConfigTable)
            {
                // A key with no resource, or a resource that is not an Image, gives null and the
                // row is skipped.
                Image image = resManager.GetObject(row.ModuleImageKey) as Image;
                if (image == null )
                    continue;
                // Keeps only the first image per key, so several rows sharing a key add one entry.
                if(imagelist.Images.ContainsKey(row.ModuleImageKey))
                    continue;
                imagelist.Images.Add(row.ModuleImageKey,image);
            }
            return imagelist;
        }
    }
}
