namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Device and/or Interface Class codes.</summary>
public enum libusb_class_code : byte
{
	/// <summary>Each interface specifies its own class information.</summary>
	LIBUSB_CLASS_PER_INTERFACE = 0x00,
	/// <summary>Audio class.</summary>
	LIBUSB_CLASS_AUDIO = 0x01,
	/// <summary>Communications class.</summary>
	LIBUSB_CLASS_COMM = 0x02,
	/// <summary>Human Interface Device class.</summary>
	LIBUSB_CLASS_HID = 0x03,
	/// <summary>Physical.</summary>
	LIBUSB_CLASS_PHYSICAL = 0x05,
	/// <summary>Image class.</summary>
	LIBUSB_CLASS_IMAGE = 0x06,
	/// <summary>Legacy name of <see cref="LIBUSB_CLASS_IMAGE"/>.</summary>
	LIBUSB_CLASS_PTP = 0x06,
	/// <summary>Printer class.</summary>
	LIBUSB_CLASS_PRINTER = 0x07,
	/// <summary>Mass storage class.</summary>
	LIBUSB_CLASS_MASS_STORAGE = 0x08,
	/// <summary>Hub class.</summary>
	LIBUSB_CLASS_HUB = 0x09,
	/// <summary>Data class.</summary>
	LIBUSB_CLASS_DATA = 0x0a,
	/// <summary>Smart Card.</summary>
	LIBUSB_CLASS_SMART_CARD = 0x0b,
	/// <summary>Content Security.</summary>
	LIBUSB_CLASS_CONTENT_SECURITY = 0x0d,
	/// <summary>Video.</summary>
	LIBUSB_CLASS_VIDEO = 0x0e,
	/// <summary>Personal Healthcare.</summary>
	LIBUSB_CLASS_PERSONAL_HEALTHCARE = 0x0f,
	/// <summary>Diagnostic Device.</summary>
	LIBUSB_CLASS_DIAGNOSTIC_DEVICE = 0xdc,
	/// <summary>Wireless class.</summary>
	LIBUSB_CLASS_WIRELESS = 0xe0,
	/// <summary>Miscellaneous class.</summary>
	LIBUSB_CLASS_MISCELLANEOUS = 0xef,
	/// <summary>Application class.</summary>
	LIBUSB_CLASS_APPLICATION = 0xfe,
	/// <summary>Class is vendor-specific.</summary>
	LIBUSB_CLASS_VENDOR_SPEC = 0xff,
}
