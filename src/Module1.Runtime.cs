internal partial class Module1
{
	internal static unsafe byte* PassBytePointer(byte* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// True when the byte at offset 13 of the bound node is zero and the search key is not less
	/// than the 32-bit key at offset 16 of that node. For search key 5, a node key of 5 or 3 gives
	/// true and a node key of 7 gives false.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool LowerBoundDuplicate(global::std.tree* a, global::std.tree_node* _Bound, uint* _Keyval)
	{
		return *(sbyte*)((byte*)_Bound + 13) == 0 && !(*(uint*)_Keyval < *(uint*)((byte*)_Bound + 16));
	}

	/// <summary>
	/// Packs a result record with the 32-bit node pointer in the first four bytes and the flag byte
	/// at offset 4. It returns the record so calls can be chained.
	/// </summary>
	internal static unsafe global::std.insert_result* MakeInsertResult(global::std.insert_result* a, global::std.tree_node** _Val1, bool* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		*((byte*)a + 4) = *(byte*)_Val2;
		return a;
	}

	internal static unsafe uint* ForwardKeyPointer(uint* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address of the key in the tuple's first four bytes, not the key's value, so the
	/// key must outlive the tuple. Pointers are handled as 32-bit values throughout this class.
	/// </summary>
	internal static unsafe global::std.key_tuple* ConstructKeyTuple(global::std.key_tuple* a, uint* b)
	{
		*(int*)a = (int)b;
		return a;
	}

	internal static unsafe global::std.empty_tuple* ConstructEmptyTuple(global::std.empty_tuple* a)
	{
		return a;
	}

	/// <summary>
	/// Uses the same layout as MakeInsertResult, with the node pointer at offset 0 and the flag
	/// byte at offset 4.
	/// </summary>
	internal static unsafe global::std.insert_result* MakeEmplaceResult(global::std.insert_result* a, global::std.tree_node** _Val1, bool* _Val2)
	{
		*(int*)a = *(int*)_Val1;
		*((byte*)a + 4) = *(byte*)_Val2;
		return a;
	}

	internal static unsafe uint* PassKeyPointer(uint* _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.key_ref_tuple* ConstructKeyRefTuple(global::std.key_ref_tuple* a, uint* b)
	{
		*(int*)a = (int)b;
		return a;
	}

	/// <summary>
	/// Writes the new node pointer into the slot and returns the old one, so the caller takes over
	/// the previous value.
	/// </summary>
	internal static unsafe global::std.tree_node* Exchange(global::std.tree_node** _Val, global::std.tree_node** _New_val)
	{
		global::std.tree_node* ptr = (global::std.tree_node*)(*(int*)_Val);
		*(int*)_Val = *(int*)_New_val;
		return ptr;
	}

	/// <summary>
	/// The node's value starts at offset 16, and its byte vector sits 4 bytes into that value,
	/// after the 32-bit key. That vector is destroyed before the 32-byte node is released.
	/// </summary>
	internal static unsafe void FreeTreeNode(global::std.node_allocator* _Al, global::std.tree_node* _Ptr)
	{
		global::std.key_bytes_pair* ptr = (global::std.key_bytes_pair*)((byte*)_Ptr + 16);
		Module1.DestroyByteVector((global::std.byte_vector*)((byte*)ptr + 4));
		@delete((void*)_Ptr, 32u);
	}

	/// <summary>
	/// Releases the 32-byte node without touching its value area, so it suits only nodes whose
	/// value was never constructed.
	/// </summary>
	internal static unsafe void FreeHeadNode(global::std.node_allocator* _Al, global::std.tree_node* _Ptr)
	{
		@delete((void*)_Ptr, 32u);
	}

	internal static unsafe global::std.char_allocator* ForwardCharAllocator(global::std.char_allocator* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Raises the requested capacity by one for the terminating character and allocates with the
	/// same size rules as AllocateBlock. It then restores the caller's capacity, so a capacity of
	/// 15 allocates 16 bytes and leaves 15 in place.
	/// </summary>
	internal static unsafe sbyte* AllocateStringBuffer(global::std.char_allocator* _Al, uint* _Capacity)
	{
		*(int*)_Capacity += 1;
		uint num = (uint)(*(int*)_Capacity);
		void* result;
		// Requests of 4096 bytes or more go through AllocateAligned, which keeps the raw pointer
		// just in front of the block. Such blocks therefore need a release routine that reads that
		// pointer back.
		if (num >= 4096)
		{
			result = Module1.AllocateAligned(num);
		}
		else if (num != 0)
		{
			result = Module1.@new(num);
		}
		else
		{
			// This branch is reached only when the increment wrapped a capacity of 4294967295 to
			// zero.
			result = null;
		}
		*(int*)_Capacity += -1;
		return (sbyte*)result;
	}

	internal static unsafe void ConstructCharPointer(sbyte** _Obj, sbyte** a)
	{
		*(int*)_Obj = *(int*)a;
	}

	internal static unsafe sbyte** MoveCharPointer(sbyte** _Val)
	{
		return _Val;
	}

	internal static unsafe sbyte** ForwardCharPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Empty, because a raw node pointer needs no teardown.
	/// </summary>
	internal static unsafe void DestroyNodePointer(global::std.tree_node** _Obj)
	{
	}

	/// <summary>
	/// Only the byte vector 4 bytes into the pair owns memory; the key needs no cleanup.
	/// </summary>
	internal static unsafe void DestroyNodeValue(global::std.node_allocator* __unnamed000, global::std.key_bytes_pair* _Ptr)
	{
		Module1.DestroyByteVector((global::std.byte_vector*)((byte*)_Ptr + 4));
	}

	internal static unsafe global::std.tree_node* Exchange(global::std.tree_node** _Val, void** _New_val)
	{
		global::std.tree_node* ptr = (global::std.tree_node*)(*(int*)_Val);
		*(int*)_Val = *(int*)_New_val;
		return ptr;
	}

	internal static unsafe global::std._Facet_base* Exchange(global::std._Facet_base** _Val, void** _New_val)
	{
		global::std._Facet_base* ptr = (global::std._Facet_base*)(*(int*)_Val);
		*(int*)_Val = *(int*)_New_val;
		return ptr;
	}

	internal static unsafe byte* UnfancyBytePointer(byte* _Ptr)
	{
		return _Ptr;
	}

	/// <summary>
	/// Converts a count of 32-byte nodes into a byte size. 134217727 is the largest count whose
	/// product fits in 32 bits (134217727 * 32 = 4294967264), so larger counts throw instead of
	/// wrapping.
	/// </summary>
	internal static uint GetNodeBytes(uint _Count)
	{
		if (_Count > 134217727u)
		{
			Module1.ThrowLengthError();
		}
		return _Count * 32u;
	}

	/// <summary>
	/// Chooses the allocation path by size: zero bytes yields null, sizes below 4096 use plain new,
	/// and 4096 or more use AllocateAligned. AllocateBytes, BuyCapacity, AllocateChars and
	/// AllocateCharArray repeat the same three-way split.
	/// </summary>
	internal static unsafe void* AllocateBlock(uint _Bytes)
	{
		if (_Bytes >= 4096)
		{
			return Module1.AllocateAligned(_Bytes);
		}
		if (_Bytes != 0)
		{
			return Module1.@new(_Bytes);
		}
		return null;
	}

	internal static unsafe void SwapChars(sbyte* _Left, sbyte* _Right)
	{
		sbyte b = *_Left;
		*_Left = *_Right;
		*_Right = b;
	}

	/// <summary>
	/// Always destroys the pair's byte vector, but frees the 16-byte pair itself only when bit 0 of
	/// the flags is set. It returns the same address either way.
	/// </summary>
	internal static unsafe void* DeletePairValue(global::std.key_bytes_pair* a, uint A_0)
	{
		Module1.DestroyByteVector((global::std.byte_vector*)((byte*)a + 4));
		if ((A_0 & 1u) != 0)
		{
			@delete((void*)a, 16u);
		}
		return (void*)a;
	}

	internal static unsafe void DestroyPairValue(global::std.key_bytes_pair* a)
	{
		Module1.DestroyByteVector((global::std.byte_vector*)((byte*)a + 4));
	}

	/// <summary>
	/// Keeps everything built so far by moving the start up to the current end, which leaves a
	/// later rollback nothing to undo. It returns that end.
	/// </summary>
	internal static unsafe byte* ReleaseBackout(global::std.byte_backout* a)
	{
		byte* ptr = (byte*)(*(int*)((byte*)a + 4));
		*(int*)a = (int)ptr;
		return ptr;
	}

	/// <summary>
	/// Empty, because bytes need no destruction and so there is nothing to roll back.
	/// </summary>
	internal static unsafe void DisposeBackout(global::std.byte_backout* a)
	{
	}

	/// <summary>
	/// The layout is start, current end and allocator, 4 bytes each. Start and end both begin at
	/// the destination, meaning nothing has been constructed yet.
	/// </summary>
	internal static unsafe global::std.byte_backout* ConstructBackout(global::std.byte_backout* a, byte* _Dest, global::std.byte_allocator* _Al_)
	{
		*(int*)a = (int)_Dest;
		*(int*)((byte*)a + 4) = (int)_Dest;
		*(int*)((byte*)a + 8) = (int)_Al_;
		return a;
	}

	/// <summary>
	/// Grows capacity by half again, where capacity is measured from the first pointer (offset 0)
	/// to the end-of-storage pointer (offset 8). A capacity of 10 with requested size 12 gives 15;
	/// with requested size 20 it gives 20.
	/// </summary>
	internal static unsafe uint CalculateGrowth(global::std.byte_vector* a, uint _Newsize)
	{
		uint num = (uint)(*(int*)((byte*)a + 8) - *(int*)a);
		uint num2;
		// This check runs before the addition so the 1.5x value cannot pass 2147483647. When it
		// would, that limit is returned outright and the requested size is ignored.
		if (num <= 2147483647u - (num >> 1))
		{
			num2 = (num >> 1) + num;
		}
		else
		{
			return 2147483647u;
		}
		uint result;
		if (num2 < _Newsize)
		{
			result = _Newsize;
		}
		else
		{
			result = num2;
		}
		return result;
	}

	internal static unsafe byte* AllocateBytes(global::std.byte_allocator* a, uint _Count)
	{
		void* result;
		if (_Count >= 4096)
		{
			result = Module1.AllocateAligned(_Count);
		}
		else if (_Count != 0)
		{
			result = Module1.@new(_Count);
		}
		else
		{
			result = null;
		}
		return (byte*)result;
	}

	/// <summary>
	/// Performs a strict unsigned less-than on the two 32-bit keys; the comparer object itself is
	/// never read.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CompareKeys(global::std.key_comparer* a, uint* _Left, uint* _Right)
	{
		return *(uint*)_Left < *(uint*)_Right;
	}

	/// <summary>
	/// The comparer sits at the start of the tree, so the tree's address doubles as the comparer's.
	/// </summary>
	internal static unsafe global::std.key_comparer* GetKeyComparer(global::std.tree* a)
	{
		return (global::std.key_comparer*)a;
	}

	internal static unsafe global::std.char_string* AppendChar(global::std.char_string* a, sbyte _Ch)
	{
		Module1.PushBackChar(a, _Ch);
		return a;
	}

	/// <summary>
	/// Clears the node slot at offset 4, then stores one node obtained from AllocateNodes using the
	/// allocator pointer held at offset 0.
	/// </summary>
	internal static unsafe void AllocateHeadNode(global::std.node_holder* a)
	{
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 4) = (int)Module1.AllocateNodes(*(int*)a, 1u);
	}

	/// <summary>
	/// The holder keeps the allocator pointer at offset 0 and the owned node at offset 4; the node
	/// starts as null.
	/// </summary>
	internal static unsafe global::std.node_holder* ConstructNodeHolder(global::std.node_holder* a, global::std.node_allocator* _Al_)
	{
		*(int*)a = (int)_Al_;
		*(int*)((byte*)a + 4) = 0;
		return a;
	}

	/// <summary>
	/// Sets first and last to the new block and end-of-storage to block plus capacity, giving an
	/// empty vector of that capacity. Earlier buffer pointers are overwritten without being freed.
	/// </summary>
	internal static unsafe void BuyCapacity(global::std.byte_vector* a, uint _Newcapacity)
	{
		void* ptr;
		if (_Newcapacity >= 4096)
		{
			ptr = Module1.AllocateAligned(_Newcapacity);
		}
		else if (_Newcapacity != 0)
		{
			ptr = Module1.@new(_Newcapacity);
		}
		else
		{
			ptr = null;
		}
		*(int*)a = (int)ptr;
		*(int*)((byte*)a + 4) = (int)ptr;
		*(int*)((byte*)a + 8) = (int)((byte*)ptr + _Newcapacity);
	}

	internal static unsafe global::std.key_comparer* GetHolderComparer(global::std.comparer_pair* a)
	{
		return (global::std.key_comparer*)a;
	}

	internal static unsafe global::std.facet_holder* ConstructFacetHolder(global::std.facet_holder* a, global::std._Zero_then_variadic_args_t __unnamed000, global::std._Facet_base** b)
	{
		*(int*)a = *(int*)b;
		return a;
	}

	internal static unsafe byte** ForwardByteSlot(byte** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies with memmove and returns one past the last written byte, so 5 bytes written to
	/// address D returns D + 5.
	/// </summary>
	internal static unsafe byte* UninitializedCopyBytes(byte* _First, uint _Count, byte* _Dest, global::std.byte_allocator* _Al)
	{
		Module1.CopyBytesForward(_First, _Count, _Dest);
		return _Dest + _Count;
	}

	internal static unsafe byte* UnwrapByteIterator(byte** _It)
	{
		return (byte*)(*(int*)_It);
	}

	/// <summary>
	/// Copies [First, Last) so that it ends just before Dest, and returns the start of the written
	/// range (Dest minus the length). memmove keeps overlapping ranges correct.
	/// </summary>
	internal static unsafe byte* CopyBytesBackward(byte* _First, byte* _Last, byte* _Dest)
	{
		int num = (int)(_Last - _First);
		return (byte*)Module1.memmove((void*)(_Dest - num), (void*)_First, (uint)num);
	}

	/// <summary>
	/// The forward counterpart writes starting at Dest and returns Dest + Count.
	/// </summary>
	internal static unsafe byte* CopyBytesForward(byte* _First, uint _Count, byte* _Dest)
	{
		Module1.memmove((void*)_Dest, (void*)_First, _Count);
		return _Dest + _Count;
	}

	internal static unsafe byte* MoveBytesForward(byte* _First, uint _Count, byte* _Dest)
	{
		return Module1.CopyBytesForward(_First, _Count, _Dest);
	}

	internal static unsafe byte** PassByteSlot(byte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe void ConstructByte(byte* _Obj, byte* a)
	{
		*_Obj = *a;
	}

	internal static unsafe void ConstructByteWithAllocator(global::std.byte_allocator* __unnamed000, byte* _Ptr, byte* a)
	{
		*_Ptr = *a;
	}

	/// <summary>
	/// The key is the first field of the pair, so the pair's address is also the key's address.
	/// </summary>
	internal static unsafe uint* GetPairKey(global::std.key_bytes_pair* _Val)
	{
		return (uint*)_Val;
	}

	internal static unsafe global::std.tree_node** ForwardNodePointer(global::std.tree_node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe bool* ForwardFlag(bool* _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.key_tuple* InitKeyTuple(global::std.key_tuple* a, uint* _This_arg)
	{
		*(int*)a = (int)_This_arg;
		return a;
	}

	internal static unsafe global::std.piecewise_construct_t* ForwardPiecewiseTag(global::std.piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.key_tuple* ForwardKeyTuple(global::std.key_tuple* _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.empty_tuple* ForwardEmptyTuple(global::std.empty_tuple* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Copies a 32-bit node pointer value into an uninitialized slot.
	/// </summary>
	internal static unsafe void ConstructNodePointer(global::std.tree_node** _Obj, global::std.tree_node** a)
	{
		*(int*)_Obj = *(int*)a;
	}

	internal static unsafe global::std.tree_node** PassNodePointer(global::std.tree_node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.key_ref_tuple* InitKeyRefTuple(global::std.key_ref_tuple* a, uint* _This_arg)
	{
		*(int*)a = (int)_This_arg;
		return a;
	}

	internal static unsafe global::std.key_ref_tuple* ForwardKeyRefTuple(global::std.key_ref_tuple* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the count through the pointer and allocates that many bytes with the usual size split.
	/// Unlike AllocateStringBuffer, it adds no room for a terminator.
	/// </summary>
	internal static unsafe sbyte* AllocateChars(global::std.char_allocator* _Al, uint* _Count)
	{
		uint num = (uint)(*(int*)_Count);
		void* result;
		if (num >= 4096)
		{
			result = Module1.AllocateAligned(num);
		}
		else if (num != 0)
		{
			result = Module1.@new(num);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal static unsafe sbyte** PassCharPointer(sbyte** _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.tree_node** MoveNodePointer(global::std.tree_node** _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Over-allocates by 35 bytes and rounds the returned address up to a 32-byte boundary by
	/// clearing its low five bits. The raw pointer is stored in the 4 bytes just below the aligned
	/// address. For example, raw 0x1004 plus 35 is 0x1027, which rounds down to 0x1020, and the raw
	/// pointer is saved at 0x101C.
	/// </summary>
	internal static unsafe void* AllocateAligned(uint _Bytes)
	{
		uint num = _Bytes + 35u;
		// The sum wraps only when Bytes is within 35 of the 32-bit limit, and that case throws
		// instead of requesting a tiny block.
		if (num <= _Bytes)
		{
			Module1.ThrowLengthError();
		}
		uint num2 = (uint)Module1.@new(num);
		// A null raw result falls through to _invalid_parameter_noinfo_noreturn.
		if (num2 != 0)
		{
			uint num3 = (num2 + 35u) & 4294967264u;
			*(int*)(num3 - 4u) = (int)num2;
			return (void*)num3;
		}
		Module1._invalid_parameter_noinfo_noreturn();
		return null;
	}

	internal static unsafe sbyte* ForwardChars(sbyte* _Arg)
	{
		return _Arg;
	}

	internal static uint ConvertCount(uint _Count)
	{
		return _Count;
	}

	internal static unsafe sbyte* AllocateCharArray(global::std.char_allocator* a, uint _Count)
	{
		void* result;
		if (_Count >= 4096)
		{
			result = Module1.AllocateAligned(_Count);
		}
		else if (_Count != 0)
		{
			result = Module1.@new(_Count);
		}
		else
		{
			result = null;
		}
		return (sbyte*)result;
	}

	internal static unsafe global::std._Facet_base** ForwardFacetPointer(global::std._Facet_base** _Arg)
	{
		return _Arg;
	}

	internal static unsafe byte* MoveBytesBackward(byte* _First, byte* _Last, byte* _Dest)
	{
		int num = (int)(_Last - _First);
		return (byte*)Module1.memmove((void*)(_Dest - num), (void*)_First, (uint)num);
	}

	internal static unsafe byte* ForwardBytePointer(byte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void EmplaceByte(global::std.byte_allocator* __unnamed000, byte* _Ptr, byte* a)
	{
		*_Ptr = *a;
	}

	internal static unsafe byte* MoveBytePointer(byte* _Val)
	{
		return _Val;
	}

	internal static unsafe global::std.key_tuple* ConstructKeyTuple(global::std.key_tuple* a, global::std._Exact_args_t __unnamed000, uint* _This_arg)
	{
		*(int*)a = (int)_This_arg;
		return a;
	}

	/// <summary>
	/// Builds the pair in place by copying the key value from the address held in the tuple. It
	/// leaves the byte vector empty by zeroing its three pointers. The other ConstructPair
	/// overloads do the same for the other tuple kinds.
	/// </summary>
	internal static unsafe global::std.key_bytes_pair* ConstructPair(global::std.key_bytes_pair* a, global::std.piecewise_construct_t __unnamed000, global::std.key_tuple* _Val1, global::std.empty_tuple* _Val2)
	{
		uint* ptr2 = (uint*)(*(int*)_Val1);
		*(int*)a = (int)(*ptr2);
		global::std.byte_vector* ptr = (global::std.byte_vector*)((byte*)a + 4);
		*(int*)ptr = 0;
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		return a;
	}

	internal static unsafe global::std.tree_node** AddressOfNodePointer(global::std.tree_node** _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.key_ref_tuple* ConstructKeyRefTuple(global::std.key_ref_tuple* a, global::std._Exact_args_t __unnamed000, uint* _This_arg)
	{
		*(int*)a = (int)_This_arg;
		return a;
	}

	internal static unsafe global::std.key_bytes_pair* ConstructPair(global::std.key_bytes_pair* a, global::std.piecewise_construct_t __unnamed000, global::std.key_ref_tuple* _Val1, global::std.empty_tuple* _Val2)
	{
		uint* ptr2 = (uint*)(*(int*)_Val1);
		*(int*)a = (int)(*ptr2);
		global::std.byte_vector* ptr = (global::std.byte_vector*)((byte*)a + 4);
		*(int*)ptr = 0;
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		return a;
	}

	internal static unsafe byte* AddressOfBytePointer(byte* _Arg)
	{
		return _Arg;
	}

	internal static unsafe void InsertByte(global::std.byte_allocator* __unnamed000, byte* _Ptr, byte* a)
	{
		*_Ptr = *a;
	}

	internal static unsafe global::std.empty_tuple* ConstructEmptyTuple(global::std.empty_tuple* a, global::std._Exact_args_t A_0)
	{
		return a;
	}

	internal static unsafe global::std.key_holder* ConstructKeyHolder(global::std.key_holder* a, uint* _Arg)
	{
		*(int*)a = (int)_Arg;
		return a;
	}

	internal static unsafe global::std.key_bytes_pair* ConstructPair(global::std.key_bytes_pair* a, global::std.key_tuple* _Val1, global::std.empty_tuple* _Val2, global::std.key_indices __unnamed002, global::std.empty_indices __unnamed003)
	{
		uint* ptr2 = (uint*)(*(int*)_Val1);
		*(int*)a = (int)(*ptr2);
		global::std.byte_vector* ptr = (global::std.byte_vector*)((byte*)a + 4);
		*(int*)ptr = 0;
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		return a;
	}

	/// <summary>
	/// Returns the key address stored in the tuple's first four bytes.
	/// </summary>
	internal static unsafe uint* GetTupleKey(global::std.key_tuple* _Tuple)
	{
		return (uint*)(*(int*)_Tuple);
	}

	internal static unsafe global::std.key_ref_holder* ConstructKeyHolder(global::std.key_ref_holder* a, uint* _Arg)
	{
		*(int*)a = (int)_Arg;
		return a;
	}

	internal static unsafe global::std.key_bytes_pair* ConstructPair(global::std.key_bytes_pair* a, global::std.key_ref_tuple* _Val1, global::std.empty_tuple* _Val2, global::std.key_indices __unnamed002, global::std.empty_indices __unnamed003)
	{
		uint* ptr2 = (uint*)(*(int*)_Val1);
		*(int*)a = (int)(*ptr2);
		global::std.byte_vector* ptr = (global::std.byte_vector*)((byte*)a + 4);
		*(int*)ptr = 0;
		*(int*)((byte*)ptr + 4) = 0;
		*(int*)((byte*)ptr + 8) = 0;
		return a;
	}

	internal static unsafe uint* GetTupleKey(global::std.key_ref_tuple* _Tuple)
	{
		return (uint*)(*(int*)_Tuple);
	}

	internal static unsafe global::std.key_tuple* PassKeyTuple(global::std.key_tuple* _Arg)
	{
		return _Arg;
	}

	internal static unsafe global::std.key_ref_tuple* PassKeyRefTuple(global::std.key_ref_tuple* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Computes a table-driven 16-bit CRC, most significant bit first, starting from 65535 with no
	/// final XOR. Each of the 256 table entries comes from shifting a byte value left eight times,
	/// XORing 4129 whenever the top bit was set.
	/// </summary>
	internal static ushort crc16(byte[] data)
	{
		ushort num = ushort.MaxValue;
		ushort[] crc16_byte_tables = new ushort[256];
		// The table is a fresh local array, so this test is always true and the table is rebuilt
		// on every call.
		if (crc16_byte_tables[1] == 0)
		{
			ushort num2 = 0;
			do
			{
				ushort b = (ushort)(num2 << 8);
				byte b2 = 0;
				do
				{
					int num3;
					if ((b & 32768) != 0)
					{
						num3 = b << 1 ^ 4129;
					}
					else
					{
						num3 = b << 1;
					}
					b = (ushort)num3;
					b2 += 1;
				}
				while (b2 < 8);
				crc16_byte_tables[num2] = b;
				num2 += 1;
			}
			while (num2 < 256);
		}
		uint num4 = 0u;
		// Empty input returns the start value 65535 unchanged.
		if (data.Length != 0)
		{
			do
			{
				// Indexes the table with the next data byte XORed with the CRC's high byte, then
				// XORs that entry into the CRC shifted left by eight.
				num = (ushort)(crc16_byte_tables[data[(int)num4] ^ (num >> 8)] ^ (uint)num << 8);
				num4 += 1u;
			}
			while (num4 < data.Length);
		}
		return num;
	}

	/// <summary>
	/// Feeds the buffer to CRC32Calculator four bytes at a time, chaining each result as the next
	/// seed, starting from 0xFFFFFFFF. Only Size_u32 &gt;&gt; 2 whole blocks are read, so size 10
	/// processes bytes 0 to 7 and skips 8 and 9. Sizes 0 to 3 return 0xFFFFFFFF.
	/// </summary>
	internal static uint CalCrc32(uint Size_u32, byte[] buff_data)
	{
		// Every 255 written here is overwritten by data before the array is used.
		byte[] array = new byte[4];
		array[0] = 255;
		array[1] = 255;
		array[2] = 255;
		array[3] = 255;
		uint num = 0u;
		uint num2 = uint.MaxValue;
		uint num3 = Size_u32 >> 2;
		if (num3 != 0u)
		{
			uint num4 = num3;
			do
			{
				byte b = 0;
				do
				{
					array[(int)b] = buff_data[(int)b + (int)num];
					b += 1;
				}
				while (b < 4);
				num2 = CRC.CRC32Calculator.CalculateCRC32(array, 4u, num2);
				num += 4u;
				num4 -= 1u;
			}
			while (num4 != 0u);
		}
		return num2;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, global::l.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Encrypts the UTF-8 bytes of a literal with AESHelper, passing the two strings as key and IV.
	/// It prints the result and returns 0; args is never read.
	/// </summary>
	internal unsafe static int main(string[] args)
	{
		string text = "YOUR_AES_KEY_HEX";
		string text2 = "00000000000000000000000000000000";
		string text3 = AESHelper.Encrypt(global::System.Text.Encoding.UTF8.GetBytes("YOUR_PLAINTEXT_HEX"), text, text2);
		global::System.Console.WriteLine("Encrypted: " + text3);
		return 0;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, global::ae.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal static void RestartTimer()
	{
		global::FenveZa.TimeKeeper.Restart();
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, global::ay.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Sets abortRequested before stopping the background thread, so the flag is already set while
	/// StopThread waits.
	/// </summary>
	internal static void Abort_Fun()
	{
		Module1.abortRequested = true;
		Module1.StopThread();
	}

	/// <summary>
	/// Body of the background thread, which sends the two-byte payload 62, 128 through
	/// Send_Data_I15765_Functional_CAN_ID every 2 seconds. stopFlag is checked only before each
	/// sleep, so after it is set the thread may sleep up to 2 seconds and send once more before
	/// exiting.
	/// </summary>
	internal static void tester_present_thread()
	{
		byte[] array = new byte[100];
		while (!global::ThreadHelper.stopFlag)
		{
			global::System.Threading.Thread.Sleep(2000);
			array[0] = 62;
			array[1] = 128;
			Module1.Send_Data_I15765_Functional_CAN_ID(array, 2);
		}
	}

	/// <summary>
	/// Starts at most one thread; if GlobalThread is already set, nothing happens. stopFlag is
	/// cleared before Start so a flag left over from an earlier stop does not end the new loop at
	/// once.
	/// </summary>
	internal static void create_tester_present_thread()
	{
		if (global::ThreadHelper.GlobalThread == null)
		{
			global::ThreadHelper.stopFlag = false;
			global::ThreadHelper.GlobalThread = new global::System.Threading.Thread(new global::System.Threading.ThreadStart(Module1.tester_present_thread));
			global::ThreadHelper.GlobalThread.Start();
		}
	}

	/// <summary>
	/// Sets the flag, waits in Join for the loop to finish, then clears GlobalThread so a new
	/// thread can be created. If the thread has already ended, nothing is cleared and GlobalThread
	/// stays set.
	/// </summary>
	internal static void StopThread()
	{
		if (global::ThreadHelper.GlobalThread != null && global::ThreadHelper.GlobalThread.IsAlive)
		{
			global::ThreadHelper.stopFlag = true;
			global::ThreadHelper.GlobalThread.Join();
			global::ThreadHelper.GlobalThread = null;
		}
	}

	/// <summary>
	/// Hands the buffer to the caller by returning the pointer and zeroing the stored one, so the
	/// holder no longer refers to it.
	/// </summary>
	internal static unsafe sbyte* ReleaseNativeString(global::msclr.interop.details.char_buffer* a)
	{
		uint num = (uint)(*(int*)a);
		*(int*)a = 0;
		return (sbyte*)num;
	}

	internal static unsafe sbyte* GetNativeString(global::msclr.interop.details.char_buffer* a)
	{
		sbyte* ptr = (sbyte*)(*(int*)a);
		return ptr;
	}

	internal static unsafe void FreeNativeString(global::msclr.interop.details.char_buffer* a)
	{
		Module1.DeleteCharArray((sbyte*)*(int*)a);
	}

	/// <summary>
	/// Stores a new array of _size characters from NewCharArray as the buffer pointer, overwriting
	/// any previous pointer.
	/// </summary>
	internal static unsafe global::msclr.interop.details.char_buffer* AllocateNativeString(global::msclr.interop.details.char_buffer* a, uint _size)
	{
		*(int*)a = (int)Module1.NewCharArray(_size);
		return a;
	}

	internal static unsafe void* @new(uint __unnamed000, void* _Where, global::w.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Returns true when FreeLibrary on hDll reports success, that is, a nonzero result.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal unsafe static bool j2534_deinit()
	{
		byte b;
		if (Module1.FreeLibrary(Module1.hDll) != 0)
		{
			b = 1;
		}
		else
		{
			b = 0;
		}
		return b != 0;
	}

	/// <summary>
	/// The device list holds first, last and end-of-storage pointers, and each element is 136
	/// bytes. There is no range check, so Pos must be below GetDeviceCount.
	/// </summary>
	internal static unsafe J2534Device* GetDeviceAt(global::std.device_list* a, uint _Pos)
	{
		return (J2534Device*)((int)(_Pos * 136u) + *(int*)a);
	}

	/// <summary>
	/// Size is (last - first) / 136, so a 408-byte span holds 3 devices.
	/// </summary>
	internal static unsafe uint GetDeviceCount(global::std.device_list* a)
	{
		return (uint)((*(int*)((byte*)a + 4) - *(int*)a) / 136);
	}

	internal static unsafe void AddDevice(global::std.device_list* a, J2534Device* _Val)
	{
		Module1.EmplaceDevice(a, _Val);
	}

	internal static unsafe void DestroyDeviceList(global::std.device_list* a)
	{
		Module1.FreeDeviceList(a);
	}

	/// <summary>
	/// Move construction takes the three pointers from _Right and zeroes them there, leaving _Right
	/// empty and no longer owning the storage.
	/// </summary>
	internal static unsafe global::std.device_list* ConstructDeviceList(global::std.device_list* a, global::std.device_list* _Right)
	{
		uint num = (uint)(*(int*)((byte*)_Right + 8));
		*(int*)((byte*)_Right + 8) = 0;
		uint num2 = (uint)(*(int*)((byte*)_Right + 4));
		*(int*)((byte*)_Right + 4) = 0;
		uint num3 = (uint)(*(int*)_Right);
		*(int*)_Right = 0;
		*(int*)a = (int)num3;
		*(int*)((byte*)a + 4) = (int)num2;
		*(int*)((byte*)a + 8) = (int)num;
		return a;
	}

	internal static unsafe global::std.device_list* ConstructDeviceList(global::std.device_list* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}

	/// <summary>
	/// Finds the length by scanning to the terminating zero byte, so an empty string gives 0, then
	/// assigns that many characters.
	/// </summary>
	internal static unsafe global::std.char_string* AssignString(global::std.char_string* a, sbyte* _Ptr)
	{
		sbyte* ptr = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				ptr += 1;
			}
			while (*ptr != 0);
		}
		int num = (int)(ptr - _Ptr);
		return Module1.AssignChars(a, _Ptr, (uint)num);
	}

	/// <summary>
	/// Self-assignment returns at once. A capacity above 15 at offset 20 means the characters live
	/// in a heap buffer whose pointer is at offset 0; otherwise they are stored inline at offset 0.
	/// The size at offset 16 gives the number of characters copied.
	/// </summary>
	internal static unsafe global::std.char_string* AssignString(global::std.char_string* a, global::std.char_string* _Right)
	{
		if (a == _Right)
		{
			return a;
		}
		sbyte* ptr = (sbyte*)_Right;
		if (*(uint*)((byte*)_Right + 20) > 15u)
		{
			ptr = (sbyte*)(*(int*)_Right);
		}
		Module1.AssignChars(a, ptr, (uint)(*(int*)((byte*)_Right + 16)));
		return a;
	}

	internal static unsafe global::std.device_allocator* GetListAllocator(global::std.device_list* a)
	{
		return (global::std.device_allocator*)a;
	}

	internal static unsafe global::std.char_string* AssignChars(global::std.char_string* a, sbyte* _Ptr)
	{
		sbyte* ptr = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				ptr += 1;
			}
			while (*ptr != 0);
		}
		int num = (int)(ptr - _Ptr);
		return Module1.AssignChars(a, _Ptr, (uint)num);
	}

	internal static unsafe global::std.device_allocator* GetPairAllocator(global::std.device_pair* a)
	{
		return (global::std.device_allocator*)a;
	}

	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool StringEqualsChars(global::std.char_string* _Left, sbyte* _Right)
	{
		return Module1.EqualsChars(_Left, _Right);
	}

	/// <summary>
	/// With spare capacity (last differs from end), it copy-constructs at last and advances last by
	/// 136 bytes. Otherwise EmplaceDeviceReallocate handles growth. Either way it returns the new
	/// element's address.
	/// </summary>
	internal static unsafe J2534Device* EmplaceDevice(global::std.device_list* a, J2534Device* b)
	{
		if (*(int*)((byte*)a + 4) != *(int*)((byte*)a + 8))
		{
			Module1.CopyDevice((J2534Device*)(*(int*)((byte*)a + 4)), b);
			void* ptr = (void*)(*(int*)((byte*)a + 4));
			int num = *(int*)((byte*)a + 4) + 136;
			*(int*)((byte*)a + 4) = num;
			return (J2534Device*)ptr;
		}
		return Module1.EmplaceDeviceReallocate(a, (J2534Device*)(*(int*)((byte*)a + 4)), b);
	}

	internal static unsafe global::std.device_allocator* ForwardDeviceAllocator(global::std.device_allocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe J2534Device* Exchange(J2534Device** _Val, void** _New_val)
	{
		J2534Device* j2534Device = (J2534Device*)(*(int*)_Val);
		*(int*)_Val = *(int*)_New_val;
		return j2534Device;
	}

	/// <summary>
	/// Stores the three given pointers as first, last and end; the allocator argument is not kept.
	/// </summary>
	internal static unsafe global::std.device_pair* ConstructDevicePair(global::std.device_pair* a, global::std._One_then_variadic_args_t __unnamed000, global::std.device_allocator* _Val1, J2534Device** b, J2534Device** c, J2534Device** e)
	{
		*(int*)a = *(int*)b;
		*(int*)((byte*)a + 4) = *(int*)c;
		*(int*)((byte*)a + 8) = *(int*)e;
		return a;
	}

	internal unsafe static global::std.device_pair* ConstructDevicePair(global::std.device_pair* a, global::std._Zero_then_variadic_args_t A_0)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}

	internal static unsafe global::std.char_string* MoveString(global::std.char_string* _Val)
	{
		return _Val;
	}

	internal static unsafe void VerifyAllocators(global::std.char_allocator* _Left, global::std.char_allocator* _Right)
	{
	}

	/// <summary>
	/// Destroys each 136-byte device from First up to but not including Last; an empty range does
	/// nothing.
	/// </summary>
	internal static unsafe void DestroyDeviceRange(J2534Device* _First, J2534Device* _Last, global::std.device_allocator* _Al)
	{
		if (_First != _Last)
		{
			do
			{
				Module1.DestroyDevice(_First);
				_First = (J2534Device*)((byte*)_First + 136);
			}
			while (_First != _Last);
		}
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal static unsafe global::std.device_allocator* ConstructDeviceAllocator(global::std.device_allocator* a, global::std.device_allocator* A_0)
	{
		return a;
	}

	internal static unsafe global::std.device_storage* ConstructDeviceStorage(global::std.device_storage* a, J2534Device* _First, J2534Device* _Last, J2534Device* _End)
	{
		*(int*)a = (int)_First;
		*(int*)((byte*)a + 4) = (int)_Last;
		*(int*)((byte*)a + 8) = (int)_End;
		return a;
	}

	internal static unsafe global::std.device_storage* ConstructDeviceStorage(global::std.device_storage* a)
	{
		*(int*)a = 0;
		*(int*)((byte*)a + 4) = 0;
		*(int*)((byte*)a + 8) = 0;
		return a;
	}

	internal static unsafe global::std.device_allocator* ConstructDeviceAllocator(global::std.device_allocator* a)
	{
		return a;
	}

	/// <summary>
	/// Compares a string object with a zero-terminated string. The lengths must match, and then the
	/// bytes are compared as unsigned values. Two empty strings are equal.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool EqualsChars(global::std.char_string* a, sbyte* _Ptr)
	{
		sbyte* ptr = _Ptr;
		if (*_Ptr != 0)
		{
			do
			{
				ptr += 1;
			}
			while (*ptr != 0);
		}
		int num = (int)(ptr - _Ptr);
		sbyte* ptr2 = (sbyte*)a;
		if (*(uint*)((byte*)a + 20) > 15u)
		{
			ptr2 = (sbyte*)(*(int*)a);
		}
		uint num2 = (uint)(*(int*)((byte*)a + 16));
		sbyte* ptr3 = _Ptr;
		if (num2 != num)
		{
			return false;
		}
		uint num3 = num2;
		if (num2 == 0)
		{
			return true;
		}
		byte b = (byte)(*(sbyte*)ptr2);
		byte b2 = (byte)(*_Ptr);
		if (b < b2)
		{
			return false;
		}
		// The offset between the two buffers lets one walking pointer read both, since the left
		// character sits at ptr3 plus this offset.
		int num4 = (int)(ptr2 - _Ptr);
		// The loop continues only while the bytes are equal. A greater left byte exits the loop
		// and a smaller one returns at once, and both mean unequal. For "ab" against "ac", 'b' <
		// 'c' returns false.
		while (b <= b2)
		{
			if (num3 == 1)
			{
				return true;
			}
			num3 -= 1u;
			ptr3 = ptr3 + 1;
			b = (byte)(*(sbyte*)(num4 + ptr3));
			b2 = (byte)(*ptr3);
			if (b < b2)
			{
				return false;
			}
		}
		return false;
	}

	internal static unsafe J2534Device* ForwardDevice(J2534Device* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Matches EmplaceDevice's fast path but skips the capacity check, so last must differ from end
	/// before it is called.
	/// </summary>
	internal static unsafe J2534Device* EmplaceDeviceInPlace(global::std.device_list* a, J2534Device* b)
	{
		Module1.CopyDevice((J2534Device*)(*(int*)((byte*)a + 4)), b);
		void* ptr = (void*)(*(int*)((byte*)a + 4));
		int num = *(int*)((byte*)a + 4) + 136;
		*(int*)((byte*)a + 4) = num;
		return (J2534Device*)ptr;
	}

	internal static unsafe global::std.device_allocator* PassDeviceAllocator(global::std.device_allocator* _Arg)
	{
		return _Arg;
	}

	internal static unsafe J2534Device** ForwardDeviceSlot(J2534Device** _Arg)
	{
		return _Arg;
	}

	internal static unsafe J2534Device* UnfancyDevice(J2534Device* _Ptr)
	{
		return _Ptr;
	}

	internal static unsafe void DestroyDevice(global::std.device_allocator* __unnamed000, J2534Device* _Ptr)
	{
		Module1.DestroyDevice(_Ptr);
	}

	/// <summary>
	/// Applies the same byte test as EqualsChars to two explicit pointer and length pairs.
	/// </summary>
	[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
	internal static unsafe bool CharsEqual(sbyte* _Left, uint _Left_size, sbyte* _Right, uint _Right_size)
	{
		if (_Left_size != _Right_size)
		{
			return false;
		}
		uint num = _Left_size;
		sbyte* ptr = _Right;
		if (_Left_size == 0)
		{
			return true;
		}
		byte b = (byte)(*_Left);
		byte b2 = (byte)(*_Right);
		if (b < b2)
		{
			return false;
		}
		int num2 = (int)(_Left - _Right);
		while (b <= b2)
		{
			if (num == 1)
			{
				return true;
			}
			num -= 1u;
			ptr = ptr + 1;
			b = (byte)(*(sbyte*)(num2 + ptr));
			b2 = (byte)(*ptr);
			if (b < b2)
			{
				return false;
			}
		}
		return false;
	}

	/// <summary>
	/// Always destroys the device, but frees its 136 bytes only when bit 0 of the flags is set.
	/// </summary>
	internal static unsafe void* DeleteDevice(J2534Device* a, uint A_0)
	{
		Module1.DestroyDevice(a);
		if ((A_0 & 1u) != 0)
		{
			@delete((void*)a, 136u);
		}
		return (void*)a;
	}

	internal static unsafe void OrphanDeviceRange(global::std.device_list* a, J2534Device* A_0, J2534Device* A_1)
	{
	}

	/// <summary>
	/// Applies 1.5x growth counted in 136-byte elements. 31580641 is the element limit because
	/// 31580641 * 136 = 4294967176, the most that fits in 32 bits. A capacity of 4 with requested
	/// size 5 gives 6; with requested size 9 it gives 9.
	/// </summary>
	internal static unsafe uint CalculateDeviceGrowth(global::std.device_list* a, uint _Newsize)
	{
		uint num = (uint)((*(int*)((byte*)a + 8) - *(int*)a) / 136);
		uint num2;
		if (num <= 31580641u - (num >> 1))
		{
			num2 = (num >> 1) + num;
		}
		else
		{
			return 31580641u;
		}
		return global::System.Math.Max(num2, _Newsize);
	}

	internal static unsafe uint GetMaxDeviceCount(global::std.device_list* a)
	{
		return 31580641u;
	}

	/// <summary>
	/// Three-way comparison of Count unsigned bytes that returns 0 if they are equal. It returns -1
	/// if First1's first differing byte is smaller and 1 if it is larger, and Count 0 gives 0.
	/// "abc" against "abd" with Count 3 gives -1.
	/// </summary>
	internal static unsafe int CompareChars(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		uint num = _Count;
		sbyte* ptr = _First2;
		if (_Count != 0)
		{
			byte b = (byte)(*_First1);
			byte b2 = (byte)(*_First2);
			if (b >= b2)
			{
				int num2 = (int)(_First1 - _First2);
				while (b <= b2)
				{
					if (num == 1)
					{
						return 0;
					}
					num -= 1u;
					ptr = ptr + 1;
					b = (byte)(*(sbyte*)(num2 + ptr));
					b2 = (byte)(*ptr);
					if (b < b2)
					{
						return -1;
					}
				}
				return 1;
			}
			return -1;
		}
		return 0;
	}

	internal static unsafe global::std.device_allocator* GetDeviceAllocator(global::std.device_list* a)
	{
		return (global::std.device_allocator*)a;
	}

	/// <summary>
	/// Capacity is measured to the end-of-storage pointer at offset 8, not to last.
	/// </summary>
	internal static unsafe uint GetDeviceCapacity(global::std.device_list* a)
	{
		return (uint)((*(int*)((byte*)a + 8) - *(int*)a) / 136);
	}

	internal static unsafe uint GetMaxDeviceCount(global::std.device_allocator* A_0)
	{
		return 31580641u;
	}

	internal static unsafe global::std.device_allocator* GetDevicePairAllocator(global::std.device_pair* a)
	{
		return (global::std.device_allocator*)a;
	}

	internal static unsafe void ConstructDevice(global::std.device_allocator* __unnamed000, J2534Device* _Ptr, J2534Device* a)
	{
		Module1.CopyDevice(_Ptr, a);
	}

	/// <summary>
	/// Reads the count through the pointer and passes it to AllocateDeviceArray.
	/// </summary>
	internal static unsafe J2534Device* AllocateDevices(global::std.device_allocator* _Al, uint* _Count)
	{
		return Module1.AllocateDeviceArray(_Al, (uint)(*(int*)_Count));
	}

	internal static unsafe J2534Device* UnwrapDeviceIterator(J2534Device** _It)
	{
		return (J2534Device*)(*(int*)_It);
	}

	/// <summary>
	/// Keeps the devices built so far by moving start up to the current end, so a later
	/// DestroyDeviceBackout destroys none. It returns that end.
	/// </summary>
	internal static unsafe J2534Device* ReleaseDeviceBackout(global::std.device_backout* a)
	{
		J2534Device* j2534Device = (J2534Device*)(*(int*)((byte*)a + 4));
		*(int*)a = (int)j2534Device;
		return j2534Device;
	}

	/// <summary>
	/// Rolls back by destroying every device from start (offset 0) to current end (offset 4). After
	/// ReleaseDeviceBackout that range is empty, so nothing is destroyed.
	/// </summary>
	internal static unsafe void DestroyDeviceBackout(global::std.device_backout* a)
	{
		J2534Device* j2534Device = (J2534Device*)(*(int*)((byte*)a + 4));
		J2534Device* j2534Device2 = (J2534Device*)(*(int*)a);
		if (j2534Device2 != j2534Device)
		{
			do
			{
				Module1.DestroyDevice(j2534Device2);
				j2534Device2 = (J2534Device*)((byte*)j2534Device2 + 136);
			}
			while (j2534Device2 != j2534Device);
		}
	}
}
