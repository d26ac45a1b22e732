// Stand-in for the interop declarations of the SharePoint add-in's type library (SHAREPOINT2Lib and WEBSERVICELib),
// which can't be had here: only the members that Correlate.NET calls.
namespace SHAREPOINT2Lib {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using CorrelateAXLib;
    
    
    [Guid("5B1C7D2E-3A4F-4E60-8B71-92C3D4E5F601")]
    [ComImport()]
    public interface ISharePoint2AddIn {
        
        [DispId(1)]
        string RootWebUrl {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        string UserName {
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        bool CanAddToSharePoint {
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(4)]
        bool CanCheckIn {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(5)]
        bool CanCheckOut {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(6)]
        bool CanUndoCheckOut {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(7)]
        bool CanSyncLocal {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(8)]
        bool CanTakeLocal {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(9)]
        bool CanAuditTrail {
            [DispId(9)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(10)]
        bool CanCreateItem {
            [DispId(10)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(11)]
        bool CanESignature {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(12)]
        bool CanInsertFolder {
            [DispId(12)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(13)]
        bool UseArchive {
            [DispId(13)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(14)]
        bool UseAuditTrail {
            [DispId(14)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(15)]
        bool UseESignature {
            [DispId(15)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(16)]
        bool UseNewProjectUI {
            [DispId(16)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(17)]
        bool UsePublish {
            [DispId(17)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            get;
        }
        
        [DispId(18)]
        string DocumentsLocation {
            [DispId(18)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(19)]
        string ProjectLocation {
            [DispId(19)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(20)]
        string SolutionsFilesFolder {
            [DispId(20)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CheckIn([In()] CrCheckInActionFlags Action, [In()] [MarshalAs(UnmanagedType.BStr)] string Comment, [In()] CrAddInCommandFlags Flags);
        
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CheckOut([In()] CrAddInCommandFlags Flags);
        
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UndoCheckOut([In()] CrAddInCommandFlags Flags);
        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetMetadataOnKmap();
        
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string UploadToWSS([In()] [MarshalAs(UnmanagedType.BStr)] string TargetUrl, [In()] [MarshalAs(UnmanagedType.BStr)] string LocalFile, [In()] [MarshalAs(UnmanagedType.Interface)] ICorAxMetadata Metadata);
        
        [DispId(105)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool Login([In()] [MarshalAs(UnmanagedType.BStr)] string UserName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [In()] [MarshalAs(UnmanagedType.BStr)] string Domain);
        
        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void SetCredentials([In()] [MarshalAs(UnmanagedType.BStr)] string UserName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password, [In()] [MarshalAs(UnmanagedType.BStr)] string Domain);
        
        [DispId(107)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool TestCredentials([In()] [MarshalAs(UnmanagedType.BStr)] string UserName, [In()] [MarshalAs(UnmanagedType.BStr)] string Password);
        
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Logout([In()] CrAddInCommandFlags Flags);
        
        [DispId(109)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool FolderInfo([In()] [MarshalAs(UnmanagedType.BStr)] string FolderUrl);
        
        [DispId(110)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        bool FileInfo([In()] [MarshalAs(UnmanagedType.BStr)] string FileUrl);
        
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object GetMetaDataDefinitions([In()] [MarshalAs(UnmanagedType.BStr)] string FolderUrl);
    }
    
    [Guid("5B1C7D2E-3A4F-4E60-8B71-92C3D4E5F601")]
    [ComImport()]
    public interface SharePoint2AddIn : ISharePoint2AddIn {
    }
    
    [Guid("5B1C7D2E-3A4F-4E60-8B71-92C3D4E5F602")]
    [ComImport()]
    public interface ISharePoint2Node {
        
        [DispId(100)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CheckIn([In()] CrCheckInActionFlags Action, [In()] [MarshalAs(UnmanagedType.BStr)] string Comment, [In()] CrAddInCommandFlags Flags);
        
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void CheckOut([In()] CrAddInCommandFlags Flags);
        
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void UndoCheckOut([In()] CrAddInCommandFlags Flags);
        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string TakeLocal([In()] CrTakeLocalAction Action, [In()] int Flags);
    }
    
    /// <summary>
    /// Like SharePoint2AddIn, this has no CoClass attribute, so it can't be created with new.
    /// Instances come from classes that implement it, such as SharePoint2NodeStandIn.
    /// </summary>
    [Guid("5B1C7D2E-3A4F-4E60-8B71-92C3D4E5F602")]
    [ComImport()]
    public interface SharePoint2Node : ISharePoint2Node {
        
        [DispId(104)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void RemoveDocument();
    }
}
namespace WEBSERVICELib {
    using System.Runtime.InteropServices;
    
    
    [Guid("5B1C7D2E-3A4F-4E60-8B71-92C3D4E5F603")]
    [ComImport()]
    public interface IWebService {
    }
}
