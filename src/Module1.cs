using System;
using System.Runtime.InteropServices;
using FlasherDataModels;
using Microsoft.Win32;

/* The other part of Module1: the C runtime and standard-library routines that Module1.Runtime.cs calls (on its x86 layout),
   the flags of a flashing run, and the CAN device layer over the J2534 PassThru API */
internal partial class Module1
{
	internal static int zk;
	internal static bool zl;
	internal static bool abortRequested;
	internal static IntPtr hDll;
	internal static CanDeviceSettingsAttributes settings;

	private const uint ISO15765 = 6, FLOW_CONTROL_FILTER = 3, ISO15765_FRAME_PAD = 0x40;
	// a received message's RxStatus bits that mark the device's own indications, not an answer
	private const uint TX_MSG_TYPE = 0x01, START_OF_MESSAGE = 0x02, TX_INDICATION = 0x08;
	private static uint deviceID, channelID;
	private static bool deviceOpen, channelOpen;

	[StructLayout(LayoutKind.Sequential)]
	internal unsafe struct PASSTHRU_MSG
	{
		public uint ProtocolID, RxStatus, TxFlags, Timestamp, DataSize, ExtraDataIndex;
		public fixed byte Data[4128];
	}

	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private unsafe delegate int PassThruOpenFunc(void* pName, uint* pDeviceID);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private delegate int PassThruCloseFunc(uint ID);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private unsafe delegate int PassThruConnectFunc(uint DeviceID, uint ProtocolID, uint Flags, uint BaudRate, uint* pChannelID);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private unsafe delegate int PassThruMsgsFunc(uint ChannelID, PASSTHRU_MSG* pMsg, uint* pNumMsgs, uint Timeout);
	[UnmanagedFunctionPointer(CallingConvention.StdCall)]
	private unsafe delegate int PassThruStartMsgFilterFunc(uint ChannelID, uint FilterType, PASSTHRU_MSG* pMaskMsg, PASSTHRU_MSG* pPatternMsg, PASSTHRU_MSG* pFlowControlMsg, uint* pMsgID);

	private static PassThruOpenFunc PassThruOpen;
	private static PassThruCloseFunc PassThruClose, PassThruDisconnect;
	private static PassThruConnectFunc PassThruConnect;
	private static PassThruMsgsFunc PassThruReadMsgs, PassThruWriteMsgs;
	private static PassThruStartMsgFilterFunc PassThruStartMsgFilter;

	[DllImport("kernel32", CharSet = CharSet.Ansi)]
	internal static extern IntPtr LoadLibrary(string lpLibFileName);

