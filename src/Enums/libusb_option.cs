namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Available option values for libusb_set_option().</summary>
public enum libusb_option : int
{
	/// <summary>Set the log message verbosity.</summary>
	LIBUSB_OPTION_LOG_LEVEL = 0,
	/// <summary>Use the UsbDk backend for a specific context, if available (Windows only).</summary>
	LIBUSB_OPTION_USE_USBDK = 1,
	/// <summary>Do not scan for devices (Linux only).</summary>
	LIBUSB_OPTION_NO_DEVICE_DISCOVERY = 2,
	/// <summary>The earlier name of <see cref="LIBUSB_OPTION_NO_DEVICE_DISCOVERY"/>.</summary>
	LIBUSB_OPTION_WEAK_AUTHORITY = LIBUSB_OPTION_NO_DEVICE_DISCOVERY,
	/// <summary>The number of options.</summary>
	LIBUSB_OPTION_MAX = 3,
}
