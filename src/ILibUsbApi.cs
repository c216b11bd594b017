using UsbDotNet.LibUsbNative.Enums;
using UsbDotNet.LibUsbNative.Functions;
using UsbDotNet.LibUsbNative.Structs;

namespace UsbDotNet.LibUsbNative;

/// <summary>The native libusb-1.0 API, one member for each libusb function used.</summary>
public interface ILibUsbApi
{
	/// <summary>Initializes libusb; must be called before any other libusb function.</summary>
	libusb_error libusb_init(out nint ctx);

	/// <summary>Deinitializes libusb; call after all devices are closed.</summary>
	void libusb_exit(nint ctx);

	/// <summary>Sets an option of the library, with an integer value.</summary>
	libusb_error libusb_set_option(nint ctx, libusb_option option, int value);

	/// <summary>Sets an option of the library, with a pointer value.</summary>
	libusb_error libusb_set_option(nint ctx, libusb_option option, nint value);

	/// <summary>Handles any pending events, blocking until the int that <paramref name="completed"/> points to is non-zero.</summary>
	libusb_error libusb_handle_events_completed(nint ctx, nint completed);

	/// <summary>Interrupts any active thread that is handling events.</summary>
	void libusb_interrupt_event_handler(nint ctx);

	/// <summary>Returns a pointer to the <c>struct libusb_version</c> of the running library.</summary>
	nint libusb_get_version();

	/// <summary>Checks at runtime whether the loaded library has a given capability; non-zero when it has.</summary>
	int libusb_has_capability(libusb_capability capability);

	/// <summary>Returns a pointer to a constant, UTF-8 description of an error code.</summary>
	nint libusb_strerror(libusb_error errorCode);

	/// <summary>Returns a list of USB devices currently attached to the system; a non-negative result is their count.</summary>
	libusb_error libusb_get_device_list(nint ctx, out nint list);

	/// <summary>Frees a list of devices previously discovered using <see cref="libusb_get_device_list"/>.</summary>
	void libusb_free_device_list(nint list, int unrefDevices);

	/// <summary>Increments the reference count of a device.</summary>
	void libusb_ref_device(nint dev);

	/// <summary>Decrements the reference count of a device; it is destroyed when the count reaches zero.</summary>
	void libusb_unref_device(nint dev);

	/// <summary>Gets the USB device descriptor for a given device.</summary>
	libusb_error libusb_get_device_descriptor(nint dev, out libusb_device_descriptor d);

	/// <summary>Gets the USB configuration descriptor for the currently active configuration.</summary>
	libusb_error libusb_get_active_config_descriptor(nint dev, out nint cfg);

	/// <summary>Gets a USB configuration descriptor based on its index.</summary>
	libusb_error libusb_get_config_descriptor(nint dev, ushort index, out nint cfg);

	/// <summary>Frees a configuration descriptor obtained from the libusb configuration descriptor functions.</summary>
	void libusb_free_config_descriptor(nint cfg);

	/// <summary>Gets the number of the bus that a device is connected to.</summary>
	byte libusb_get_bus_number(nint dev);

	/// <summary>Gets the address of the device on the bus it is connected to.</summary>
	byte libusb_get_device_address(nint dev);

	/// <summary>Gets the number of the port that a device is connected to; 0 if not available.</summary>
	byte libusb_get_port_number(nint dev);

	/// <summary>Opens a device and obtains a device handle.</summary>
	libusb_error libusb_open(nint dev, out nint h);

	/// <summary>Closes a device handle.</summary>
	void libusb_close(nint h);

	/// <summary>Claims an interface on a given device handle.</summary>
	libusb_error libusb_claim_interface(nint h, byte iface);

	/// <summary>Releases an interface previously claimed with <see cref="libusb_claim_interface"/>.</summary>
	libusb_error libusb_release_interface(nint h, byte iface);

	/// <summary>Retrieves a string descriptor in C style ASCII; a non-negative result is the number of bytes returned.</summary>
	libusb_error libusb_get_string_descriptor_ascii(nint h, byte idx, byte[] data, int len);

	/// <summary>Performs a USB port reset to reinitialize a device.</summary>
	libusb_error libusb_reset_device(nint h);

	/// <summary>Allocates a <c>struct libusb_transfer</c> with the given number of isochronous packet descriptors.</summary>
	nint libusb_alloc_transfer(int iso);

	/// <summary>Frees a transfer structure.</summary>
	void libusb_free_transfer(nint t);

	/// <summary>Submits a transfer; this function fires off the USB transfer and then returns immediately.</summary>
	libusb_error libusb_submit_transfer(nint t);

	/// <summary>Asynchronously cancels a previously submitted transfer.</summary>
	libusb_error libusb_cancel_transfer(nint t);

	/// <summary>Registers a hotplug callback function with the context.</summary>
	libusb_error libusb_hotplug_register_callback(nint ctx, libusb_hotplug_event events, libusb_hotplug_flag flags, int vendorId, int productId, int devClass, libusb_hotplug_callback_fn cb, nint user_data, out nint handle);

	/// <summary>Deregisters a hotplug callback.</summary>
	void libusb_hotplug_deregister_callback(nint ctx, nint handle);
}
