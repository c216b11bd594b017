/*
 * Exposes the native libusb-1.0 C API through the ILibUsbApi interface: each private static extern
 * binds one native function with the Cdecl convention, and a matching explicit interface member
 * forwards to it, so these members are reachable only through an ILibUsbApi reference. Most
 * forwards pass arguments straight through, but a few adapt them: libusb_option is cast to int,
 * the byte interface number is widened to int, the int result of libusb_handle_events_completed is
 * cast to libusb_error, and the pointer from libusb_ref_device is discarded. The hotplug delegate
 * is marshalled as a native function pointer, so the caller must keep it referenced until
 * deregistration.
 */
using System.Runtime.InteropServices;
using UsbDotNet.LibUsbNative.Enums;
using UsbDotNet.LibUsbNative.Functions;
using UsbDotNet.LibUsbNative.Structs;

namespace UsbDotNet.LibUsbNative;

/// <summary>P/Invoke implementation of <see cref="ILibUsbApi"/>.</summary>
public sealed class PInvokeLibUsbApi : ILibUsbApi
{
	/// <summary>
	/// Every DllImport in the class uses this library name. At run time, .NET tries platform
	/// prefixes and extensions such as .dll or .so, and loads the library on the first native call.
	/// A missing library therefore raises DllNotFoundException at that first call, not when the
	/// class is constructed.
	/// </summary>
	private const string Lib = "libusb-1.0";

	// Context management

	/// <summary>Native libusb_init.</summary>
	/// <param name="ctx">ctx.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_init(out nint ctx);

	/// <summary>Native libusb_exit.</summary>
	/// <param name="ctx">ctx.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_exit(nint ctx);

	/// <summary>Native libusb_set_option.</summary>
	/// <param name="ctx">ctx.</param>
	/// <param name="option">option.</param>
	/// <param name="value">value.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_set_option(nint ctx, int option, int value);

	/// <summary>Native libusb_set_option.</summary>
	/// <param name="ctx">ctx.</param>
	/// <param name="option">option.</param>
	/// <param name="value">value.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_set_option(nint ctx, int option, nint value);

	/// <summary>Native libusb_handle_events_completed.</summary>
	/// <param name="ctx">ctx.</param>
	/// <param name="completed">completed.</param>
	/// <returns>int.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern int libusb_handle_events_completed(nint ctx, nint completed);

	/// <summary>Native libusb_interrupt_event_handler.</summary>
	/// <param name="ctx">ctx.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_interrupt_event_handler(nint ctx);

	/// <summary>Native libusb_get_version.</summary>
	/// <returns>nint.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern nint libusb_get_version();

	/// <summary>Native libusb_has_capability.</summary>
	/// <param name="capability">capability.</param>
	/// <returns>int.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern int libusb_has_capability(libusb_capability capability);

	/// <summary>Native libusb_strerror.</summary>
	/// <param name="errcode">errcode.</param>
	/// <returns>nint.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern nint libusb_strerror(libusb_error errcode);

	// Device list

	/// <summary>Native libusb_get_device_list.</summary>
	/// <param name="ctx">ctx.</param>
	/// <param name="list">list.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_get_device_list(nint ctx, out nint list);

	/// <summary>Native libusb_free_device_list.</summary>
	/// <param name="list">list.</param>
	/// <param name="unrefDevices">unrefDevices.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_free_device_list(nint list, int unrefDevices);

	// Device refs

	/// <summary>Native libusb_ref_device.</summary>
	/// <param name="dev">dev.</param>
	/// <returns>nint.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern nint libusb_ref_device(nint dev);

	/// <summary>Native libusb_unref_device.</summary>
	/// <param name="dev">dev.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_unref_device(nint dev);

	// Descriptors

	/// <summary>Native libusb_get_device_descriptor.</summary>
	/// <param name="dev">dev.</param>
	/// <param name="d">d.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_get_device_descriptor(nint dev, out libusb_device_descriptor d);

	/// <summary>Native libusb_get_active_config_descriptor.</summary>
	/// <param name="dev">dev.</param>
	/// <param name="cfg">cfg.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_get_active_config_descriptor(nint dev, out nint cfg);

