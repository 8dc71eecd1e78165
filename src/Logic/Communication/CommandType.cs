/*
 * Lists the device commands with explicit numbers from 0 (None) to 33. CommandNames gives each one
 * a display text, except None, Get2Devices and UnlockPairDevices.
 */
namespace RE434Manager.Logic.Communication
{
    public enum CommandType
    {
        None = 0,
        GetMemoryStatus = 1,
        GetDevice = 2,
        GetRelayConfig = 3,
        RemoveDevice = 4,
        StoreDevice = 5,
        StoreRelayConfig = 6,
        ClearMemory = 7,
        RunRelay = 8,
        Confirm = 9,
        Error = 10,
        Event = 11,
        GetDevicesChecksum = 12,
        GetFirmwareVersion = 13,
        /// <summary>
        /// Get2Devices has no branch in CommandNames, so it is shown as the unknown-command text.
        /// </summary>
        Get2Devices = 14,
        GetMasterIndex = 15,
        SetMasterIndex = 16,
        SetAdditionalConfig = 17,
        GetAdditionalConfig = 18,
        SetEncryptionCode = 19,
        GetEventById = 20,
        GetTime = 21,
        SetTime = 22,
        GetAccessRange = 23,
        SetAccessRange = 24,
        GetAccessGroupAndRangeCount = 25,
        GetAccessGroupData = 26,
        SetAccessGroupData = 27,
        GetAccessDataChecksum = 28,
        ClearEventLog = 29,
        SetPinCode = 30,
        /// <summary>
        /// UnlockPairDevices has no branch in CommandNames either.
        /// </summary>
        UnlockPairDevices = 31,
        GetCalibration = 32,
        SetCalibration = 33
    }
}
