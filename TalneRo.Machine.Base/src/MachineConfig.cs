/*
 * Reads machine settings from INI files. A device type or model comes from the per-user
 * device.ini. The static Address is read once from the extended IO file when the class is first
 * used.
 */
using System;
using TalneRo.Base;
using Utilities = TalneRo.Base.Utilities;
using System.IO;


namespace TalneRo.Machine.Base
{
    public class MachineConfig
    {
        /// <summary>
        /// 获取设备类型或型号
        /// 设备类型/型号 在device.ini中
        /// DeviceName 对应 device.ini文件中Type键下的键
        /// </summary>
        public static string GetDeviceType(string deviceName, string defaultValue)
        {
            // On first use, device.ini is copied from the application folder into the roaming
            // folder, and later reads use that copy.
            string tmp = GlobalParam.AppDataRoamingPath + "\\Config\\device.ini";
            if (!File.Exists(tmp))
            {
                File.Copy(GlobalParam.AppRunPath + "\\Config\\device.ini", tmp);
            }
            // If the company name is "const" (in any letter case), the INI file is skipped and
            // defaultValue is returned.
            if (!SoftwareService.CompanyName.ToLower().Equals("const"))
            {
                return Utilities.ReadINIValue(tmp, "Type", deviceName);
            }
            return defaultValue;
        }

        /// <summary>
        /// 获取扩展机构使用的相对地址（PR极/数据采集机构使用）
        /// </summary>
        public static int Address = GetAddress();

        /// <summary>
        /// Called once by the static Address initializer. Returns 0xFF (255) when the IOSet/Address
        /// value is empty or not a whole number.
        /// </summary>
        public static int GetAddress()
        {
            string addressStr = Utilities.ReadINIValue(GlobalParam.ExtendIOFile, "IOSet", "Address");
            int address = 0xFF;
            if (!string.IsNullOrEmpty(addressStr) && int.TryParse(addressStr, out address))
            {
                return address;
            }
            return 0xFF;
        }
    }
}
