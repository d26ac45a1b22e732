/*
 * Declares the managed shape of a dual COM interface, so .NET code can drive a native object
 * through a runtime-callable wrapper. The accessors carry no code of their own: being marked
 * InternalCall with a Runtime code type, they are supplied by the CLR, which forwards each call to
 * the native object. The members read and change the item's place in a tree, its name, text and
 * attribute values, its display and protection state, and a linked or embedded file and picture.
 * Because the interface is ComImport, the runtime binds members to vtable slots in declaration
 * order, so inserting, removing or reordering a member shifts every later slot and calls the wrong
 * native method. A failing HRESULT from the native side reaches the caller as an exception, not as
 * a return code.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CorrelateAXLib
{
    /// <summary>
    /// The GUID is the interface identifier the runtime uses when it queries the native object for
    /// this interface, so it must match the native type library exactly. FDual with FDispatchable
    /// means the object answers both through its vtable and through IDispatch by DispId, and
    /// FNonExtensible tells late-bound callers that no members are added at run time.
    /// </summary>
    [ComImport, Guid("9871F07E-729A-11D4-9701-00D0B70C3E28"), TypeLibType(TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface PictureItem : HyperlinkItem
    {
        /// <summary>
        /// A ComImport interface gets no vtable slots from its C# base interface, so every slot of
        /// the native interface must be declared here, starting with this property as the first
        /// slot after the IUnknown and IDispatch methods.
        /// </summary>
        [DispId(0x60020000)]
        KMap KMap { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020000)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020001)]
        Item Parent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020001)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020002)]
        Items Children { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020002)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020003)]
        Item Relation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020003)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020004)]
        Item Owner { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020004)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        [DispId(0x60020005)]
        CrItemType Type { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x60020005)] get; }

        /// <summary>
        /// Both accessors carry DispId 0x60020006, as a get/put pair does under IDispatch; the
        /// setter's In value only travels to the native side.
        /// </summary>
        [DispId(0x60020006)]
        CrRelationDirection Direction { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020006)] get; [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020006)]
            set;
        }

        [DispId(0x60020008)]
        Format Format { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020008)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// DispId 0 is the IDispatch default member, so a late-bound caller that reads or assigns
        /// the object itself without naming a member reaches Name; the string crosses as a BSTR
        /// both ways.
        /// </summary>
        [DispId(0)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0)]
            set;
        }

        [DispId(0x6002000B)]
        string Xml { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002000B)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6002000C)]
        string RichText { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002000C)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002000C)]
            set;
        }

        /// <summary>
        /// IndexerName makes the compiled accessor get_Attribute, so this read-only indexer lines
        /// up with the native parameterized property; the value arrives as a VARIANT, hence object.
        /// Writes go through SetAttribute below.
        /// </summary>
        [IndexerName("Attribute"), DispId(0x6002000E)]
        object this[[In, MarshalAs(UnmanagedType.BStr)] string Name] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002000E)] [return: MarshalAs(UnmanagedType.Struct)] get; }

        /// <summary>
        /// An Optional object parameter may be left out; the runtime then passes a VARIANT marked
        /// as a missing parameter, and which value applies is decided on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002000F)]
        void SetAttribute([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object Value, [In, MarshalAs(UnmanagedType.Struct), Optional] object Flags);

        /// <summary>
        /// C# cannot declare a property with two index arguments, so the native SubAttribute
        /// property is exposed as its get and set methods; SpecialName and the shared DispId
        /// 0x60020010 keep them one property to IDispatch, with RHS as the value being assigned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020010), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        object get_SubAttribute([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string SubName);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020010), SpecialName]
        void set_SubAttribute([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.BStr)] string SubName, [In, MarshalAs(UnmanagedType.Struct)] object RHS);

        /// <summary>
        /// Same pattern with a single name argument, the pair sharing DispId 0x60020012.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020012), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        object get_CustomAttribute([In, MarshalAs(UnmanagedType.BStr)] string Name);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020012), SpecialName]
        void set_CustomAttribute([In, MarshalAs(UnmanagedType.BStr)] string Name, [In, MarshalAs(UnmanagedType.Struct)] object RHS);

        [DispId(0x60020014)]
        CrButtonState ButtonState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020014)] get; }

        [DispId(0x60020015)]
        bool Displayed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020015)] get; }

        /// <summary>
        /// Type goes by value as an enum, while Name, Arg1 and Arg2 are VARIANTs that may be
        /// omitted. The result arrives as an Item pointer; a C# cast to a narrower interface such
        /// as PictureItem performs a QueryInterface and throws InvalidCastException if the object
        /// lacks it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020016)] [return: MarshalAs(UnmanagedType.Interface)]
        Item NewChild(CrItemType Type, [In, MarshalAs(UnmanagedType.Struct), Optional] object Name, [In, MarshalAs(UnmanagedType.Struct), Optional] object Arg1, [In, MarshalAs(UnmanagedType.Struct), Optional] object Arg2);

        /// <summary>
        /// FHidden keeps this out of type-library browsers; the node crosses as a raw IUnknown
        /// pointer, so the declaration accepts any COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020017), TypeLibFunc(TypeLibFuncFlags.FHidden)] [return: MarshalAs(UnmanagedType.Interface)]
        Item _InsertNode([MarshalAs(UnmanagedType.IUnknown)] object Node);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020018)]
        void Delete();

        /// <summary>
        /// Parent is marshalled as an interface pointer, and Before is an optional VARIANT that may
        /// be omitted.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020019)]
        void MoveUnder([In, MarshalAs(UnmanagedType.Interface)] Item Parent, [In, MarshalAs(UnmanagedType.Struct), Optional] object Before);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002001A)]
        void Activate();

        /// <summary>
        /// Levels is a plain 32-bit integer passed by value; no range is checked on this side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002001B)]
        void Expand([In] int Levels);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002001C)]
        void Select([In, MarshalAs(UnmanagedType.Struct), Optional] object Option);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002001D)]
        void MakeVisible();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002001E)]
        void Refresh([In, MarshalAs(UnmanagedType.Struct), Optional] object Flags);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002001F)]
        void ShowPropsDialog([In, MarshalAs(UnmanagedType.Struct), Optional] object ParentWindow, [In, MarshalAs(UnmanagedType.Struct), Optional] object Tab, [In, MarshalAs(UnmanagedType.Struct), Optional] object SingleTab);

        [DispId(0x60020020)]
        bool Selected { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020020)] get; }

        /// <summary>
        /// Another hidden member, returning a bare IUnknown pointer typed as object.
        /// </summary>
        [DispId(0x60020021)]
        object _Node { [TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020021)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }

        /// <summary>
        /// Takes the same argument shape as NewChild and returns an Item pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020022)] [return: MarshalAs(UnmanagedType.Interface)]
        Item ChangeTo(CrItemType Type, [In, MarshalAs(UnmanagedType.Struct), Optional] object Name, [In, MarshalAs(UnmanagedType.Struct), Optional] object Arg1, [In, MarshalAs(UnmanagedType.Struct), Optional] object Arg2);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020023)] [return: MarshalAs(UnmanagedType.Interface)]
        Item Clear();

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020024)]
        void SortChildren([In, MarshalAs(UnmanagedType.Struct), Optional] object Flags);

        [DispId(0x60020025)]
        bool LockedItem { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020025)] get; }

        [DispId(0x60020026)]
        bool LockedRelation { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020026)] get; }

        [DispId(0x60020027)]
        bool PreventedAdditions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020027)] get; }

        [DispId(0x60020028)]
        bool HiddenHyperlink { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020028)] get; }

        /// <summary>
        /// Read and written as one unsigned 32-bit value, so changing part of it means reading,
        /// altering and writing back the whole value.
        /// </summary>
        [DispId(0x60020029)]
        uint ProtectionFlags { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020029)] get; [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020029)]
            set;
        }

        /// <summary>
        /// Returned as an IDispatch pointer typed as object, so it is used late-bound, for example
        /// through dynamic in C#.
        /// </summary>
        [DispId(0x6002002B)]
        object AddIn { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002002B)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x6002002C)]
        bool HasMetadata { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002002C)] get; }

        /// <summary>
        /// Getter and setter share DispId 0x6002002D and both cross as IDispatch pointers.
        /// </summary>
        [DispId(0x6002002D)]
        object Metadata { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002002D)] [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002002D)]
            set;
        }

        [DispId(0x6002002F)]
        bool ItemStatusRead { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002002F)] get; [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x6002002F)]
            set;
        }

        [DispId(0x60020031)]
        object DocVersions { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020031)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [DispId(0x60020032)]
        bool Used { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020032)] get; [param: In]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60020032)]
            set;
        }

        /// <summary>
        /// Members from here carry DispIds in the 0x6003 range, and those from PicPath on in the
        /// 0x6004 range; their slots follow the earlier ones under the same ordering rule.
        /// </summary>
        [DispId(0x60030000)]
        string Path { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030000)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60030001)]
        bool Embedded { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030001)] get; }

        /// <summary>
        /// A read-only parameterized property exposed as its SpecialName getter; the enum argument
        /// chooses what comes back, as a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030002), SpecialName] [return: MarshalAs(UnmanagedType.Struct)]
        object get_FileAttribute([In] CrFileAttribute Attibute);

        /// <summary>
        /// Link, Embed and SaveAs each take one path as a BSTR and return nothing, so failures
        /// arrive only as exceptions.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030003)]
        void Link([In, MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030004)]
        void Embed([In, MarshalAs(UnmanagedType.BStr)] string Path);

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60030005)]
        void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string Path);

        [DispId(0x60040000)]
        string PicPath { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60040000)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x60040001)]
        bool PicEmbedded { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60040001)] get; }

        [DispId(0x60040002)]
        string PicSource { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60040002)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60040003)]
        void LinkPic([In, MarshalAs(UnmanagedType.BStr)] string Path);

        /// <summary>
        /// KeepSource is an optional VARIANT; when omitted, the native side decides its value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60040004)]
        void EmbedPic([In, MarshalAs(UnmanagedType.BStr)] string Path, [In, MarshalAs(UnmanagedType.Struct), Optional] object KeepSource);

        /// <summary>
        /// The last slot of this interface; any member the native interface adds after it must be
        /// declared below it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime), DispId(0x60040005)]
        void SavePicAs([In, MarshalAs(UnmanagedType.BStr)] string Path);
    }
}
