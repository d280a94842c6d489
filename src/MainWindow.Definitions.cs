namespace DalviVia
{
    public partial class MainWindow
    {
        /// <summary>
        /// Upper limit, in characters, for a device name read from the device.
        /// </summary>
        private const int MAX_LENGTH_NAME_STRING = 32;

        //OPERATION RESULT
        public string LastOperationError;

        /// <summary>
        /// When set, the device name is saved locally without any serial traffic.
        /// </summary>
        public bool OfflineModeFlag = false;

        //Communication port.
        public System.IO.Ports.SerialPort CMD_ComPort;



        //ACTIVE CONFIGURATION
        public ActiveRepository ActiveRepo;

        //LASTSAVED CONFIGURATION
        public PresetRepository[] PresetRepo;
    }
}
