/*
 * Declares managed views of COM interfaces so .NET code can call an existing COM component. They
 * cover offline nodes and their handler, a dialog presenter with its callback and factory, the
 * main ICorrelateAX interface, and file, license, print and find-sink interfaces. Every interface
 * is ComImport, so nothing here has a managed body, and each call goes to the COM object with
 * strings marshaled as BSTRs and objects as VARIANT, IUnknown or IDispatch, as each MarshalAs
 * says. None sets PreserveSig, so a failing HRESULT becomes an exception and the declared return
 * type is the method's retval.
 */
namespace CorrelateAXLib
{

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


	/// <summary>
	/// IUnknown-only interface, so calls go through the vtable in declaration order. The indexer
	/// and the three properties must keep this order to line up with the native slots, and the
	/// DispIds play no part in those calls. Every member has only a getter, so a node is read-only
	/// from managed code.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.GuidAttribute("D551335F-36DA-11D4-AA3C-0090278FF795"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ICorAxOfflineNode
	{

		/// <summary>
		/// IndexerName gives the indexer the metadata name Info, so C# reads it as node[columnId].
		/// The value arrives as a VARIANT and becomes whatever boxed type the object stored in it,
		/// or null for an empty VARIANT.
		/// </summary>
		[IndexerName("Info")]
		[DispId(0x60010000)]
		object this[[MarshalAs(UnmanagedType.BStr), In] string bstrColumnId]
		{
			
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
		}

		[DispId(0x60010001)]
		
		String DocKey
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[DispId(0x60010002)]
		
		Guid ClsidAddIn
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[DispId(0x60010003)]
		
		String OfflinePath
		{
			[return: MarshalAs(UnmanagedType.BStr)]
			
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
	}

	/// <summary>
	/// Also vtable-bound, so member order is part of the contract. EnumDocKeys, CreateNode and
	/// EnumColumnIds return bare IUnknown objects typed as object.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.GuidAttribute("D551335C-36DA-11D4-AA3C-0090278FF795"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface ICorAxOfflineHandler
	{

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		Object EnumDocKeys();

		/// <summary>
		/// To use the returned node, cast it to an interface such as ICorAxOfflineNode. The cast
		/// makes the runtime QueryInterface for that interface's GUID, and it throws
		/// InvalidCastException if the COM object does not support it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]

		Object CreateNode([In, MarshalAs(UnmanagedType.BStr)] string bstrDocKey);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void UpdateNode([In, MarshalAs(UnmanagedType.BStr)] String bstrDocKey);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		Object EnumColumnIds();

		/// <summary>
		/// pParams is passed by reference, so the COM side gets the address of the caller's
		/// COROFFLINECOLPARAMS and can fill it in place. C# requires the variable to be assigned
		/// before it is passed with ref.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void GetColumnInfo([In, MarshalAs(UnmanagedType.BStr)] String bstrColumnId, ref COROFFLINECOLPARAMS pParams);
	}

	/// <summary>
	/// Vtable-bound. CorrelateAX, Item and CallBack each have a getter and a setter, while DoModal
	/// takes one string and returns one, both as BSTRs.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.GuidAttribute("D0297E40-F6E4-45A5-B8E7-87773F455914"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICorDialogPresenter
	{

		[DispId(0x60010000)]
		Object CorrelateAX
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.IDispatch)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.IDispatch)]
			set;
		}

		/// <summary>
		/// The property and its type share the name Item. Adding an indexer to this interface would
		/// need an IndexerName, since an indexer's default metadata name is also Item.
		/// </summary>
		[DispId(0x60010002)]
		
		Item Item
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(0x60010004)]
		
		ICorDialogPresenterCallBack CallBack
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Interface)]
			set;
		}

		/// <summary>
		/// The marshaler copies the returned BSTR into a managed string and frees it, and xmlIn is
		/// marshaled in only, so the caller holds no unmanaged memory afterwards.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]

		String DoModal([In, MarshalAs(UnmanagedType.BStr)] String xmlIn);
	}

	/// <summary>
	/// No InterfaceType is given, so the runtime treats it as dual: early-bound calls use the
	/// vtable after the IDispatch slots, and late-bound callers reach DoCallBack by its DispId.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.GuidAttribute("0CA1A883-6123-4DF7-9153-2C308A41E630"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ICorDialogPresenterCallBack
	{

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60020000)]
		[return: MarshalAs(UnmanagedType.BStr)]

		String DoCallBack([In, MarshalAs(UnmanagedType.BStr)] String xmlIn);
	}

	/// <summary>
	/// Vtable-bound factory. The IUnknown object GetDialogPresenter returns has to be cast to a
	/// presenter interface such as ICorDialogPresenter before its members can be called.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.GuidAttribute("AC85B3BB-55CB-43EE-8F6A-64DB7BD3863A"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICorDialogPresenterFactory
	{

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]

		Object GetDialogPresenter([In, MarshalAs(UnmanagedType.BStr)] String Name, [In, MarshalAs(UnmanagedType.BStr)] String language, [In, MarshalAs(UnmanagedType.BStr)] String skin);
	}

	/// <summary>
	/// Dual interface whose GUID is also carried by the CorrelateAX coclass interface, so both
	/// names ask the object for the same interface. Early-bound calls use slots in declaration
	/// order, with the methods first and the five properties after them, so inserting or moving a
	/// member shifts every later slot.
	/// </summary>
	[global::System.Runtime.InteropServices.ComImport(), global::System.Runtime.InteropServices.GuidAttribute("4677D370-2010-11D4-AA2B-0090278FF795"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ICorrelateAX
	{

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void UpdateExtensions();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x00000065)]
		void UpdateSettings();

		/// <summary>
		/// It takes a parameter, so it is declared as a method and C# calls it as
		/// get__CorAxNode(node). FHidden hides it from type-library browsers, and the argument and
		/// result both cross as IUnknown pointers.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		
		[DispId(0x00000069)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)][SpecialName]

		Object get__CorAxNode([MarshalAs(UnmanagedType.IUnknown)] Object Node);

		[DispId(11)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void ChangePath([In, MarshalAs(UnmanagedType.BStr)] string Path);

		/// <summary>
		/// The status comes back through the out int, so a caller needs no initial value. KMapClass
		/// has a method with the same name and shape, but that one is reached only through
		/// KMapClass.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x0000000c)]
		void UIMenuQueryStatus([In, MarshalAs(UnmanagedType.BStr)] string bstrName, out int plStatus);


		[DispId(13)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]

		void UIMenuExecute([In, MarshalAs(UnmanagedType.BStr)] String bstrName, int lFlags);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x00000010)]
		[return: MarshalAs(UnmanagedType.IUnknown)]
		Object FireOnGetDialog([In, MarshalAs(UnmanagedType.BStr)] String DialogName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x00000017), SpecialName]
		[return: MarshalAs(UnmanagedType.BStr)]
		String get_PrimaryDms([In] int indx);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x00000019)]
		void CTFS();

		[DispId(0x0000006B)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void SetPrimaryDms([In, MarshalAs(UnmanagedType.BStr)] String ClsId);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(0x0000006C)]
		String GetPrimaryDms();

		
		[DispId(0x0000006D)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void SetDmsSelection([In, MarshalAs(UnmanagedType.BStr)] String DMS);

		/// <summary>
		/// With no MarshalAs on the return, the bool crosses as a VARIANT_BOOL, which is the COM
		/// interop default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x0000006E)]
		bool ValidateLicense([In, MarshalAs(UnmanagedType.BStr)] String pbstrLic, [In, MarshalAs(UnmanagedType.BStr)] String company);

		[DispId(0x0000006F)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void SaveFile([In, MarshalAs(UnmanagedType.BStr)] String pPath, [In, MarshalAs(UnmanagedType.BStr)] String pText);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x00000070)]
		[return: MarshalAs(UnmanagedType.BStr)]
		
		String GetImage();


		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60020041)]
		void SelectRightClickMenu();

		/// <summary>
		/// Read-only. The result is typed as the KMap coclass interface, which derives from _KMap,
		/// so its map members work without a cast.
		/// </summary>
		[DispId(1)]
		KMap KMap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(2)]
		String Solutions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(3)]
		String LicenseKey { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(4)]
		String LicenseKeyTemp { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(5)]
		String CompanyName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}
	[global::System.Runtime.InteropServices.GuidAttribute("7D5A6DB0-E688-4B1F-BF51-A04BC7685CBB"), ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface ICorFile
	{

		[DispId(20)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
	     CorAxFile	CreateCorAxFile();
	}
	/// <summary>
	/// Vtable-bound. A void method here tells the caller only whether it threw: a failure HRESULT
	/// becomes an exception, and any success code, S_FALSE included, returns normally.
	/// </summary>
	[global::System.Runtime.InteropServices.GuidAttribute("4677D377-2010-11D4-AA2B-0090278FF795"), global::System.Runtime.InteropServices.ComImport(), TypeLibType(TypeLibTypeFlags.FHidden), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ICorLicenseManager
	{

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LicenseIsActive();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LicenseIsEvaluation();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LicenseIsRetail();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LicenseIsFirstRun();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]

		void LicenseIsValidCompany([In, MarshalAs(UnmanagedType.BStr)] string bstrCompany);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void LicenseWillSoonExpire();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		String LicenseGetExpireTimeAsString();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		String LicenseGetAsString();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		
		String LicenseGetAsStringTemp();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void LicenseSetNew([In, MarshalAs(UnmanagedType.BStr)] string bstrNewLicense);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]

		void LicenseSetNewTemp([In, MarshalAs(UnmanagedType.BStr)] String bstrNewLicense);
	}

	[global::System.Runtime.InteropServices.GuidAttribute("4677D376-2010-11D4-AA2B-0090278FF795"), global::System.Runtime.InteropServices.ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComConversionLoss]
	public interface ICorPrintManager
	{

		/// <summary>
		/// pnCount goes by reference both ways, so the object can read the caller's count and write
		/// a new one. ppEmf is an IntPtr passed by value, so the object can write to the memory it
		/// points at but cannot replace the caller's IntPtr.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		
		void GetMetafileArray([In, Out] ref int pnCount, [In, Out] IntPtr ppEmf);
	}

	[global::System.Runtime.InteropServices.ComImport(), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), global::System.Runtime.InteropServices.GuidAttribute("4677D375-2010-11D4-AA2B-0090278FF795"), TypeLibType(TypeLibTypeFlags.FHidden)]
	public interface IFindAllSink
	{

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		void FindAll(bool LookInSolutions);
	}



	/// <summary>
	/// Mirrors FindAll's single bool parameter. ComVisible(false) keeps the delegate type out of
	/// what COM sees.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(false)]
	public delegate void IFindAllSink_FindAllEventHandler(bool LookInSolutions);





}
