namespace TalneRo.Base
{
    /// <summary>
    /// Selects how objects are serialized: binary, XML or SOAP.
    /// </summary>
    public enum SerializerType
    {
        /// <summary>
        /// 二进制方式
        /// </summary>
        BINARY,
        /// <summary>
        /// 采用XML方式
        /// </summary>
        XML,
        /// <summary>
        ///采用SOAP通讯协议
        /// </summary>
        SOAP

    }
}
