namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Endpoint transfer type; values for bits 0:1 of the endpoint attributes.</summary>
public enum libusb_endpoint_transfer_type : byte
{
	/// <summary>Control endpoint.</summary>
	LIBUSB_ENDPOINT_TRANSFER_TYPE_CONTROL = 0x0,
	/// <summary>Isochronous endpoint.</summary>
	LIBUSB_ENDPOINT_TRANSFER_TYPE_ISOCHRONOUS = 0x1,
	/// <summary>Bulk endpoint.</summary>
	LIBUSB_ENDPOINT_TRANSFER_TYPE_BULK = 0x2,
	/// <summary>Interrupt endpoint.</summary>
	LIBUSB_ENDPOINT_TRANSFER_TYPE_INTERRUPT = 0x3,
}
