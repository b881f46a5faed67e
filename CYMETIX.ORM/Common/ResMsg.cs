namespace CYMETIX.ORM.Common
{
    /// <summary>
    /// 结果码（CymetixException 的 code）
    /// </summary>
    public enum ResMsg
    {
        Error = 1,
    }
}
