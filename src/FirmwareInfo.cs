using System;

namespace IXVEVO
{
    /// <summary>
    /// The possible results of firmware install actions.
    /// </summary>
    public enum HPFI_RESULT
    {
        SUCCESS,
        SUCCESS_REBOOT,
        DEVICE_NOT_CONNECTED,
        DEVICE_DRIVER_MISSING,
        DEVICE_DRIVER_OUT_OF_DATE,
        PREREQUISITE_NEEDED,
        PACKAGED_FIRMWARE_MISSING,
        FAILED,
        TIMEOUT,
        VERSION_UNAVAILABLE
    }

    /// <summary>
    /// Information about the requested firmware.
    /// </summary>
    public struct FirmwareInfo : IEquatable<FirmwareInfo>
    {
        /// <summary>
        /// The user-friendly name of the firmware or device.
        /// </summary>
        public string Name;

        /// <summary>
        /// The result of a request for information or an attempt to modify the firmware.
        /// </summary>
        public HPFI_RESULT Result;
        
        /// <summary>
        /// A representation of the version of interest.
        /// </summary>
        public FirmwareVersion Version;

        /// <summary>
        /// The date the firmware was released or installed on the device.
        /// </summary>
        public DateTime Date;

        /// <summary>
        /// Additional information about the result. The text is in English.
        /// </summary>
        public string ErrorMsg;

        /// <summary>
        /// Version is compared with FirmwareVersion's == operator, so two null versions count as
        /// equal and otherwise all five fields must match.
        /// </summary>
        public bool Equals(FirmwareInfo other)
        {
            return Name == other.Name &&
                Result == other.Result &&
                Version == other.Version &&
                Date == other.Date &&
                ErrorMsg == other.ErrorMsg;
        }

        public override bool Equals(object obj)
        {
            // The exact type check rejects boxed values of any other type before the unboxing cast
            // below.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            return Equals((FirmwareInfo)obj);
        }

        public override int GetHashCode()
        {
            // Version is cast to object so the null test skips FirmwareVersion's overloaded ==.
            // Equal values give equal hashes, which Equals relies on.
            return (Name == null ? 0 : Name.GetHashCode()) ^ Result.GetHashCode() ^
                   ((object)Version == null ? 0 : Version.GetHashCode()) ^
                   Date.GetHashCode() ^ (ErrorMsg == null ? 0 : ErrorMsg.GetHashCode());
        }

        public static bool operator == (FirmwareInfo fi1, FirmwareInfo fi2)
        {

            return fi1.Equals(fi2);
        }

        public static bool operator != (FirmwareInfo fi1, FirmwareInfo fi2)
        {
            return !fi1.Equals(fi2);
        }
    }
}
