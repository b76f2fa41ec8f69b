namespace ZenbeNia.Device
{
    /// <summary>
    /// for showing the message when completing the operation
    /// </summary>
    public delegate void ShowMessageHandler(string msg);

}