	/// <summary>Native libusb_get_config_descriptor.</summary>
	/// <param name="dev">dev.</param>
	/// <param name="index">index.</param>
	/// <param name="cfg">cfg.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_get_config_descriptor(nint dev, ushort index, out nint cfg);

	/// <summary>Native libusb_free_config_descriptor.</summary>
	/// <param name="cfg">cfg.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_free_config_descriptor(nint cfg);

	/// <summary>Native libusb_get_bus_number.</summary>
	/// <param name="dev">dev.</param>
	/// <returns>byte.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern byte libusb_get_bus_number(nint dev);

	/// <summary>Native libusb_get_device_address.</summary>
	/// <param name="dev">dev.</param>
	/// <returns>byte.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern byte libusb_get_device_address(nint dev);

	/// <summary>Native libusb_get_port_number.</summary>
	/// <param name="dev">dev.</param>
	/// <returns>byte.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern byte libusb_get_port_number(nint dev);

	// Device I/O

	/// <summary>Native libusb_open.</summary>
	/// <param name="dev">dev.</param>
	/// <param name="handle">handle.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_open(nint dev, out nint handle);

	/// <summary>Native libusb_close.</summary>
	/// <param name="handle">handle.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_close(nint handle);

	/// <summary>Native libusb_claim_interface.</summary>
	/// <param name="h">h.</param>
	/// <param name="iface">iface.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_claim_interface(nint h, int iface);

	/// <summary>Native libusb_release_interface.</summary>
	/// <param name="h">h.</param>
	/// <param name="iface">iface.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_release_interface(nint h, int iface);

	/// <summary>Native libusb_get_string_descriptor_ascii.</summary>
	/// <param name="h">h.</param>
	/// <param name="idx">idx.</param>
	/// <param name="data">data.</param>
	/// <param name="len">len.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_get_string_descriptor_ascii(nint h, byte idx, byte[] data, int len);

	/// <summary>Native libusb_reset_device.</summary>
	/// <param name="h">h.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_reset_device(nint h);

	// Transfers

	/// <summary>Native libusb_alloc_transfer.</summary>
	/// <param name="iso">iso.</param>
	/// <returns>nint.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern nint libusb_alloc_transfer(int iso);

	/// <summary>Native libusb_free_transfer.</summary>
	/// <param name="t">t.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_free_transfer(nint t);

	/// <summary>Native libusb_submit_transfer.</summary>
	/// <param name="t">t.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_submit_transfer(nint t);

	/// <summary>Native libusb_cancel_transfer.</summary>
	/// <param name="t">t.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_cancel_transfer(nint t);

	// Hotplug

	/// <summary>Native libusb_hotplug_register_callback.</summary>
	/// <param name="ctx">ctx.</param>
	/// <param name="events">events.</param>
	/// <param name="flags">flags.</param>
	/// <param name="vendor">vendor.</param>
	/// <param name="product">product.</param>
	/// <param name="devClass">devClass.</param>
	/// <param name="cb">cb.</param>
	/// <param name="user_data">user_data.</param>
	/// <param name="callbackHandle">callbackHandle.</param>
	/// <returns>libusb_error.</returns>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern libusb_error libusb_hotplug_register_callback(nint ctx, libusb_hotplug_event events, libusb_hotplug_flag flags, int vendor, int product, int devClass, libusb_hotplug_callback_fn cb, nint user_data, out nint callbackHandle);

	/// <summary>Native libusb_hotplug_deregister_callback.</summary>
	/// <param name="ctx">ctx.</param>
	/// <param name="callbackHandle">callbackHandle.</param>
	[DllImport(Lib, CallingConvention = CallingConvention.Cdecl)] private static extern void libusb_hotplug_deregister_callback(nint ctx, nint callbackHandle);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_init(out nint ctx)
		=> libusb_init(out ctx);

