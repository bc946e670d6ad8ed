/*
 * Copies a managed string into unmanaged memory as null-terminated UTF-16 and writes the pointer
 * into the caller's location. The memory is freed when the node is disposed, or by the finalizer
 * if Dispose is never called.
 */
using System;
using System.Runtime.InteropServices;

namespace msclr.interop
{
	internal class HGlobalStringNode : context_node_base, IDisposable
	{
		private IntPtr _ip;

		public unsafe HGlobalStringNode(char** _to_object, string _from_object)
		{
			_ip = Marshal.StringToHGlobalUni(_from_object);
			*_to_object = (char*)_ip.ToPointer();
		}

		private void FreeHandle()
		{
			if (_ip != IntPtr.Zero)
			{
				Marshal.FreeHGlobal(_ip);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			FreeHandle();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~HGlobalStringNode()
		{
			Dispose(false);
		}
	}
}
