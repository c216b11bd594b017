namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Synchronization type for isochronous endpoints; values for bits 2:3 of the endpoint attributes.</summary>
public enum libusb_iso_sync_type : byte
{
	/// <summary>No synchronization.</summary>
	LIBUSB_ISO_SYNC_TYPE_NONE = 0x0,
	/// <summary>Asynchronous.</summary>
	LIBUSB_ISO_SYNC_TYPE_ASYNC = 0x1,
	/// <summary>Adaptive.</summary>
	LIBUSB_ISO_SYNC_TYPE_ADAPTIVE = 0x2,
	/// <summary>Synchronous.</summary>
	LIBUSB_ISO_SYNC_TYPE_SYNC = 0x3,
}
