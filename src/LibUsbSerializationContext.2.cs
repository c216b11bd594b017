using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UsbDotNet.LibUsbNative;

// See: https://learn.microsoft.com/dotnet/standard/serialization/system-text-json/source-generation
// And: https://learn.microsoft.com/dotnet/standard/serialization/system-text-json/source-generation-modes#source-generator-json-serialization-metadata
[JsonSourceGenerationOptions(
    WriteIndented = true,
    DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull)]

[JsonSerializable(typeof(Structs.libusb_device_descriptor))]
[JsonSerializable(typeof(Structs.libusb_config_descriptor))]
[JsonSerializable(typeof(Structs.libusb_config_descriptor[]))]
[JsonSerializable(typeof(IReadOnlyList<Structs.libusb_config_descriptor>))]
[JsonSerializable(typeof(Structs.libusb_version))]
[JsonSerializable(typeof(Structs.libusb_interface))]
[JsonSerializable(typeof(Structs.libusb_interface[]))]
[JsonSerializable(typeof(IReadOnlyList<Structs.libusb_interface>))]
[JsonSerializable(typeof(Structs.libusb_interface_descriptor))]
[JsonSerializable(typeof(Structs.libusb_interface_descriptor[]))]
[JsonSerializable(typeof(IReadOnlyList<Structs.libusb_interface_descriptor>))]
[JsonSerializable(typeof(Structs.libusb_endpoint_descriptor))]
[JsonSerializable(typeof(Structs.libusb_endpoint_descriptor[]))]
[JsonSerializable(typeof(IReadOnlyList<Structs.libusb_endpoint_descriptor>))]

[JsonSerializable(typeof(Structs.libusb_endpoint_address))]
[JsonSerializable(typeof(Structs.libusb_endpoint_attributes))]

public partial class LibUsbSerializationContext : JsonSerializerContext
{
}
