namespace FenveZa
{
    /// <summary>
    /// Subclasses supply reading and writing of device settings; Initialize and Shutdown only print
    /// a console line and keep no state.
    /// </summary>
    public abstract class FlashConfigAttributes
    {
        /// <summary>
        /// Read settings from the settings
        /// </summary>
        public abstract FlasherDataModels.CanDeviceSettingsAttributes ReadSettings(FlasherDataModels.CanDeviceSettingsAttributes settings);

        /// <summary>
        /// Write setting to file
        /// </summary>
        /// <param name="settings"> pass the settings object to be written corrosponding</param>
        public abstract bool WriteSettings(FlasherDataModels.CanDeviceSettingsAttributes settings);
        public void Initialize()
        {
            System.Console.WriteLine("Flash Config Attributes Initialized");
        }
        public void Shutdown()
        {
            System.Console.WriteLine("Flash Config Attributes Shutdown");
        }
    }
}
