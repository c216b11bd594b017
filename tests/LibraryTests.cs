/*
 * Exercises the native libusb binding through PInvokeLibUsbApi. One test opens a context, sets
 * options, runs event handling and releases everything in a finally block; the other calls
 * library-wide version, error-text and capability queries that need no context.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using UsbDotNet.LibUsbNative.Enums;
using UsbDotNet.LibUsbNative.Structs;
using Xunit;

namespace UsbDotNet.LibUsbNative.Tests;

public class LibraryTests
{
	private readonly ILibUsbApi api = new PInvokeLibUsbApi();

	[Fact]
	public void SessionRunsFromInitToExit()
	{
		// Init runs before the try, so a failed init throws before the flag buffer is allocated
		// and before libusb_exit could be called on an unset context.
		Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_init(out var ctx));
		var completed = Marshal.AllocHGlobal(sizeof(int));
		try
		{
			Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_set_option(ctx, libusb_option.LIBUSB_OPTION_LOG_LEVEL, 1));
			Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_set_option(ctx, libusb_option.LIBUSB_OPTION_LOG_LEVEL, (nint)0));
			// LIBUSB_OPTION_MAX is one past the last real option, so libusb rejects it as an
			// invalid parameter.
			Assert.Equal(libusb_error.LIBUSB_ERROR_INVALID_PARAM, api.libusb_set_option(ctx, libusb_option.LIBUSB_OPTION_MAX, 0));

			// With the completed flag already set to 1, event handling returns at once instead of
			// waiting.
			Marshal.WriteInt32(completed, 1);
			Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_handle_events_completed(ctx, completed));

			// Without the interrupt, handling events with nothing completed waits for libusb's 60 s timeout.
			Marshal.WriteInt32(completed, 0);
			var watch = Stopwatch.StartNew();
			// The interrupt is issued before handling starts, so the next handle_events_completed
			// call returns early; the 10 s bound sits well below the 60 s wait.
			api.libusb_interrupt_event_handler(ctx);
			Assert.Equal(libusb_error.LIBUSB_SUCCESS, api.libusb_handle_events_completed(ctx, completed));
			Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10));
		}
		finally
		{
			// Runs even when an assertion fails, so the flag buffer and the context are released
			// in every case.
			Marshal.FreeHGlobal(completed);
			api.libusb_exit(ctx);
		}
	}

	[Fact]
	public void LibraryTellsWhatItIs()
	{
		var version = Marshal.PtrToStructure<libusb_version>(api.libusb_get_version());
		Assert.Equal(1, version.major);
		Assert.Equal(0, version.minor);
		Assert.NotNull(version.describe);

		Assert.Equal("Entity not found", Marshal.PtrToStringUTF8(api.libusb_strerror(libusb_error.LIBUSB_ERROR_NOT_FOUND)));
		Assert.NotEqual(0, api.libusb_has_capability(libusb_capability.LIBUSB_CAP_HAS_CAPABILITY));
	}
}
