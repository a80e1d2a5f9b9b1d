namespace Fennovel.BP.DataStruct
{
    /// <summary>
    /// Keys of the status-bit groups, the same ids the SH367309 model registers for them.
    /// </summary>
    internal enum FlagBitGroupEnum : uint
    {
        PackStatus = 0x01000016,
        BatteryStatus = 0x01000017
    }
}
