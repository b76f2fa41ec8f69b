namespace ZenbeNia.Device.Net
{
    /// <summary>
    /// The connection count PosModule.SpQueryConnections reports; 0 means none.
    /// </summary>
    public enum CONNECTION_STATE
    {
        DISCONNECTED = 0
    }
}
