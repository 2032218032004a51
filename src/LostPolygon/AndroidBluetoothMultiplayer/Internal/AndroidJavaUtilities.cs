/*
 * Extends Unity's Android Java wrappers with a null test that also catches wrappers holding no
 * Java reference.
 */
namespace LostPolygon.AndroidBluetoothMultiplayer.Internal {
	using UnityEngine;

	static class AndroidJavaUtilities {
		public static bool IsNull(this AndroidJavaObject androidJavaObject) {
			// A zero raw pointer counts as null even when the C# wrapper itself exists.
			return androidJavaObject == null || androidJavaObject.GetRawObject() == System.IntPtr.Zero;
		}

		public static bool IsNull(this AndroidJavaClass androidJavaClass) {
			return androidJavaClass == null || androidJavaClass.GetRawClass() == System.IntPtr.Zero;
		}
	}
}
