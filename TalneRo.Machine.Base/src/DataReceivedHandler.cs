namespace TalneRo.Machine.Base
{
    /// <summary>
    /// 当接收到数据时，如果主动调用方法发送数据就调用处理函数处理
    /// </summary>
    public delegate void DataReceivedHandler(object sender, string IOValue, CmdInfo cmd);
}
