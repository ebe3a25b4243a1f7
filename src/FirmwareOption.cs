namespace IXVEVO
{   
    /// <summary>
    /// In a default instance, stage and force are false and PNPDeviceID is null.
    /// </summary>
    public struct FirmwareOption
    {
        // Holds the flag either for updating now or 
        // mark as staged to update on system reboot
        public bool stage;

        // Holds the flag to enable forced update on HPA devices
        public bool force;

        // Holds the particular device device identifier
        public string PNPDeviceID;
    }
}