	/// <inheritdoc />
	void ILibUsbApi.libusb_exit(nint ctx)
		=> libusb_exit(ctx);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_set_option(nint ctx, libusb_option option, int value)
		=> libusb_set_option(ctx, (int)option, value);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_set_option(nint ctx, libusb_option option, nint value)
		=> libusb_set_option(ctx, (int)option, value);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_handle_events_completed(nint ctx, nint completed)
		=> (libusb_error)libusb_handle_events_completed(ctx, completed);

	/// <inheritdoc />
	void ILibUsbApi.libusb_interrupt_event_handler(nint ctx)
		=> libusb_interrupt_event_handler(ctx);

	/// <inheritdoc />
	nint ILibUsbApi.libusb_get_version() => libusb_get_version();

	/// <inheritdoc />
	int ILibUsbApi.libusb_has_capability(libusb_capability capability) => libusb_has_capability(capability);

	/// <inheritdoc />
	nint ILibUsbApi.libusb_strerror(libusb_error errorCode)
		=> libusb_strerror(errorCode);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_get_device_list(nint ctx, out nint list)
		=> libusb_get_device_list(ctx, out list);

	/// <inheritdoc />
	void ILibUsbApi.libusb_free_device_list(nint list, int unrefDevices)
		=> libusb_free_device_list(list, unrefDevices);

	/// <inheritdoc />
	void ILibUsbApi.libusb_ref_device(nint dev)
		=> libusb_ref_device(dev);

	/// <inheritdoc />
	void ILibUsbApi.libusb_unref_device(nint dev)
		=> libusb_unref_device(dev);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_get_device_descriptor(nint dev, out libusb_device_descriptor d)
		=> libusb_get_device_descriptor(dev, out d);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_get_active_config_descriptor(nint dev, out nint cfg)
		=> libusb_get_active_config_descriptor(dev, out cfg);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_get_config_descriptor(nint dev, ushort index, out nint cfg)
		=> libusb_get_config_descriptor(dev, index, out cfg);

	/// <inheritdoc />
	void ILibUsbApi.libusb_free_config_descriptor(nint cfg)
		=> libusb_free_config_descriptor(cfg);

	/// <inheritdoc />
	byte ILibUsbApi.libusb_get_bus_number(nint dev) => libusb_get_bus_number(dev);

	/// <inheritdoc />
	byte ILibUsbApi.libusb_get_device_address(nint dev) => libusb_get_device_address(dev);

	/// <inheritdoc />
	byte ILibUsbApi.libusb_get_port_number(nint dev) => libusb_get_port_number(dev);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_open(nint dev, out nint h)
		=> libusb_open(dev, out h);

	/// <inheritdoc />
	void ILibUsbApi.libusb_close(nint h)
		=> libusb_close(h);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_claim_interface(nint h, byte iface)
		=> libusb_claim_interface(h, iface);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_release_interface(nint h, byte iface)
		=> libusb_release_interface(h, iface);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_get_string_descriptor_ascii(nint h, byte idx, byte[] data, int len)
		=> libusb_get_string_descriptor_ascii(h, idx, data, len);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_reset_device(nint h)
		=> libusb_reset_device(h);

	/// <inheritdoc />
	nint ILibUsbApi.libusb_alloc_transfer(int iso) => libusb_alloc_transfer(iso);

	/// <inheritdoc />
	void ILibUsbApi.libusb_free_transfer(nint t)
		=> libusb_free_transfer(t);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_submit_transfer(nint t)
		=> libusb_submit_transfer(t);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_cancel_transfer(nint t)
		=> libusb_cancel_transfer(t);

	/// <inheritdoc />
	libusb_error ILibUsbApi.libusb_hotplug_register_callback(nint ctx, libusb_hotplug_event events, libusb_hotplug_flag flags, int vendorId, int productId, int devClass, libusb_hotplug_callback_fn cb, nint user_data, out nint handle)
		=> libusb_hotplug_register_callback(ctx, events, flags, vendorId, productId, devClass, cb, user_data, out handle);

	/// <inheritdoc />
	void ILibUsbApi.libusb_hotplug_deregister_callback(nint ctx, nint handle)
		=> libusb_hotplug_deregister_callback(ctx, handle);
}
