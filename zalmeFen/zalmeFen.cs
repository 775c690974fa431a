/*
 * Declares the managed side of a COM control's type library, so .NET code can call it and receive
 * its callbacks. It holds a dispatch-only event interface the control calls back on, a coclass
 * interface that joins the control's default interface to that event side, one delegate per event
 * method, and a dual notification interface. No logic runs here. The runtime builds the COM
 * bridges from the attributes, so the GUIDs, dispatch ids, parameter order and marshaling must
 * match the registered type library exactly, or calls reach the wrong member or fail. Each
 * delegate copies one event method's signature, so changing an event method means changing its
 * delegate too.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zalmeFen
{
	/// <summary>
	/// Pure dispinterface (InterfaceIsIDispatch): the control fires these methods through
	/// IDispatch::Invoke by dispatch id, so the DispId values, not the method names or declaration
	/// order, decide which method a callback reaches.
	/// </summary>
	[ComImport, Guid("4B6E3012-6E45-11D0-9309-0020AFE05CC8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IevletroCC3DEvents
	{
		/// <summary>
		/// -609 is the standard ready-state-change dispatch id. PreserveSig with InternalCall on
		/// every member here means the runtime supplies the bodies and passes any HRESULT through
		/// unchanged, without turning it into an exception.
		/// </summary>
		[DispId(-609)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void ReadyStateChange();
		[DispId(1)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnSceneChanged([MarshalAs(UnmanagedType.BStr)] string url);
		/// <summary>
		/// The timestamp arrives as a double, not as a DateTime, so any conversion to a clock time
		/// is left to the receiver.
		/// </summary>
		[DispId(2)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnEvent([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string value, double timeStamp);
		/// <summary>
		/// The node, field and user data arrive as IDispatch references. They are typed as object
		/// and can only be used through late binding or a cast to an interface the object supports.
		/// </summary>
		[DispId(3)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnFieldChanged([MarshalAs(UnmanagedType.IDispatch)] object node, [MarshalAs(UnmanagedType.BStr)] string fieldName, [MarshalAs(UnmanagedType.IDispatch)] object field, [MarshalAs(UnmanagedType.IDispatch)] object userData);
		[DispId(4)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnAvatarNew([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string attributes);
		[DispId(5)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnAvatarDelete([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string attribute);
		[DispId(6)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnGroupJoin([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string attribute, [MarshalAs(UnmanagedType.BStr)] string groupname);
		[DispId(7)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnGroupLeave([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string attribute, [MarshalAs(UnmanagedType.BStr)] string groupname);
		/// <summary>
		/// Four strings in a fixed order. Because dispatch calls bind by position, swapping the
		/// flagword and groupname parameters would compile but would silently swap the values.
		/// </summary>
		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnText([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string flagword, [MarshalAs(UnmanagedType.BStr)] string groupname);
		[DispId(9)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnSharedEvent([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string tag, [MarshalAs(UnmanagedType.BStr)] string value);
		[DispId(10)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnError([MarshalAs(UnmanagedType.BStr)] string code);
		[DispId(11)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnPrivateEvent([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string code);
		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnPrivateText([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string flagword);
		[DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnConnect([MarshalAs(UnmanagedType.BStr)] string groupname);
		[DispId(14)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnReconnect([MarshalAs(UnmanagedType.BStr)] string groupname);
		[DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnSceneNew([MarshalAs(UnmanagedType.BStr)] string scenename);
		[DispId(16)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnSceneDelete([MarshalAs(UnmanagedType.BStr)] string scenename);
		[DispId(17)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnAvatarMouseClick([MarshalAs(UnmanagedType.BStr)] string nickname);
		[DispId(18)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnAvatarLoaded([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string url);
		[DispId(19)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnAvatarVisible([MarshalAs(UnmanagedType.BStr)] string nickname, bool visible);
		/// <summary>
		/// Seven floats follow the nickname in this exact order. Their meanings are not given here,
		/// so keep the order as declared when touching this method or its delegate.
		/// </summary>
		[DispId(20)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnAvatarMove([MarshalAs(UnmanagedType.BStr)] string nickname, float x, float y, float z, float a, float b, float c, float d);
		/// <summary>
		/// This id sits outside the consecutive 1 to 20 run of the other events. It still has to
		/// equal the control's own id, or progress callbacks will not reach this method.
		/// </summary>
		[DispId(1958)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		void OnProgress(int amount);
	}

	/// <summary>
	/// The coclass's event interface. It declares no events: the event provider subscribes through
	/// add_/remove_ methods, which C# does not accept as an interface's event accessors.
	/// </summary>
	[ComVisible(false)]
	public interface IevletroCC3DEvents_Event
	{
	}

	/// <summary>
	/// Coclass interface: the control's default interface joined with its event interface.
	/// </summary>
	[ComImport, Guid("4B6E3011-6E45-11D0-9309-0020AFE05CC8"), CoClass(typeof(evletroCC3DClass))]
	public interface evletroCC3D : IevletroCC3D, IevletroCC3DEvents_Event
	{
	}

	/// <summary>
	/// The delegates from here to the end of the run are excluded from COM, so they stay
	/// managed-only. Each one has the same parameters and marshaling as the event method its name
	/// ends with.
	/// </summary>
	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnAvatarDeleteEventHandler([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string attribute);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnAvatarLoadedEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string url);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnAvatarMouseClickEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname);

	/// <summary>
	/// This must stay in step with OnAvatarMove: the same seven floats in the same order.
	/// </summary>
	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnAvatarMoveEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, float x, float y, float z, float a, float b, float c, float d);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnAvatarNewEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string attributes);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnAvatarVisibleEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, bool visible);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnConnectEventHandler([MarshalAs(UnmanagedType.BStr)] string groupname);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnErrorEventHandler([MarshalAs(UnmanagedType.BStr)] string code);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnEventEventHandler([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string value, double timeStamp);

	/// <summary>
	/// Matches OnFieldChanged, including its three IDispatch-marshaled object parameters.
	/// </summary>
	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnFieldChangedEventHandler([MarshalAs(UnmanagedType.IDispatch)] object node, [MarshalAs(UnmanagedType.BStr)] string fieldName, [MarshalAs(UnmanagedType.IDispatch)] object field, [MarshalAs(UnmanagedType.IDispatch)] object userData);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnGroupJoinEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string attribute, [MarshalAs(UnmanagedType.BStr)] string groupname);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnGroupLeaveEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string attribute, [MarshalAs(UnmanagedType.BStr)] string groupname);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnPrivateEventEventHandler([MarshalAs(UnmanagedType.BStr)] string name, [MarshalAs(UnmanagedType.BStr)] string code);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnPrivateTextEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string flagword);

	/// <summary>
	/// The only delegate with no string parameter. It carries just the integer amount from
	/// OnProgress.
	/// </summary>
	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnProgressEventHandler(int amount);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnReconnectEventHandler([MarshalAs(UnmanagedType.BStr)] string groupname);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnSceneChangedEventHandler([MarshalAs(UnmanagedType.BStr)] string url);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnSceneDeleteEventHandler([MarshalAs(UnmanagedType.BStr)] string scenename);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnSceneNewEventHandler([MarshalAs(UnmanagedType.BStr)] string scenename);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnSharedEventEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string tag, [MarshalAs(UnmanagedType.BStr)] string value);

	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_OnTextEventHandler([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string flagword, [MarshalAs(UnmanagedType.BStr)] string groupname);

	/// <summary>
	/// Takes no arguments, matching ReadyStateChange, which is fired under the standard dispatch
	/// id.
	/// </summary>
	[ComVisible(false)]
	public delegate void IevletroCC3DEvents_ReadyStateChangeEventHandler();

	/// <summary>
	/// Dual interface, callable both by vtable and by IDispatch. Unlike the event interface, these
	/// methods lack PreserveSig, so the runtime maps failure HRESULTs to exceptions and exceptions
	/// back to HRESULTs across the boundary.
	/// </summary>
	[ComImport, Guid("161A99EB-20FF-4346-A1CC-1E0A4523E447"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	public interface IbxxVCNotifications
	{
		/// <summary>
		/// The version and the can-talk flag are plain 32-bit ints rather than bool, so a receiver
		/// has to treat nonzero as true itself.
		/// </summary>
		[DispId(1610743808)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PeerHasConnected([In, MarshalAs(UnmanagedType.BStr)] string nickname, [In, MarshalAs(UnmanagedType.BStr)] string CommunityClientName, int CommunityClientVersion, int bCanTalk);
		/// <summary>
		/// The rejection reason is typed as pelvarenVCCodes. An integer value with no named member
		/// still arrives, so a switch over it needs a default case.
		/// </summary>
		[DispId(1610743809)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PeerWasRejected([In, MarshalAs(UnmanagedType.BStr)] string nickname, [In, MarshalAs(UnmanagedType.BStr)] string CommunityClientName, [In] int CommunityClientVersion, pelvarenVCCodes reason);
		/// <summary>
		/// Takes no arguments. It is the success counterpart of ConnectionFailed.
		/// </summary>
		[DispId(1610743810)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ConnectionEstablished();
		/// <summary>
		/// The reason uses the same pelvarenVCCodes type as PeerWasRejected and SessionClosed.
		/// </summary>
		[DispId(1610743811)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ConnectionFailed(pelvarenVCCodes reason);
		/// <summary>
		/// The parameter name is spelled as declared. Only the dispatch id and position matter to
		/// callers, so renaming the parameter would not change binding.
		/// </summary>
		[DispId(1610743812)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SelfSpeaking(int bSpeeking);
		/// <summary>
		/// Identifies the speaker by nickname and sends the speaking state as an int flag, like
		/// SelfSpeaking.
		/// </summary>
		[DispId(1610743813)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void PeerSpeaking([In, MarshalAs(UnmanagedType.BStr)] string nickname, int bSpeaking);
		/// <summary>
		/// The reason is a pelvarenVCCodes value and is shared with ConnectionFailed and
		/// PeerWasRejected.
		/// </summary>
		[DispId(1610743814)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void SessionClosed(pelvarenVCCodes reason);
		/// <summary>
		/// The message text is passed in only. The [In] BSTR marshaling means any change the
		/// receiver makes is not copied back to the caller.
		/// </summary>
		[DispId(1610743815)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShowMessage([In, MarshalAs(UnmanagedType.BStr)] string text);
		/// <summary>
		/// Takes only the text, with no sender. A receiver that needs to know the source has to get
		/// it from somewhere other than this call.
		/// </summary>
		[DispId(1610743816)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void TextReceived([In, MarshalAs(UnmanagedType.BStr)] string text);
	}
}
