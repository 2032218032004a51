/*
 * Bluetooth multiplayer role, stored as a byte: none, server or client.
 */
using UnityEngine;

namespace LostPolygon.AndroidBluetoothMultiplayer {
    public enum BluetoothMultiplayerMode : byte {
        None,
        Server,
        Client
    };
}
