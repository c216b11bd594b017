using System;

namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Hotplug events.</summary>
[Flags]
public enum libusb_hotplug_event : int
{
	/// <summary>A device has been plugged in and is ready to use.</summary>
	LIBUSB_HOTPLUG_EVENT_DEVICE_ARRIVED = 1 << 0,
	/// <summary>A device has left and is no longer available.</summary>
	LIBUSB_HOTPLUG_EVENT_DEVICE_LEFT = 1 << 1,
}
