using System.Text.Json.Serialization;
using UsbDotNet.LibUsbNative.Enums;

namespace UsbDotNet.LibUsbNative.Structs;

/// <summary>A standard USB endpoint descriptor, as libusb.h's <c>struct libusb_endpoint_descriptor</c>.</summary>
public readonly struct libusb_endpoint_descriptor
{
	/// <summary>Creates an endpoint descriptor from its fields.</summary>
	[JsonConstructor]
	public libusb_endpoint_descriptor(byte bLength, libusb_descriptor_type bDescriptorType, libusb_endpoint_address bEndpointAddress, libusb_endpoint_attributes bmAttributes, ushort wMaxPacketSize, byte bInterval, byte bRefresh, byte bSynchAddress, byte[] extra)
	{
		this.bLength = bLength;
		this.bDescriptorType = bDescriptorType;
		this.bEndpointAddress = bEndpointAddress;
		this.bmAttributes = bmAttributes;
		this.wMaxPacketSize = wMaxPacketSize;
		this.bInterval = bInterval;
		this.bRefresh = bRefresh;
		this.bSynchAddress = bSynchAddress;
		this.extra = extra;
	}

	/// <summary>Size of this descriptor (in bytes).</summary>
	public byte bLength { get; }

	/// <summary>Descriptor type: <see cref="libusb_descriptor_type.LIBUSB_DT_ENDPOINT"/>.</summary>
	public libusb_descriptor_type bDescriptorType { get; }

	/// <summary>The address of the endpoint: its number and direction.</summary>
	public libusb_endpoint_address bEndpointAddress { get; }

	/// <summary>Attributes which apply to the endpoint: transfer, sync and usage type.</summary>
	public libusb_endpoint_attributes bmAttributes { get; }

	/// <summary>Maximum packet size this endpoint is capable of sending/receiving.</summary>
	public ushort wMaxPacketSize { get; }

	/// <summary>Interval for polling endpoint for data transfers.</summary>
	public byte bInterval { get; }

	/// <summary>For audio devices only: the rate at which synchronization feedback is provided.</summary>
	public byte bRefresh { get; }

	/// <summary>For audio devices only: the address of the synch endpoint.</summary>
	public byte bSynchAddress { get; }

	/// <summary>Extra descriptors that libusb did not parse.</summary>
	public byte[] extra { get; }
}
