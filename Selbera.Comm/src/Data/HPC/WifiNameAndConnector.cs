/*
 * Pairs a Wi-Fi network name with a WIFIConnector value and renders the pair as text.
 */
namespace Selbera.Comm.Data.HPC
{
    using System;

    [Serializable]
    public struct WifiNameAndConnector
    {
        private string _WifiName;
        private WIFIConnector _wifiConnector;

        public WifiNameAndConnector(string name, WIFIConnector wificonnector)
        {
            this._WifiName = name;
            this._wifiConnector = wificonnector;
        }

        public string WifiName
        {
            get => 
                this._WifiName;
            set => 
                this._WifiName = value;
        }

        public WIFIConnector WifiConnector
        {
            get => 
                this._wifiConnector;
            set => 
                this._wifiConnector = value;
        }

        /// <summary>
        /// Each read returns a new pair with an empty name and WIFIConnector.Unknow.
        /// </summary>
        public static WifiNameAndConnector Empty =>
            new WifiNameAndConnector(string.Empty, WIFIConnector.Unknow);

        public override string ToString()
        {
            // A null or empty name, as in Empty or a default instance, gives ?? followed by the
            // connector; otherwise the form is name:connector, so a name of Lab gives Lab:
            // followed by the connector's text.
            if (string.IsNullOrEmpty(this._WifiName))
            {
                return $"?? {this._wifiConnector}";
            }
            return (this._WifiName + ":" + ((object) this._wifiConnector));
        }
    }
}
