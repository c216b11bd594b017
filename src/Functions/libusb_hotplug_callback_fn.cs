using System.Runtime.InteropServices;
using UsbDotNet.LibUsbNative.Enums;

namespace UsbDotNet.LibUsbNative.Functions;

/// <summary>Hotplug callback function type; returning 1 deregisters the callback.</summary>
[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
public delegate int libusb_hotplug_callback_fn(nint ctx, nint device, libusb_hotplug_event @event, nint user_data);
