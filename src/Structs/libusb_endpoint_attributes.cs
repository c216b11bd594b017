using System.Text.Json.Serialization;
using UsbDotNet.LibUsbNative.Enums;

namespace UsbDotNet.LibUsbNative.Structs;

/// <summary>An endpoint descriptor's bmAttributes, decoded.</summary>
public readonly struct libusb_endpoint_attributes
{
	/// <summary>Decodes the transfer type (bits 0:1), sync type (bits 2:3) and usage type (bits 4:5) of endpoint attributes.</summary>
	[JsonConstructor]
	public libusb_endpoint_attributes(byte rawValue)
	{
		TransferType = (libusb_endpoint_transfer_type)(rawValue & 0x03);
		SyncType = (libusb_iso_sync_type)((rawValue & 0x0C) >> 2);
		UsageType = (libusb_iso_usage_type)((rawValue & 0x30) >> 4);
		RawValue = rawValue;
	}

	/// <summary>The transfer type, bits 0:1.</summary>
	public libusb_endpoint_transfer_type TransferType { get; }

	/// <summary>The synchronization type of an isochronous endpoint, bits 2:3.</summary>
	public libusb_iso_sync_type SyncType { get; }

	/// <summary>The usage type of an isochronous endpoint, bits 4:5.</summary>
	public libusb_iso_usage_type UsageType { get; }

	/// <summary>The attributes as the descriptor holds them.</summary>
	public byte RawValue { get; }
}
