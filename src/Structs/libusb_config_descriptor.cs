using System.Collections.Generic;
using System.Text.Json.Serialization;
using UsbDotNet.LibUsbNative.Enums;

namespace UsbDotNet.LibUsbNative.Structs;

/// <summary>A standard USB configuration descriptor, as libusb.h's <c>struct libusb_config_descriptor</c>.</summary>
public readonly struct libusb_config_descriptor
{
	/// <summary>Creates a configuration descriptor from its fields.</summary>
	[JsonConstructor]
	public libusb_config_descriptor(byte bLength, libusb_descriptor_type bDescriptorType, ushort wTotalLength, byte bNumInterfaces, byte bConfigurationValue, byte iConfiguration, libusb_config_desc_attributes bmAttributes, byte MaxPower, IReadOnlyList<libusb_interface> @interface, byte[] extra)
	{
		this.bLength = bLength;
		this.bDescriptorType = bDescriptorType;
		this.wTotalLength = wTotalLength;
		this.bNumInterfaces = bNumInterfaces;
		this.bConfigurationValue = bConfigurationValue;
		this.iConfiguration = iConfiguration;
		this.bmAttributes = bmAttributes;
		this.MaxPower = MaxPower;
		this.@interface = @interface;
		this.extra = extra;
	}

	/// <summary>Size of this descriptor (in bytes).</summary>
	public byte bLength { get; }

	/// <summary>Descriptor type: <see cref="libusb_descriptor_type.LIBUSB_DT_CONFIG"/>.</summary>
	public libusb_descriptor_type bDescriptorType { get; }

	/// <summary>Total length of data returned for this configuration.</summary>
	public ushort wTotalLength { get; }

	/// <summary>Number of interfaces supported by this configuration.</summary>
	public byte bNumInterfaces { get; }

	/// <summary>Identifier value for this configuration.</summary>
	public byte bConfigurationValue { get; }

	/// <summary>Index of string descriptor describing this configuration.</summary>
	public byte iConfiguration { get; }

	/// <summary>Configuration characteristics.</summary>
	public libusb_config_desc_attributes bmAttributes { get; }

	/// <summary>Maximum power consumption, in units of 2 mA (8 mA at SuperSpeed).</summary>
	public byte MaxPower { get; }

	/// <summary>The interfaces supported by this configuration.</summary>
	public IReadOnlyList<libusb_interface> @interface { get; }

	/// <summary>Extra descriptors that libusb did not parse.</summary>
	public byte[] extra { get; }
}
