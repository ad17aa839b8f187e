namespace TalneRo.DeployVersion
{
    /// <summary>
    /// 发行版本: the edition this build is, read by name into DeployVersionEnum.
    /// </summary>
    public class DeployVersion
    {
        private DeployVersion()
        {
        }

        public string Version
        {
            get { return "Release"; }
        }
    }
}
