namespace UsbDotNet.LibUsbNative.Enums;

/// <summary>Endpoint number; values for bits 0:3 of the endpoint address.</summary>
public enum libusb_endpoint_number : byte
{
	/// <summary>Endpoint number 0.</summary>
	LIBUSB_ENDPOINT_NUMBER_0 = 0,
	/// <summary>Endpoint number 1.</summary>
	LIBUSB_ENDPOINT_NUMBER_1 = 1,
	/// <summary>Endpoint number 2.</summary>
	LIBUSB_ENDPOINT_NUMBER_2 = 2,
	/// <summary>Endpoint number 3.</summary>
	LIBUSB_ENDPOINT_NUMBER_3 = 3,
	/// <summary>Endpoint number 4.</summary>
	LIBUSB_ENDPOINT_NUMBER_4 = 4,
	/// <summary>Endpoint number 5.</summary>
	LIBUSB_ENDPOINT_NUMBER_5 = 5,
	/// <summary>Endpoint number 6.</summary>
	LIBUSB_ENDPOINT_NUMBER_6 = 6,
	/// <summary>Endpoint number 7.</summary>
	LIBUSB_ENDPOINT_NUMBER_7 = 7,
	/// <summary>Endpoint number 8.</summary>
	LIBUSB_ENDPOINT_NUMBER_8 = 8,
	/// <summary>Endpoint number 9.</summary>
	LIBUSB_ENDPOINT_NUMBER_9 = 9,
	/// <summary>Endpoint number 10.</summary>
	LIBUSB_ENDPOINT_NUMBER_10 = 10,
	/// <summary>Endpoint number 11.</summary>
	LIBUSB_ENDPOINT_NUMBER_11 = 11,
	/// <summary>Endpoint number 12.</summary>
	LIBUSB_ENDPOINT_NUMBER_12 = 12,
	/// <summary>Endpoint number 13.</summary>
	LIBUSB_ENDPOINT_NUMBER_13 = 13,
	/// <summary>Endpoint number 14.</summary>
	LIBUSB_ENDPOINT_NUMBER_14 = 14,
	/// <summary>Endpoint number 15.</summary>
	LIBUSB_ENDPOINT_NUMBER_15 = 15,
}
