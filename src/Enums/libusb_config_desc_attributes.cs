using System;

namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>The bits of a configuration descriptor's bmAttributes.</summary>
[Flags]
public enum libusb_config_desc_attributes : byte
{
	/// <summary>D5: the configuration supports remote wakeup.</summary>
	LIBUSB_CONFIG_DESC_ATTRIBUTES_REMOTE_WAKEUP = 1 << 5,
	/// <summary>D6: the configuration is self-powered.</summary>
	LIBUSB_CONFIG_DESC_ATTRIBUTES_SELF_POWERED = 1 << 6,
	/// <summary>D7: reserved, set to one (bus-powered).</summary>
	LIBUSB_CONFIG_DESC_ATTRIBUTES_BUS_POWERED = 1 << 7,
}
