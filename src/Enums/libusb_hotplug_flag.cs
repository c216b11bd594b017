using System;

namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Hotplug flags.</summary>
[Flags]
public enum libusb_hotplug_flag : int
{
	/// <summary>No flags (LIBUSB_HOTPLUG_NO_FLAGS).</summary>
	LIBUSB_HOTPLUG_NO_FLAGS = 0,
	/// <summary>Arm the callback and fire it for all matching currently attached devices.</summary>
	LIBUSB_HOTPLUG_ENUMERATE = 1 << 0,
}
