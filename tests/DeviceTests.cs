/*
 * Runs the libusb binding against one attached device. The constructor initializes a context and
 * requires the device list to hold exactly one device, which every test then uses; Dispose frees
 * the list and exits the context. The tests cover enumeration and reference counting, descriptor
 * reads, opening the device and reading its strings, asynchronous bulk transfers and hotplug
 * enumeration. The nested Transfers class allocates native transfers, buffers and completion
 * flags, submits them, and drives the libusb event loop until the callback sets each flag.
 */
using System.Runtime.InteropServices;
using System.Text;
using UsbDotNet.LibUsbNative.Enums;
using UsbDotNet.LibUsbNative.Functions;
using UsbDotNet.LibUsbNative.Structs;
using Xunit;

namespace UsbDotNet.LibUsbNative.Tests;

/// <summary>Tests that need a device: run inside the stand-in, stubs/usb_device.py (bus 1, address 2, port 1, 1234:5678).</summary>
public sealed class DeviceTests : IDisposable
{
	/// <summary>
	/// Transfer type and status values as plain ints, because the transfer struct below stores type
	/// as a byte and status as an int.
	/// </summary>
	private const int LIBUSB_TRANSFER_TYPE_BULK = 2;
	private const int LIBUSB_TRANSFER_COMPLETED = 0;
	private const int LIBUSB_TRANSFER_CANCELLED = 3;

	private readonly ILibUsbApi api = new PInvokeLibUsbApi();
	private readonly nint ctx;
	/// <summary>
	/// Not readonly, because ListsTheDevice frees the list early and sets this to 0 so that Dispose
	/// does not hand the freed pointer back to libusb.
	/// </summary>
	private nint list;
	private readonly nint device;

