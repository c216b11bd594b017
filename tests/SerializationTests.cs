/*
 * Checks the JSON metadata in LibUsbSerializationContext for the libusb descriptor types. Each
 * test serializes through the context's typed property for its type, so the context's settings are
 * what get tested: two-space indentation, enums and numbers written as numbers, nested interface
 * and endpoint lists that survive a round trip, and a null rc left out of the output. Results are
 * checked by matching text fragments and by reading the JSON back.
 */
using System.Text.Json;
using UsbDotNet.LibUsbNative.Enums;
using UsbDotNet.LibUsbNative.Structs;
using Xunit;

namespace UsbDotNet.LibUsbNative.Tests;

public class SerializationTests
{
	/// <summary>
	/// One shared default instance serves all tests; the typed properties hang off it.
	/// </summary>
	private static readonly LibUsbSerializationContext Context = LibUsbSerializationContext.Default;

	[Fact]
	public void DeviceDescriptorIsIndentedJsonAndReadsBack()
	{
		// idVendor 0x1234 is written as the decimal 4660, which the assertion below looks for.
		var descriptor = new libusb_device_descriptor(18, libusb_descriptor_type.LIBUSB_DT_DEVICE, 0x0200, libusb_class_code.LIBUSB_CLASS_PER_INTERFACE, 0, 0, 64, 0x1234, 0x5678, 0x0100, 1, 2, 3, 1);

		var json = JsonSerializer.Serialize(descriptor, Context.libusb_device_descriptor);

		// The newline followed by two spaces before the key shows the output is indented.
		Assert.Contains("\n  \"idVendor\": 4660,", json);
		Assert.Contains("\"bDescriptorType\": 1,", json);
		Assert.Equal(descriptor, JsonSerializer.Deserialize(json, Context.libusb_device_descriptor));
	}

	[Fact]
	public void ConfigDescriptorRoundTripsWithItsLists()
	{
		// Address 0x81 has bit 7 set, so the direction is IN and the low bits give endpoint 1;
		// attributes 0x0D give transfer type 01 (isochronous), sync type 11 and usage type 00
		// (data).
		var endpoints = new[]
		{
			new libusb_endpoint_descriptor(7, libusb_descriptor_type.LIBUSB_DT_ENDPOINT, new libusb_endpoint_address(0x81), new libusb_endpoint_attributes(0x0D), 512, 1, 0, 0, []),
			new libusb_endpoint_descriptor(7, libusb_descriptor_type.LIBUSB_DT_ENDPOINT, new libusb_endpoint_address(0x02), new libusb_endpoint_attributes(0x02), 512, 0, 0, 0, [0x06, 0x30]),
		};
		// Both endpoints go into a single alternate setting, which is then wrapped in a single
		// interface of the config.
		var setting = new libusb_interface_descriptor(9, libusb_descriptor_type.LIBUSB_DT_INTERFACE, 0, 0, 2, libusb_class_code.LIBUSB_CLASS_VENDOR_SPEC, 0, 0, 0, endpoints, []);
		var config = new libusb_config_descriptor(9, libusb_descriptor_type.LIBUSB_DT_CONFIG, 32, 1, 1, 0, libusb_config_desc_attributes.LIBUSB_CONFIG_DESC_ATTRIBUTES_BUS_POWERED, 50, [new libusb_interface([setting])], []);

		var back = JsonSerializer.Deserialize(JsonSerializer.Serialize(config, Context.libusb_config_descriptor), Context.libusb_config_descriptor);

		Assert.Equal(1, back.bConfigurationValue);
		Assert.Equal(libusb_config_desc_attributes.LIBUSB_CONFIG_DESC_ATTRIBUTES_BUS_POWERED, back.bmAttributes);
		// The nested Assert.Single calls require exactly one interface holding exactly one
		// alternate setting, and return it.
		var backSetting = Assert.Single(Assert.Single(back.@interface).altsetting);
		Assert.Equal(libusb_class_code.LIBUSB_CLASS_VENDOR_SPEC, backSetting.bInterfaceClass);
		Assert.Equal(2, backSetting.endpoint.Count);

		var inEndpoint = backSetting.endpoint[0];
		Assert.Equal(libusb_endpoint_direction.LIBUSB_ENDPOINT_IN, inEndpoint.bEndpointAddress.Direction);
		Assert.Equal(libusb_endpoint_number.LIBUSB_ENDPOINT_NUMBER_1, inEndpoint.bEndpointAddress.Number);
		Assert.Equal(libusb_endpoint_transfer_type.LIBUSB_ENDPOINT_TRANSFER_TYPE_ISOCHRONOUS, inEndpoint.bmAttributes.TransferType);
		Assert.Equal(libusb_iso_sync_type.LIBUSB_ISO_SYNC_TYPE_SYNC, inEndpoint.bmAttributes.SyncType);
		Assert.Equal(libusb_iso_usage_type.LIBUSB_ISO_USAGE_TYPE_DATA, inEndpoint.bmAttributes.UsageType);
		Assert.Equal(512, inEndpoint.wMaxPacketSize);

		// Address 0x02 has bit 7 clear, so the direction is OUT and the endpoint is number 2; its
		// two extra bytes must come back in the same order.
		var outEndpoint = backSetting.endpoint[1];
		Assert.Equal(libusb_endpoint_direction.LIBUSB_ENDPOINT_OUT, outEndpoint.bEndpointAddress.Direction);
		Assert.Equal(libusb_endpoint_number.LIBUSB_ENDPOINT_NUMBER_2, outEndpoint.bEndpointAddress.Number);
		Assert.Equal(new byte[] { 0x06, 0x30 }, outEndpoint.extra);
	}

	[Fact]
	public void VersionWithoutRcLeavesRcOut()
	{
		// rc is passed as null to check that the serializer leaves out null properties.
		var json = JsonSerializer.Serialize(new libusb_version(1, 0, 26, 11724, null!, "http://libusb.info"), Context.libusb_version);

		Assert.DoesNotContain("\"rc\"", json);
		Assert.Contains("\"describe\": \"http://libusb.info\"", json);
	}
}
