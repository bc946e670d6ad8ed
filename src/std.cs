using System.Runtime.InteropServices;

/* The C++ runtime's types that Module1.Runtime.cs names, laid out as the 32-bit (x86) runtime has them */
namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct fz { } // tree node
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct fb { } // pair<unsigned, vector<byte>>
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct er { } // vector<byte>
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct ef { } // string
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct mi { } // vector<J2534Device>
	internal struct mj { }
	internal struct ia { }
	internal struct hz { }
	internal struct en { }
	internal struct gq { }
	internal struct _Facet_base { }
	internal struct mk { }
	internal struct gl { }
	internal struct gn { }
	internal struct piecewise_construct_t { }
	internal struct ml { }
	internal struct ig { }
	internal struct hg { }
	internal struct gm { }
	internal struct hk { }
	internal struct _Exact_args_t { }
	internal struct mn { }
	internal struct ij { }
	internal struct ii { }
	internal struct hq { }
	internal struct fd { }
	internal struct dk { }
	internal struct dj { }
	internal struct _Zero_then_variadic_args_t { }
	internal struct hi { }
	internal struct _One_then_variadic_args_t { }
}

namespace w { internal struct __clr_placement_new_t { } }
namespace l { internal struct __clr_placement_new_t { } }
namespace ae { internal struct __clr_placement_new_t { } }
namespace ay { internal struct __clr_placement_new_t { } }

namespace msclr.interop.details
{
	internal struct ls { public unsafe sbyte* _ptr; }
}

/* A J2534 device found in the registry: Module1.Runtime.cs steps through them in 136-byte records */
[StructLayout(LayoutKind.Sequential, Size = 136)]
internal struct J2534Device { }
