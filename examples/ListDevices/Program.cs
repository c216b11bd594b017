// Lists the USB devices through ILibUsbApi: bus, address and port, the device descriptor as JSON, and the
// manufacturer, product and serial number strings of each device that can be opened.
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using UsbDotNet.LibUsbNative;
using UsbDotNet.LibUsbNative.Enums;
using UsbDotNet.LibUsbNative.Structs;

ILibUsbApi api = new PInvokeLibUsbApi();
// If initialization fails, nothing has been allocated yet, so the program prints the error text
// and exits with code 1.
var result = api.libusb_init(out var ctx);
if (result != libusb_error.LIBUSB_SUCCESS)
{
	Console.Error.WriteLine($"libusb_init: {Marshal.PtrToStringUTF8(api.libusb_strerror(result))}");
	return 1;
}

var version = Marshal.PtrToStructure<libusb_version>(api.libusb_get_version());
Console.WriteLine($"libusb {version.major}.{version.minor}.{version.micro}.{version.nano}{version.rc}");

// The count comes back in the error type; a negative value makes the loop run zero times. Entries
// are pointer-sized, e.g. device 3 sits at offset 24 on a 64-bit process.
var count = (int)api.libusb_get_device_list(ctx, out var list);
for (var i = 0; i < count; i++)
{
	var dev = Marshal.ReadIntPtr(list, i * IntPtr.Size);
	// A device whose descriptor cannot be read is skipped without any output.
	if (api.libusb_get_device_descriptor(dev, out var descriptor) != libusb_error.LIBUSB_SUCCESS)
		continue;
	// x4 prints IDs as four lowercase hex digits, e.g. 0x1234 gives 1234.
	Console.WriteLine($"bus {api.libusb_get_bus_number(dev)}, address {api.libusb_get_device_address(dev)}, port {api.libusb_get_port_number(dev)}, {descriptor.idVendor:x4}:{descriptor.idProduct:x4}");
	Console.WriteLine(JsonSerializer.Serialize(descriptor, LibUsbSerializationContext.Default.libusb_device_descriptor));

	// An open failure, such as denied access, is reported and the loop moves on; a handle is
	// closed only when it was opened.
	result = api.libusb_open(dev, out var handle);
	if (result != libusb_error.LIBUSB_SUCCESS)
	{
		Console.WriteLine($"  cannot open: {Marshal.PtrToStringUTF8(api.libusb_strerror(result))}");
		continue;
	}
	Console.WriteLine($"  manufacturer: {ReadString(handle, descriptor.iManufacturer)}");
	Console.WriteLine($"  product: {ReadString(handle, descriptor.iProduct)}");
	Console.WriteLine($"  serial number: {ReadString(handle, descriptor.iSerialNumber)}");
	api.libusb_close(handle);
}

// Unref 1 releases the list's references to the devices once every handle is closed; the context
// is exited last.
api.libusb_free_device_list(list, 1);
api.libusb_exit(ctx);
return 0;

string ReadString(nint handle, byte index)
{
	// Index 0 means the device has no such string, so no request is made.
	if (index == 0)
		return "(none)";
	var data = new byte[256];
	// One int carries either the byte count or a negative error code, e.g. -9 prints the pipe
	// error's text in parentheses.
	var length = (int)api.libusb_get_string_descriptor_ascii(handle, index, data, data.Length);
	return length < 0 ? $"({Marshal.PtrToStringUTF8(api.libusb_strerror((libusb_error)length))})" : Encoding.ASCII.GetString(data, 0, length);
}
