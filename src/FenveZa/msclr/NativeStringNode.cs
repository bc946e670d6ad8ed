/*
 * Owns a native character buffer and releases it through Module1.DeleteCharArray, either on
 * Dispose or from the finalizer.
 */
using System;

namespace msclr.interop
{
	internal class NativeStringNode : context_node_base, IDisposable
	{
		private unsafe sbyte* _ptr;

		private unsafe void FreeBuffer()
		{
			Module1.DeleteCharArray(_ptr);
			// Keeps this object reachable until the delete call returns, so the finalizer cannot
			// run on it partway through.
			GC.KeepAlive(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			FreeBuffer();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		~NativeStringNode()
		{
			Dispose(false);
		}
	}
}
