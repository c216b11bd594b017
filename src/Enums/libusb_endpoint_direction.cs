namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Endpoint direction; values for bit 7 of the endpoint address.</summary>
public enum libusb_endpoint_direction : byte
{
	/// <summary>Out: host-to-device.</summary>
	LIBUSB_ENDPOINT_OUT = 0x00,
	/// <summary>In: device-to-host.</summary>
	LIBUSB_ENDPOINT_IN = 0x80,
}
