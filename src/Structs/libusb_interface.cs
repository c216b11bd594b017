using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace UsbDotNet.LibUsbNative.Structs;

/// <summary>A collection of alternate settings for a particular USB interface, as libusb.h's <c>struct libusb_interface</c>.</summary>
public readonly struct libusb_interface
{
	/// <summary>Creates an interface from its alternate settings.</summary>
	[JsonConstructor]
	public libusb_interface(IReadOnlyList<libusb_interface_descriptor> altsetting)
	{
		this.altsetting = altsetting;
	}

	/// <summary>The interface descriptors, one for each alternate setting.</summary>
	public IReadOnlyList<libusb_interface_descriptor> altsetting { get; }
}
