namespace ZenbeNia.Device.Battery
{
    /// <summary>
    /// A higher number means more charge. None is 0 and is also the default. Full is the top
    /// band, the five bars the battery picture draws.
    /// </summary>
    public enum BatvalueEnum
    {
        Full = 5,
        xHigh = 5,
        High = 4,
        Normal = 3,
        Low = 2,
        xLow = 1,
        None = 0
    }
}
