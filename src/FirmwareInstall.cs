using System;
using System.Linq;

namespace IXVEVO
{
    /// <summary>
    /// Basic firmware install.
    /// </summary>
    public interface IFirmwareInstall
    {
        /// <summary>
        /// Query the version of the firmware that is packaged within the driver.
        /// </summary>
        /// <returns>An HPFI_RESULT with the packaged firmware version
        /// in FirmwareInfo.Version or information about the nature
        /// of the problem if FirmwareInfo.Result indicates a failure.
        /// </returns>
        FirmwareInfo PackagedFirmwareInfo();

        /// <summary>
        /// Query the version of the driver's installed firmware.
        /// </summary>
        /// <returns>An HPFI_RESULT with the installed firmware version
        /// in FirmwareInfo.Version or information about the nature
        /// of the problem if FirmwareInfo.Result indicates a failure.
        /// </returns>
        /// <remarks>The FirmwareInfo.Version is obtained from the firmware
        /// itself, if the driver supports this. If the driver doesn't
        /// provide the install (e.g. DeviceIoControl) mechanism, this version
        /// is read from the Registry, which means the IXVEVO device
        /// driver must be installed first.</remarks>
        FirmwareInfo InstalledFirmwareInfo();

        /// <summary>
        /// Install the firmware packaged with the driver.
        /// </summary>
        /// <returns>
        /// A possible return is HPFI_RESULT.SUCCESS_REBOOT, which means this software component
        /// has successfully modified the device, but the device requires a system reboot for 
        /// the new firmware to take full effect. Another possible return is HPFI_RESULT.SUCCESS
        /// meaning no reboot is required after the install.
        /// </returns>
        FirmwareInfo Install();

    }

    /// <summary>
    /// Interface to be implemented for Firmware Install version 2.0.
    /// </summary>
    public interface IFirmwareInstall20 : IFirmwareInstall
    {
        /// <summary>
        /// Install the firmware packaged with the driver.
        /// </summary>
        /// <returns>
        /// A possible return is HPFI_RESULT.SUCCESS_REBOOT, which means this software component
        /// has successfully modified the device, but the device requires a system reboot for 
        /// the new firmware to take full effect. Another possible return is HPFI_RESULT.SUCCESS
        /// meaning no reboot is required after the install.
        /// </returns>
        FirmwareInfo Install(bool bForce = false);

        /// <summary>
        /// Stage the firmware packaged with the driver.
        /// </summary>
        /// <returns>
        /// A possible return is HPFI_RESULT.SUCCESS_REBOOT, which means this software component
        /// has successfully modified the device, but the device requires a system reboot for 
        /// the new firmware to take full effect. Another possible return is HPFI_RESULT.SUCCESS
        /// meaning no reboot is required after the install.
        /// </returns>
        FirmwareInfo Stage(bool bForce = false);

    }

    /// <summary>
    /// Interface to be implemented for Firmware Install version 2.2.
    /// </summary>
    public interface IFirmwareInstall22 : IFirmwareInstall20
    {
        /// <summary>
        /// Query the version of the firmware that is packaged within the driver.
        /// </summary>
        /// <returns>An HPFI_RESULT with the packaged firmware version
        /// in FirmwareInfo.Version or information about the nature
        /// of the problem if FirmwareInfo.Result indicates a failure.
        /// </returns>
        FirmwareInfo PackagedFirmwareInfo(FirmwareOption option);

        /// <summary>
        /// Query the version of the driver's installed firmware.
        /// </summary>
        /// <returns>An HPFI_RESULT with the installed firmware version
        /// in FirmwareInfo.Version or information about the nature
        /// of the problem if FirmwareInfo.Result indicates a failure.
        /// </returns>
        /// <remarks>The FirmwareInfo.Version is obtained from the firmware
        /// itself, if the driver supports this. If the driver doesn't
        /// provide the install (e.g. DeviceIoControl) mechanism, this version
        /// is read from the Registry, which means the IXVEVO device
        /// driver must be installed first.</remarks>
        FirmwareInfo InstalledFirmwareInfo(FirmwareOption option);

        /// <summary>
        /// Install the firmware packaged with the driver.
        /// </summary>
        /// <returns>
        /// A possible return is HPFI_RESULT.SUCCESS_REBOOT, which means this software component
        /// has successfully modified the device, but the device requires a system reboot for 
        /// the new firmware to take full effect. Another possible return is HPFI_RESULT.SUCCESS
        /// meaning no reboot is required after the install.
        /// </returns>
        FirmwareInfo Install(FirmwareOption option); 

    }
}
