using System.Runtime.InteropServices;
using System.Text.Json.Serialization;

namespace UsbDotNet.LibUsbNative.Structs;

/// <summary>The version of the libusb runtime, in the layout of libusb.h's <c>struct libusb_version</c>.</summary>
[StructLayout(LayoutKind.Sequential)]
public readonly struct libusb_version
{
	/// <summary>Creates a version from its parts.</summary>
	[JsonConstructor]
	public libusb_version(ushort major, ushort minor, ushort micro, ushort nano, string rc, string describe)
	{
		this.major = major;
		this.minor = minor;
		this.micro = micro;
		this.nano = nano;
		this.rc = rc;
		this.describe = describe;
	}

	/// <summary>Library major version.</summary>
	public ushort major { get; }

	/// <summary>Library minor version.</summary>
	public ushort minor { get; }

	/// <summary>Library micro version.</summary>
	public ushort micro { get; }

	/// <summary>Library nano version.</summary>
	public ushort nano { get; }

	/// <summary>Library release candidate suffix string, e.g. "-rc4".</summary>
	public string rc { get; }

	/// <summary>For ABI compatibility only.</summary>
	public string describe { get; }
}
