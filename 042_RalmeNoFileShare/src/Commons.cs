using System;
using Microsoft.SharePoint;
using RalmeNo.FileShare.AzureClient;
namespace RalmeNo.FileShare
{
    public enum DataBlockUsage
    {
        SendingBlock = 0,
        ReceivingBlock = 1,
    }

    /// <summary>
    /// None is -1, so default(FSDLFlag), which is 0, is Stub.
    /// </summary>
    public enum FSDLFlag
    { 
        None = -1,
        Stub = 0,
        Real = 1,
        BreakPoint = 2
    }


    /// <summary>
    /// Values are explicit, so give new extensions the next number rather than inserting them.
    /// </summary>
    public enum OfficeFileType
    {
        docx = 0,
        docm = 1,
        dotx = 2,
        dot = 3,
        dotm = 4,
        doc = 5,
        odt = 6,
        rtf = 7,
        xlsx = 8,
        xls = 9,
        xlsm = 10,
        xltx = 11,
        xlt = 12,
        xltm = 13,
        xlsb = 14,
        ods = 15,
        pptx = 16,
        ppt = 17,
        pptm = 18,
        pps = 19,
        potx = 20,
        pot = 21,
        potm = 22,
        odp = 23,
        accdb = 24,
        pub = 25,
        vss = 26,
    }

    /// <summary>
    /// Saved settings store the member name and read it back with Enum.Parse, so renaming a member
    /// breaks stored XML. UNCPath and WMSUNCPath share the file share element; CloudFiles,
    /// AzureFiles and AmazonFiles share the cloud element; None matches no element and fails
    /// parsing.
    /// </summary>
    public enum FSDLMediaType
    {
        None = 0,
        UNCPath = 1,
        CloudFiles = 2,
        WMSUNCPath = 3,
        AzureFiles = 4,
        AmazonFiles = 5,
        CustomStorage = 6
    }
    /// <summary>
    /// Basic Player Size Type
    /// </summary>
    public enum PlayerSizeType
    {
        /// <summary>
        /// For File Type Audio,The Width Is 400px，Height Is 24px
        /// For File Type Video and Image,The Width Is 400px,Height Is 225px
        /// </summary>
        Default = 0,

        /// <summary>
        /// 16:9
        /// For File Type Audio,The Width Is 400px,Height Is 24px
        /// For File Type Video and Image,Width Is 736px,Height Is 414px
        /// </summary>
        Fixed16x9 = 1,

        /// <summary>
        /// 4:3
        /// For File Type Audio,The Width Is 400px,Height Is 24px
        /// For File Type Video and Image,Width Is 640px,Height Is 480px
        /// </summary>
        Fixed4x3=2,

        /// <summary>
        /// Specified Width and Height
        /// </summary>
        Custome=3
    }

    public enum LoadPermissionOperation
    {
        None =0,
        LoadRootFolder =1,
        LoadAll =2
    }

    /// <summary>
    /// DBTONS and NSTODB have swapped values here compared with SendOperations, so map between the
    /// two by name, not by casting the integer.
    /// </summary>
    public enum MessageSendType
    {
        DBTONS = 0,
        NSTODB = 1,
        LOADINFO = 2,
        Added = 3,
        Updated = 4,
        CopyFolder = 5,
        MoveFolder = 6,
        MoveFolderToNetShare = 7,
        MoveFodlerTODB = 8
    }

    public enum SendOperations
    {

        /// <summary>
        /// NetShare To Cloud Storage
        /// </summary>
        NSTODB = 0,
        /// <summary> 
        /// Cloud Storage To NetShare
        /// </summary>
        DBTONS = 1,
        /// <summary>
        /// Cloud Storage To FarmSync About load
        /// </summary>
        LOADNS = 2,
        ADFILE = 3,
        DECRYP = 4,
        UPDATE = 5,
        COPYFO = 6,
        MOVEFO = 7,
        FODTON = 8,
        FONTOD = 9
    }

    public enum SendMessageFrom
    {
        WebMessage = 0,
        ServerMessage = 1 
    }

    public enum SendMessageType
    {
        OperationDb = 0,
        BlobCom = 1,
        DecrytOrEncrypt = 2,
        Synchronization = 3
    }

    public enum UpdateOperation
    {
        None = 0,
        CheckOut = 1,
        CheckIn = 2,
        Rename = 3,
        Restore = 4,
        Properties = 5,
        Move =6,
        Copy = 7,
        Publish = 8,
        Unpubulish = 9,
        LoadCurrent = 10,
        LoadAll = 11,
        DbToNs = 12,
        NsToDb = 13,
        ConvertCurrent = 14,
        ConvertAll = 15
    }

    /// <summary>
    /// There are no explicit values, so inserting a member before OK renumbers everything after it.
    /// </summary>
    public enum LocalPathCheckStatus
    {
        Unavailable,
        Security,
        PathNotExist,
        UnknownError,
        BadPwdOrUsername,
        PathFormatError,
        NotHaveFullControl,
        ProfileNotHaveFullControl,
        OK
    }

    public enum ConnectorSPPermission
    {
        None = -1,
        Read = 1073741826,
        Contribute = 1073741827,
        FullControl = 1073741829
    }

    public enum MenuToolBarType
    {
        VDL = 0,
        FSDL = 1,
        /// <summary>A page of the library that shows no connector toolbar (the video library's own views).</summary>
        None = 2
    }

}