	[DllImport("kernel32")]
	internal static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);

	[DllImport("kernel32")]
	internal static extern int FreeLibrary(IntPtr hLibModule);

	internal static unsafe void* @new(uint _Size)
	{
		return (void*)Marshal.AllocHGlobal((int)_Size);
	}

	internal static unsafe void @delete(void* _Ptr, uint _Size)
	{
		Marshal.FreeHGlobal((IntPtr)_Ptr);
	}

	internal static unsafe void* memmove(void* _Dst, void* _Src, uint _Size)
	{
		Buffer.MemoryCopy(_Src, _Dst, _Size, _Size);
		return _Dst;
	}

	internal static void ThrowLengthError()
	{
		throw new InvalidOperationException("length error");
	}

	internal static void _invalid_parameter_noinfo_noreturn()
	{
		throw new ArgumentException("invalid parameter");
	}

	// frees what AllocateBlock gave: a block of 4096 bytes or more was aligned, its real start stored before it
	private static unsafe void Deallocate(void* _Ptr, uint _Bytes)
	{
		// The 4 bytes before an aligned block hold its real start.
		@delete(_Bytes >= 4096 ? (void*)*((int*)_Ptr - 1) : _Ptr, _Bytes);
	}

	// frees a vector's storage {first, last, end}
	private static unsafe void FreeVector(int* v)
	{
		if (v[0] != 0)
		{
			// The pointers are held as 32-bit ints, so end minus first is the capacity in bytes
			// whatever the element type.
			Deallocate((void*)v[0], (uint)(v[2] - v[0]));
		}
		v[0] = v[1] = v[2] = 0;
	}

	internal static unsafe void DestroyByteVector(std.byte_vector* a)
	{
		FreeVector((int*)a);
	}

	internal static unsafe void PushBackChar(std.char_string* a, sbyte _Ch)
	{
		// The char_string keeps its size at byte 16 and its capacity at byte 20. Above 15 the
		// characters are on the heap, at the pointer in the first 4 bytes; otherwise they sit in
		// place.
		uint size = *(uint*)((byte*)a + 16);
		// This is one byte longer than the current text so the new character fits after it.
		// Example: "abc" gives a 4-byte buffer holding "abcd".
		sbyte* chars = stackalloc sbyte[(int)size + 1];
		memmove(chars, *(uint*)((byte*)a + 20) > 15u ? (sbyte*)(*(int*)a) : (sbyte*)a, size);
		chars[size] = _Ch;
		AssignChars(a, chars, size + 1);
	}

	internal static unsafe std.char_string* AssignChars(std.char_string* a, sbyte* _Ptr, uint _Count)
	{
		uint capacity = *(uint*)((byte*)a + 20);
		sbyte* chars = capacity > 15u ? (sbyte*)(*(int*)a) : (sbyte*)a;
		if (_Count > capacity)
		{
			// The new capacity is exactly _Count, with one more byte for the terminator, so each
			// growth reallocates only as far as needed.
			sbyte* grown = AllocateCharArray(null, _Count + 1);
			memmove(grown, _Ptr, _Count);
			if (capacity > 15u)
			{
				// Add one for the terminator that the old heap array also held.
				Deallocate(chars, capacity + 1);
			}
			*(int*)a = (int)grown;
			*(uint*)((byte*)a + 20) = _Count;
			chars = grown;
		}
		else
		{
			memmove(chars, _Ptr, _Count);
		}
		chars[_Count] = 0;
		*(uint*)((byte*)a + 16) = _Count;
		return a;
	}

	internal static unsafe std.tree_node* AllocateNodes(int _Al, uint _Count)
	{
		return (std.tree_node*)AllocateBlock(GetNodeBytes(_Count));
	}

	internal static unsafe void CopyDevice(J2534Device* _Ptr, J2534Device* _Right)
	{
		*_Ptr = *_Right;
	}

	internal static unsafe void DestroyDevice(J2534Device* _Ptr)
	{
		*_Ptr = default(J2534Device);
	}

	internal static unsafe J2534Device* AllocateDeviceArray(std.device_allocator* _Al, uint _Count)
	{
		if (_Count > GetMaxDeviceCount(_Al))
		{
			ThrowLengthError();
		}
		// Each J2534Device takes 136 bytes in this layout.
		return (J2534Device*)AllocateBlock(_Count * 136u);
	}

	internal static unsafe void FreeDeviceList(std.device_list* a)
	{
		int* v = (int*)a;
		DestroyDeviceRange((J2534Device*)v[0], (J2534Device*)v[1], null);
		FreeVector(v);
	}

	internal static unsafe J2534Device* EmplaceDeviceReallocate(std.device_list* a, J2534Device* _Where, J2534Device* _Val)
	{
		int* v = (int*)a;
		uint size = GetDeviceCount(a);
		uint before = (uint)(_Where - (J2534Device*)v[0]);
		uint capacity = CalculateDeviceGrowth(a, size + 1);
		J2534Device* grown = AllocateDeviceArray(null, capacity);
		CopyDevice(grown + before, _Val);
		for (uint i = 0; i < size; i++)
		{
			// Elements before _Where keep their index and the rest move up one, which leaves the
			// slot at before for _Val.
			CopyDevice(grown + (i < before ? i : i + 1), (J2534Device*)v[0] + i);
		}
		// The old elements are already copied. This destroys them, frees the old storage and
		// zeroes v, so v is set again below.
		FreeDeviceList(a);
		v[0] = (int)grown;
		// last marks the end of the size + 1 elements now held.
		v[1] = (int)(grown + size + 1);
		v[2] = (int)(grown + capacity);
		return grown + before;
	}

	internal static unsafe sbyte* NewCharArray(uint _Size)
	{
		return (sbyte*)@new(_Size);
	}

	internal static unsafe void DeleteCharArray(sbyte* _Ptr)
	{
		@delete(_Ptr, 0u);
	}

	/* Connects the CAN device as a flashing run starts: the first J2534 device of the registry,
	   an ISO15765 channel at the project's baud rate, and a flow-control filter for its CAN IDs */
	internal static unsafe void Connect_Device()
	{
		// The abort flag is cleared at the start of every run.
		abortRequested = false;
		RestartTimer();
		try
		{
			RegistryKey devices = Registry.LocalMachine.OpenSubKey("SOFTWARE\\PassThruSupport.04.04");
			// The first subkey of the registry key is taken. A missing key or an empty list
			// throws, and the catch below handles it.
			hDll = LoadLibrary((string)devices.OpenSubKey(devices.GetSubKeyNames()[0]).GetValue("FunctionLibrary"));
			if (hDll == IntPtr.Zero)
			{
				throw new DllNotFoundException("The J2534 library could not be loaded");
			}
			PassThruOpen = Function<PassThruOpenFunc>("PassThruOpen");
			PassThruClose = Function<PassThruCloseFunc>("PassThruClose");
			PassThruConnect = Function<PassThruConnectFunc>("PassThruConnect");
			PassThruDisconnect = Function<PassThruCloseFunc>("PassThruDisconnect");
			PassThruReadMsgs = Function<PassThruMsgsFunc>("PassThruReadMsgs");
			PassThruWriteMsgs = Function<PassThruMsgsFunc>("PassThruWriteMsgs");
			PassThruStartMsgFilter = Function<PassThruStartMsgFilterFunc>("PassThruStartMsgFilter");
			uint id;
			Check(PassThruOpen(null, &id), "PassThruOpen");
			deviceID = id;
			// Each flag is set only after its call succeeds, so CloseDevice undoes only what
			// actually opened.
			deviceOpen = true;
			// A BaudRate that isn't numeric throws here, and the catch closes the device.
			Check(PassThruConnect(deviceID, ISO15765, 0u, uint.Parse(settings.BaudRate), &id), "PassThruConnect");
			channelID = id;
			channelOpen = true;
			// All 32 mask bits must match, so only ResponseCANID passes the filter. Flow control
			// goes out on PhysicalCANID.
			PASSTHRU_MSG mask = Message("FFFFFFFF", null, 0);
			PASSTHRU_MSG pattern = Message(settings.ResponseCANID, null, 0);
			PASSTHRU_MSG flowControl = Message(settings.PhysicalCANID, null, 0);
			Check(PassThruStartMsgFilter(channelID, FLOW_CONTROL_FILTER, &mask, &pattern, &flowControl, &id), "PassThruStartMsgFilter");
		}
		catch (Exception ex)
		{
			Console.WriteLine("Error: " + ex.Message);
			CloseDevice();
		}
	}

	private static T Function<T>(string name)
	{
		return Marshal.GetDelegateForFunctionPointer<T>(GetProcAddress(hDll, name));
	}

	private static void Check(int status, string function)
	{
		if (status != 0)
		{
			throw new InvalidOperationException(function + " failed with status " + status);
		}
	}

	// an ISO15765 message: the CAN ID (hexadecimal) in 4 bytes, big-endian, then the first n bytes of data
	private static unsafe PASSTHRU_MSG Message(string canID, byte[] data, int n)
	{
		PASSTHRU_MSG msg = new PASSTHRU_MSG();
		msg.ProtocolID = ISO15765;
		msg.TxFlags = ISO15765_FRAME_PAD;
		// DataSize counts the 4 ID bytes. Example: n = 3 gives 7.
		msg.DataSize = (uint)(4 + n);
		uint id = Convert.ToUInt32(canID, 16);
		for (int i = 0; i < 4; i++)
		{
			// Example: "7E0" gives 00 00 07 E0.
			msg.Data[i] = (byte)(id >> (24 - 8 * i));
		}
		for (int i = 0; i < n; i++)
		{
			// data must hold at least n bytes. It is read only when n > 0, so null is allowed with
			// n = 0.
			msg.Data[4 + i] = data[i];
		}
		return msg;
	}

	private static unsafe void Send(bool functional, byte[] data, int n)
	{
		// Without an open channel, for example after a failed Connect_Device, nothing is sent.
		if (channelOpen)
		{
			PASSTHRU_MSG msg = Message(functional ? settings.FunctionalCANID : settings.PhysicalCANID, data, n);
			uint count = 1;
			PassThruWriteMsgs(channelID, &msg, &count, 1000u);
		}
	}

	internal static void Send_Data_I15765_Physical_CAN_ID(byte[] data, int n)
	{
		Send(false, data, n);
	}

	internal static void Send_Data_I15765_Functional_CAN_ID(byte[] data, int n)
	{
		Send(true, data, n);
	}

	/* The next answer on the channel: its bytes after the CAN ID, or null when none came in time; indications are read past */
	internal static unsafe byte[] Read_Data_I15765(uint timeout)
	{
		PASSTHRU_MSG msg;
		uint count;
		do
		{
			// The read overwrites count with the number it got, so it is reset before each try.
			count = 1;
			if (!channelOpen || PassThruReadMsgs(channelID, &msg, &count, timeout) != 0 || count == 0)
			{
				return null;
			}
		} while ((msg.RxStatus & (TX_MSG_TYPE | START_OF_MESSAGE | TX_INDICATION)) != 0);
		byte[] answer = new byte[msg.DataSize - 4];
		Marshal.Copy((IntPtr)(msg.Data + 4), answer, 0, answer.Length);
		return answer;
	}

	private static void CloseDevice()
	{
		if (channelOpen)
		{
			PassThruDisconnect(channelID);
		}
		if (deviceOpen)
		{
			PassThruClose(deviceID);
		}
		// Clearing both flags makes a second call do nothing.
		channelOpen = deviceOpen = false;
	}

	/* Ends a flashing run: stops the tester-present thread, closes the device and unloads the J2534 library */
	internal static void DisConnect_Device()
	{
		StopThread();
		CloseDevice();
		if (hDll != IntPtr.Zero)
		{
			j2534_deinit();
			hDll = IntPtr.Zero;
		}
	}
}
