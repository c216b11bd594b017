using System.Text.Json.Serialization;
using UsbDotNet.LibUsbNative.Enums;

namespace UsbDotNet.LibUsbNative.Structs;

/// <summary>An endpoint descriptor's bEndpointAddress, decoded.</summary>
public readonly struct libusb_endpoint_address
{
	/// <summary>Decodes the number (bits 0:3) and direction (bit 7) of an endpoint address.</summary>
	[JsonConstructor]
	public libusb_endpoint_address(byte rawValue)
	{
		Number = (libusb_endpoint_number)(rawValue & 0x0F);
		Direction = (libusb_endpoint_direction)(rawValue & 0x80);
		RawValue = rawValue;
	}

	/// <summary>The endpoint number, bits 0:3.</summary>
	public libusb_endpoint_number Number { get; }

	/// <summary>The endpoint direction, bit 7.</summary>
	public libusb_endpoint_direction Direction { get; }

	/// <summary>The address as the descriptor holds it.</summary>
	public byte RawValue { get; }
}