	public DeviceTests()
	{
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_init(out ctx));
		// The count must be exactly 1, and device is the list's first entry, at offset 0.
		Assert.Equal(1, (int)api.libusb_get_device_list(ctx, out list));
		device = Marshal.ReadIntPtr(list);
	}

	public void Dispose()
	{
		api.libusb_free_device_list(list, 1);
		api.libusb_exit(ctx);
	}

	[Fact]
	public void ListsTheDevice()
	{
		// The slot after the last device holds a null pointer, which marks the end of the list.
		Assert.Equal(0, Marshal.ReadIntPtr(list, IntPtr.Size));
		Assert.Equal(1, api.libusb_get_bus_number(device));
		Assert.Equal(2, api.libusb_get_device_address(device));
		Assert.Equal(1, api.libusb_get_port_number(device));

		// Taking a reference before freeing the list with unref set to 1 keeps the device alive,
		// so its address can still be read; the unref then drops that last reference.
		api.libusb_ref_device(device);
		api.libusb_free_device_list(list, 1);
		list = 0;
		Assert.Equal(2, api.libusb_get_device_address(device));
		api.libusb_unref_device(device);
	}

	[Fact]
	public void ReadsTheDescriptors()
	{
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_get_device_descriptor(device, out var descriptor));
		Assert.Equal(libusb_descriptor_type.LIBUSB_DT_DEVICE, descriptor.bDescriptorType);
		Assert.Equal(0x0200, descriptor.bcdUSB);
		Assert.Equal(0x1234, descriptor.idVendor);
		Assert.Equal(0x5678, descriptor.idProduct);
		Assert.Equal(0x0100, descriptor.bcdDevice);
		Assert.Equal((1, 2, 3, 1), (descriptor.iManufacturer, descriptor.iProduct, descriptor.iSerialNumber, descriptor.bNumConfigurations));

		// The descriptor comes back as a native pointer, so its fields are read at byte offsets:
		// bLength 0, bDescriptorType 1, wTotalLength 2 to 3, bNumInterfaces 4, bConfigurationValue
		// 5. Each pointer is passed to libusb_free_config_descriptor.
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_get_active_config_descriptor(device, out var active));
		Assert.Equal(1, Marshal.ReadByte(active, 5)); // bConfigurationValue
		api.libusb_free_config_descriptor(active);

		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_get_config_descriptor(device, 0, out var first));
		Assert.Equal(32, (ushort)Marshal.ReadInt16(first, 2)); // wTotalLength
		api.libusb_free_config_descriptor(first);

		// The device has one configuration, so index 1 is out of range.
		Assert.Equal(libusb_error.LIBUSB_ERROR_NOT_FOUND, api.libusb_get_config_descriptor(device, 1, out _));
	}

	[Fact]
	public void OpensTheDeviceAndTalksToIt()
	{
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_open(device, out var handle));
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_claim_interface(handle, 0));

		Assert.Equal("UsbDotNet", ReadString(handle, 1));
		Assert.Equal("Loopback stand-in", ReadString(handle, 2));
		Assert.Equal("0001", ReadString(handle, 3));
		// The device defines no string at index 4, so the request fails with a pipe error; it is
		// called directly because ReadString would assert on it.
		Assert.Equal(libusb_error.LIBUSB_ERROR_PIPE, api.libusb_get_string_descriptor_ascii(handle, 4, new byte[64], 64));

		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_release_interface(handle, 0));
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_reset_device(handle));
		api.libusb_close(handle);
	}

	[Fact]
	public void MovesDataWithAsynchronousTransfers()
	{
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_open(device, out var handle));
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_claim_interface(handle, 0));
		using var transfers = new Transfers(api, ctx, handle);

		// 0x02 is OUT endpoint 2 (bit 7 clear) and 0x81 is IN endpoint 1 (bit 7 set); the eight
		// bytes sent come back on the IN endpoint.
		var sent = transfers.Run(0x02, Encoding.ASCII.GetBytes("loopback"));
		Assert.Equal((LIBUSB_TRANSFER_COMPLETED, 8), (sent.status, sent.actual_length));

		var received = transfers.Run(0x81, new byte[64]);
		Assert.Equal((LIBUSB_TRANSFER_COMPLETED, "loopback"), (received.status, Encoding.ASCII.GetString(received.data)));

		// Submitted without waiting. The first cancel succeeds and the second reports NOT_FOUND;
		// the callback still runs, with the cancelled status, once events are handled.
		var waiting = transfers.Submit(0x81, new byte[64]);
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_cancel_transfer(waiting));
		Assert.Equal(libusb_error.LIBUSB_ERROR_NOT_FOUND, api.libusb_cancel_transfer(waiting));
		Assert.Equal(LIBUSB_TRANSFER_CANCELLED, transfers.Wait(waiting).status);

		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_release_interface(handle, 0));
		api.libusb_close(handle);
	}

	[Fact]
	public void HearsOfTheDeviceArriving()
	{
		var events = new List<(libusb_hotplug_event, byte, byte)>();
		libusb_hotplug_callback_fn callback = (_, dev, e, _) =>
		{
			events.Add((e, api.libusb_get_bus_number(dev), api.libusb_get_device_address(dev)));
			return 0;
		};

		var any = libusb_hotplug_event.LIBUSB_HOTPLUG_EVENT_DEVICE_ARRIVED | libusb_hotplug_event.LIBUSB_HOTPLUG_EVENT_DEVICE_LEFT;
		// With ENUMERATE the callback fires during registration for the device already attached,
		// so events holds one entry even though the callback is deregistered at once. The three -1
		// values match any vendor, product and class. KeepAlive keeps the delegate reachable until
		// after deregistration.
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_hotplug_register_callback(ctx, any, libusb_hotplug_flag.LIBUSB_HOTPLUG_ENUMERATE, -1, -1, -1, callback, 0, out var handle));
		api.libusb_hotplug_deregister_callback(ctx, handle);
		GC.KeepAlive(callback);

		Assert.Equal((libusb_hotplug_event.LIBUSB_HOTPLUG_EVENT_DEVICE_ARRIVED, (byte)1, (byte)2), Assert.Single(events));
	}

	private string ReadString(nint handle, byte index)
	{
		var data = new byte[256];
		var length = (int)api.libusb_get_string_descriptor_ascii(handle, index, data, data.Length);
		// On failure the message names the error, e.g. -9 prints LIBUSB_ERROR_PIPE.
		Assert.True(length > 0, $"string {index}: {(libusb_error)length}");
		return Encoding.ASCII.GetString(data, 0, length);
	}

	/// <summary>libusb.h's <c>struct libusb_transfer</c>, without isochronous packets.</summary>
	[StructLayout(LayoutKind.Sequential)]
	private struct libusb_transfer
	{
		/// <summary>
		/// Field order and types must match the native struct, so that StructureToPtr and
		/// PtrToStructure use the right offsets; the isochronous packet array is left out because
		/// transfers are allocated with 0 packets.
		/// </summary>
		public nint dev_handle;
		public byte flags;
		public byte endpoint;
		public byte type;
		public uint timeout;
		public int status;
		public int length;
		public int actual_length;
		public nint callback;
		public nint user_data;
		public nint buffer;
		public int num_iso_packets;
	}

	[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
	private delegate void libusb_transfer_cb_fn(nint transfer);

	/// <summary>Bulk transfers on one handle; the callback sets the int that user_data points to.</summary>
	private sealed class Transfers(ILibUsbApi api, nint ctx, nint handle) : IDisposable
	{
		/// <summary>
		/// Static, so the delegate and its function pointer stay alive for every transfer. It
		/// writes 1 to the int that user_data points to, which Wait polls and
		/// libusb_handle_events_completed watches.
		/// </summary>
		private static readonly libusb_transfer_cb_fn Callback = transfer => Marshal.WriteInt32(Marshal.PtrToStructure<libusb_transfer>(transfer).user_data, 1);
		/// <summary>
		/// Holds one triple for each transfer: the transfer, its buffer and its completion flag, in
		/// that order; Dispose walks the list three entries at a time.
		/// </summary>
		private readonly List<nint> allocated = [];

		public nint Submit(byte endpoint, byte[] data)
		{
			var transfer = api.libusb_alloc_transfer(0);
			var buffer = Marshal.AllocHGlobal(data.Length);
			var completed = Marshal.AllocHGlobal(sizeof(int));
			allocated.AddRange([transfer, buffer, completed]);
			Marshal.Copy(data, 0, buffer, data.Length);
			Marshal.WriteInt32(completed, 0);
			// Fields left unset stay zero: flags, status, actual_length and num_iso_packets. A
			// timeout of 0 means the transfer never times out.
			Marshal.StructureToPtr(new libusb_transfer
			{
				dev_handle = handle,
				endpoint = endpoint,
				type = LIBUSB_TRANSFER_TYPE_BULK,
				timeout = 0,
				length = data.Length,
				callback = Marshal.GetFunctionPointerForDelegate(Callback),
				user_data = completed,
				buffer = buffer,
			}, transfer, false);
			Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_submit_transfer(transfer));
			return transfer;
		}

		public (int status, int actual_length, byte[] data) Wait(nint transfer)
		{
			// This first read only supplies the flag pointer; the struct is read again after
			// completion, because libusb writes status and actual_length into native memory.
			var t = Marshal.PtrToStructure<libusb_transfer>(transfer);
			// Interrupting the event handler each second lets the loop give up on a transfer that never completes.
			using var interrupter = new Timer(_ => api.libusb_interrupt_event_handler(ctx), null, 1000, 1000);
			// The deadline is checked once per pass; because the timer interrupts a blocking event
			// call every second, a transfer that never completes fails the test after about ten
			// seconds.
			var deadline = DateTime.UtcNow.AddSeconds(10);
			while (Marshal.ReadInt32(t.user_data) == 0)
			{
				Assert.True(DateTime.UtcNow < deadline, "the transfer did not complete");
				Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_handle_events_completed(ctx, t.user_data));
			}
			t = Marshal.PtrToStructure<libusb_transfer>(transfer);
			// Only actual_length bytes are copied: a 64-byte buffer that received 8 bytes yields
			// an 8-byte array.
			var data = new byte[t.actual_length];
			Marshal.Copy(t.buffer, data, 0, data.Length);
			return (t.status, t.actual_length, data);
		}

		public (int status, int actual_length, byte[] data) Run(byte endpoint, byte[] data) => Wait(Submit(endpoint, data));

		public void Dispose()
		{
			// Every transfer this instance submitted is freed here, including cancelled ones, with
			// its buffer and flag.
			for (var i = 0; i < allocated.Count; i += 3)
			{
				api.libusb_free_transfer(allocated[i]);
				Marshal.FreeHGlobal(allocated[i + 1]);
				Marshal.FreeHGlobal(allocated[i + 2]);
			}
		}
	}
}
