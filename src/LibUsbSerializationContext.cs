/*
 * Declares a System.Text.Json source-generated serializer context that builds JSON metadata at
 * compile time for the libusb descriptor structs, their arrays and read-only lists, so they can be
 * serialized without reflection by passing the generated Default instance or its typed properties
 * to JsonSerializer.
 */
namespace UsbDotNet.LibUsbNative;

using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using UsbDotNet.LibUsbNative.Structs;

// Each collection shape needs its own entry because metadata is generated per exact type. Output
// is indented, and null-valued properties are left out when writing.
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_config_descriptor))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_config_descriptor[]))]
[JsonSerializable(typeof(IReadOnlyList<UsbDotNet.LibUsbNative.Structs.libusb_config_descriptor>))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_device_descriptor))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_endpoint_address))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_endpoint_attributes))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_endpoint_descriptor))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_endpoint_descriptor[]))]
[JsonSerializable(typeof(IReadOnlyList<UsbDotNet.LibUsbNative.Structs.libusb_endpoint_descriptor>))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_interface))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_interface[]))]
[JsonSerializable(typeof(IReadOnlyList<UsbDotNet.LibUsbNative.Structs.libusb_interface>))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_interface_descriptor))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_interface_descriptor[]))]
[JsonSerializable(typeof(IReadOnlyList<UsbDotNet.LibUsbNative.Structs.libusb_interface_descriptor>))]
[JsonSerializable(typeof(UsbDotNet.LibUsbNative.Structs.libusb_version))]
[JsonSourceGenerationOptions(WriteIndented = true, DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]
public partial class LibUsbSerializationContext : JsonSerializerContext
{
}
