// Stand-in for the Android Bluetooth multiplayer plugin: its mode, starting a server or joining
// one, and stopping. No radio here: the other phone "connects" when the host's `peer` command
// calls PeerConnects.
using System;

namespace LostPolygon.AndroidBluetoothMultiplayer
{
    public static class AndroidBluetoothMultiplayer
    {
        private static bool _initialized;
        private static BluetoothMultiplayerMode _mode = BluetoothMultiplayerMode.None;

        /// <summary>
        /// Raised when the other phone connects to this one's server or this one joins it.
        /// </summary>
        public static event Action DeviceConnected;

        public static bool Initialize()
        {
            _initialized = true;
            return true;
        }

        public static BluetoothMultiplayerMode GetCurrentMode()
        {
            return _mode;
        }

        /// <summary>
        /// Listens for the other phone; false before Initialize.
        /// </summary>
        public static bool StartServer()
        {
            return Begin(BluetoothMultiplayerMode.Server);
        }

        /// <summary>
        /// Looks for the other phone's server to join; false before Initialize.
        /// </summary>
        public static bool StartClient()
        {
            return Begin(BluetoothMultiplayerMode.Client);
        }

        private static bool Begin(BluetoothMultiplayerMode mode)
        {
            if (!_initialized)
            {
                return false;
            }
            _mode = mode;
            Console.WriteLine("Bluetooth: " + (mode == BluetoothMultiplayerMode.Server ? "listening" : "looking for a host"));
            return true;
        }

        public static bool Stop()
        {
            _mode = BluetoothMultiplayerMode.None;
            Console.WriteLine("Bluetooth: stopped");
            return true;
        }

        /// <summary>
        /// The other phone connects; nothing happens unless this one listens or looks.
        /// </summary>
        public static bool PeerConnects()
        {
            if (_mode == BluetoothMultiplayerMode.None || DeviceConnected == null)
            {
                return false;
            }
            Console.WriteLine("Bluetooth: the other phone is connected");
            DeviceConnected();
            return true;
        }
    }
}
