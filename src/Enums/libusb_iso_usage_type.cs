namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Usage type for isochronous endpoints; values for bits 4:5 of the endpoint attributes.</summary>
public enum libusb_iso_usage_type : byte
{
	/// <summary>Data endpoint.</summary>
	LIBUSB_ISO_USAGE_TYPE_DATA = 0x0,
	/// <summary>Feedback endpoint.</summary>
	LIBUSB_ISO_USAGE_TYPE_FEEDBACK = 0x1,
	/// <summary>Implicit feedback Data endpoint.</summary>
	LIBUSB_ISO_USAGE_TYPE_IMPLICIT = 0x2,
}
