using System.Runtime.InteropServices;

/* The C++ runtime's types that Module1.Runtime.cs names, laid out as the 32-bit (x86) runtime has them */
namespace std
{
	/// <summary>
	/// The sizes must match the x86 runtime's own layouts: with sequential layout, a wrong size
	/// shifts everything placed after it.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct tree_node { } // a node of map<unsigned, vector<byte>>
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct key_bytes_pair { } // pair<unsigned, vector<byte>>
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct byte_vector { } // vector<byte>
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct char_string { } // string
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct device_list { } // vector<J2534Device>
	/// <summary>
	/// These have no fields and no set size, and they serve only as type names.
	/// </summary>
	internal struct device_allocator { }
	internal struct key_ref_tuple { }
	internal struct key_tuple { }
	internal struct empty_tuple { }
	internal struct char_allocator { }
	internal struct _Facet_base { }
	internal struct device_pair { }
	internal struct byte_allocator { }
	internal struct key_comparer { }
	internal struct piecewise_construct_t { }
	internal struct device_storage { }
	internal struct byte_backout { }
	internal struct insert_result { }
	internal struct node_allocator { }
	internal struct node_holder { }
	internal struct _Exact_args_t { }
	internal struct device_backout { }
	internal struct key_ref_holder { }
	internal struct key_holder { }
	internal struct facet_holder { }
	internal struct tree { }
	internal struct key_indices { }
	internal struct empty_indices { }
	internal struct _Zero_then_variadic_args_t { }
	internal struct comparer_pair { }
	internal struct _One_then_variadic_args_t { }
}

namespace w { internal struct __clr_placement_new_t { } }
namespace l { internal struct __clr_placement_new_t { } }
namespace ae { internal struct __clr_placement_new_t { } }
namespace ay { internal struct __clr_placement_new_t { } }

namespace msclr.interop.details
{
	/// <summary>
	/// This holds one raw pointer, so it is 4 bytes on x86.
	/// </summary>
	internal struct char_buffer { public unsafe sbyte* _ptr; }
}

/* A J2534 device found in the registry: Module1.Runtime.cs steps through them in 136-byte records */
[StructLayout(LayoutKind.Sequential, Size = 136)]
internal struct J2534Device { }
