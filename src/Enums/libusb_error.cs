namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Error codes; most libusb functions return 0 on success or one of these codes on failure.</summary>
public enum libusb_error : int
{
	/// <summary>Success (no error).</summary>
	LIBUSB_SUCCESS = 0,
	/// <summary>Input/output error.</summary>
	LIBUSB_ERROR_IO = -1,
	/// <summary>Invalid parameter.</summary>
	LIBUSB_ERROR_INVALID_PARAM = -2,
	/// <summary>Access denied (insufficient permissions).</summary>
	LIBUSB_ERROR_ACCESS = -3,
	/// <summary>No such device (it may have been disconnected).</summary>
	LIBUSB_ERROR_NO_DEVICE = -4,
	/// <summary>Entity not found.</summary>
	LIBUSB_ERROR_NOT_FOUND = -5,
	/// <summary>Resource busy.</summary>
	LIBUSB_ERROR_BUSY = -6,
	/// <summary>Operation timed out.</summary>
	LIBUSB_ERROR_TIMEOUT = -7,
	/// <summary>Overflow.</summary>
	LIBUSB_ERROR_OVERFLOW = -8,
	/// <summary>Pipe error.</summary>
	LIBUSB_ERROR_PIPE = -9,
	/// <summary>System call interrupted (perhaps due to signal).</summary>
	LIBUSB_ERROR_INTERRUPTED = -10,
	/// <summary>Insufficient memory.</summary>
	LIBUSB_ERROR_NO_MEM = -11,
	/// <summary>Operation not supported or unimplemented on this platform.</summary>
	LIBUSB_ERROR_NOT_SUPPORTED = -12,
	/// <summary>Other error.</summary>
	LIBUSB_ERROR_OTHER = -99,
}
