/*
 * Declares the managed view of a native COM voice chat component. It has a dual interface for
 * setup, connections, talking, codec queries and audio settings, and a second interface that takes
 * a window handle in its wire form. Two structs reproduce that handle's native layout.
 */
using System;
using System.Runtime.InteropServices;

namespace zalmeFen
{
    /// <summary>
    /// ComImport with this Guid binds to the existing native interface. Because the interface is
    /// dual, calls go through the vtable, so the members must keep this exact order, and none may
    /// be inserted, removed or reordered.
    /// </summary>
    [Guid("0E68187C-74F2-4E86-806C-1907938F43F8")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IbxxVoiceChat
    {
        [DispId(1610743808)]
        void SetNotifications(
          [In, MarshalAs(UnmanagedType.Interface)] IbxxVCNotifications pCallBacks);

        [DispId(1610743809)]
        void InitAudio(int flags, int hWnd);

        [DispId(1610743810)]
        void Accept([In] int Port, [In, MarshalAs(UnmanagedType.BStr)] string GuidCoDec, [In, MarshalAs(UnmanagedType.BStr)] string Password, [In, MarshalAs(UnmanagedType.BStr)] string LocalNickname);

        [DispId(1610743811)]
        void Connect(
          [In, MarshalAs(UnmanagedType.BStr)] string Host,
          int Port,
          [MarshalAs(UnmanagedType.BStr)] string Password,
          [In, MarshalAs(UnmanagedType.BStr)] string LocalNickname);

        [DispId(1610743812)]
        pelvarenVCCodes StartTalk();

        [DispId(1610743813)]
        void StopTalk();

        [DispId(1610743814)]
        void AutoTalk();

        [DispId(1610743815)]
        void SetPlaybackVolume(float volume);

        [DispId(1610743816)]
        void RunVoiceTestWizard(int hwndOwner);

        [DispId(1610743817)]
        void Disconnect();

        [DispId(1610743818)]
        void Term();

        [DispId(1610743819)]
        int GetNumAvailableCompressionTypes();

        /// <summary>
        /// Each BStr output is allocated by the component and converted to a managed string by the
        /// marshaler, which then frees the native copy.
        /// </summary>
        [DispId(1610743820)]
        void GetCompressionTypeInfo(
          int Idx,
          [MarshalAs(UnmanagedType.BStr)] out string pName,
          [MarshalAs(UnmanagedType.BStr)] out string pDescription,
          out int pMaxBitsPerSec,
          [MarshalAs(UnmanagedType.BStr)] out string pguidCoDec);

        [DispId(1610743821)]
        void sendText([In, MarshalAs(UnmanagedType.BStr)] string text);

        [DispId(1610743822)]
        bool AutoRecordVolume { get; set; }

        [DispId(1610743824)]
        bool EchoSuppression { get; set; }

        [DispId(1610743826)]
        bool Playback { get; set; }

        [DispId(1610743828)]
        bool Record { get; set; }

        [DispId(1610743830)]
        bool PlaybackGlobal { get; set; }

        [DispId(1610743832)]
        bool AutoVoice { get; set; }

        [DispId(1610743834)]
        int RecordVolume { get; set; }

        [DispId(1610743836)]
        int PlaybackVolume { get; set; }

        [DispId(1610743838)]
        int RecordThreshold { get; set; }

        [DispId(1610743840)]
        int BufferQuality { get; set; }

        [DispId(1610743842)]
        int BufferAggressiveness { get; set; }
    }
    [Guid("3B85C894-D7BC-4FA9-840D-3024D5452EAD")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    public interface IbxxVoiceChatInternal
    {
        /// <summary>
        /// The handle goes by reference in its remotable form. Both GUIDs are passed as pointers to
        /// the caller's values, and the device object crosses as a plain IUnknown.
        /// </summary>
        [DispId(1610743808)]
        void Init(
          [ComAliasName("zalmeFen.wireHWND")] ref RemotableHandle hWnd,
          [In] ref Guid pguidPlaybackDevice,
          [In] ref Guid pguidCaptureDevice,
          [In, MarshalAs(UnmanagedType.IUnknown)] object pPlaybackDevice);
    }

    /// <summary>
    /// Both fields sit at offset zero, so this is a union: writing one overwrites the other.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 4)]
    public struct __MIDL_IWinTypes_0009
    {
        [FieldOffset(0)]
        public int hInproc;
        [FieldOffset(0)]
        public int hRemote;
    }
    /// <summary>
    /// Pack 4 matches the native alignment, so u starts at offset four, right after fContext.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct RemotableHandle
    {
        /// <summary>
        /// fContext tells the marshaler which member of u holds the handle: an in-process value or
        /// a remote one.
        /// </summary>
        public int fContext;
        public __MIDL_IWinTypes_0009 u;
    }
}
