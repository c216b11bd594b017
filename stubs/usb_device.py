#!/usr/bin/python3
"""Stand-in for a USB device, which this machine lacks: not a device, only what lets libusb find and talk to one.

Builds a umockdev testbed (Debian's umockdev) from usb_device.umockdev beside this file, answers the usbdevfs
ioctls on the device's /dev/bus/usb/001/002 node as a small loopback device would, runs the command given on
the command line inside the testbed and exits with that command's code.

    /usr/bin/python3 stubs/usb_device.py dotnet test --no-build
"""
import errno
import os
import struct
import subprocess
import sys

import gi

gi.require_version("UMockdev", "1.0")
from gi.repository import GLib, UMockdev  # noqa: E402

NODE = "/dev/bus/usb/001/002"
STRINGS = {1: "UsbDotNet", 2: "Loopback stand-in", 3: "0001"}
LANGUAGES = bytes([4, 3, 0x09, 0x04])  # one language: English (United States)

# usbdevfs requests (LP64)
SUBMITURB = 0x8038550A
DISCARDURB = 0x550B
REAPURB = 0x4008550C
REAPURBNDELAY = 0x4008550D
CLAIMINTERFACE = 0x8004550F
RELEASEINTERFACE = 0x80045510
RESET = 0x5514

URB_SIZE = 56
URB_TYPE_CONTROL = 2
URB_TYPE_BULK = 3
GET_DESCRIPTOR = 6
DT_STRING = 3


class LoopbackDevice:
	def __init__(self):
		self.kept = b""
		self.pending = []  # bulk IN URBs waiting for data: (urb, buffer)
		self.reapable = []  # finished URBs, in order

	def finish(self, urb, status, actual_length):
		urb.update(4, struct.pack("<i", status))
		urb.update(28, struct.pack("<i", actual_length))
		self.reapable.append(urb)

	def submit(self, urb):
		kind, endpoint = struct.unpack_from("<BB", urb.retrieve(), 0)
		length = struct.unpack_from("<i", urb.retrieve(), 24)[0]
		buffer = urb.resolve(16, length)
		if kind == URB_TYPE_CONTROL:
			self.control(urb, buffer)
		elif kind == URB_TYPE_BULK and endpoint == 0x02:
			self.kept += bytes(buffer.retrieve())
			self.finish(urb, 0, length)
			self.serve_pending()
		elif kind == URB_TYPE_BULK and endpoint == 0x81:
			self.pending.append((urb, buffer))
			self.serve_pending()
		else:
			self.finish(urb, -errno.EPIPE, 0)

	def control(self, urb, buffer):
		request_type, request, value, _, length = struct.unpack_from("<BBHHH", buffer.retrieve(), 0)
		descriptor_type, index = value >> 8, value & 0xFF
		if request_type != 0x80 or request != GET_DESCRIPTOR or descriptor_type != DT_STRING:
			return self.finish(urb, -errno.EPIPE, 0)
		if index == 0:
			data = LANGUAGES
		elif index in STRINGS:
			text = STRINGS[index].encode("utf-16-le")
			data = bytes([2 + len(text), DT_STRING]) + text
		else:
			return self.finish(urb, -errno.EPIPE, 0)
		data = data[:length]
		buffer.update(8, data)
		self.finish(urb, 0, len(data))

	def serve_pending(self):
		while self.kept and self.pending:
			urb, buffer = self.pending.pop(0)
			data = self.kept[: len(buffer.retrieve())]
			self.kept = self.kept[len(data):]
			buffer.update(0, data)
			self.finish(urb, 0, len(data))

	def discard(self, address):
		for urb, buffer in self.pending:
			if urb.client_addr == address:
				self.pending.remove((urb, buffer))
				self.finish(urb, -errno.ENOENT, 0)
				return True
		return False

	def handle_ioctl(self, handler, client):
		client.complete(*self.answer(client.get_request(), client.get_arg()))
		return True

	def answer(self, request, arg):
		"""Does what the request asks; returns the ioctl's result and errno."""
		if request == SUBMITURB:
			self.submit(arg.resolve(0, URB_SIZE))
		elif request == DISCARDURB:
			if not self.discard(struct.unpack("<Q", bytes(arg.retrieve()))[0]):
				return -1, errno.EINVAL
		elif request in (REAPURB, REAPURBNDELAY):
			if not self.reapable:
				return -1, errno.EAGAIN
			arg.resolve(0, 8).set_ptr(0, self.reapable.pop(0))
		elif request not in (CLAIMINTERFACE, RELEASEINTERFACE, RESET):
			return -1, errno.ENOTTY
		return 0, 0


def main():
	testbed = UMockdev.Testbed.new()
	testbed.add_from_file(os.path.join(os.path.dirname(os.path.abspath(__file__)), "usb_device.umockdev"))
	device = LoopbackDevice()
	handler = UMockdev.IoctlBase()
	handler.connect("handle-ioctl", device.handle_ioctl)
	testbed.attach_ioctl(NODE, handler)

	env = dict(os.environ, UMOCKDEV_DIR=testbed.get_root_dir(), LD_PRELOAD="libumockdev-preload.so.0",
		DOTNET_EnableDiagnostics="0")
	child = subprocess.Popen(sys.argv[1:], env=env)
	GLib.timeout_add(50, lambda: True)
	context = GLib.MainContext.default()
	while child.poll() is None:
		context.iteration(True)
	sys.exit(child.returncode)


if __name__ == "__main__":
	main()
