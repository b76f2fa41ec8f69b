namespace ZenbeNia.Device.Wireless
{
    /// <summary>
    /// 读取数据的结果返回的委托
    /// </summary>
    public delegate void GetDateHandler(bool isSuccess, string msg);

}
