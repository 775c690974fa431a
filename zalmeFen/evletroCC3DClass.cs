namespace zalmeFen { 
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Runtime-callable wrapper for the COM class whose CLSID is the Guid above. Creating it with
    /// new creates the COM object, and the runtime forwards each extern member to it, because none
    /// of them has a managed body. ClassInterfaceType.None means no class interface is generated,
    /// so COM callers see only the interfaces listed on the class. ComSourceInterfaces exposes the
    /// control's events through IevletroCC3DEvents_Event: adding a handler connects to the
    /// control's connection point, and removing the last one disconnects it. A signature or DispId
    /// that drifts from the control's type library still compiles but fails or misbehaves only at
    /// run time.
    /// </summary>
    [GuidAttribute("745C1516-E5BD-4D87-89D3-A9C826911215"), ComSourceInterfacesAttribute("zalmeFen.IevletroCC3DEvents")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(((short)(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)))]
    [ComImport()]
    public class evletroCC3DClass : IevletroCC3D, evletroCC3D, IevletroCC3DEvents_Event {
        
        /// <summary>
        /// Method DispIds in this class run from 15 to 116 with no gaps, plus the reserved -552 at the
        /// end. Late-bound IDispatch callers address members by these numbers, so a wrong number
        /// silently invokes a different member. Keep each one matched to the control's type
        /// library.
        /// </summary>
        [DispId(15)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void OnNextViewpoint();
        
        /// <summary>
        /// Takes no arguments and returns nothing, so no data is marshaled either way, and the
        /// call's effect can only be seen through other members.
        /// </summary>
        [DispId(16)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void OnPrevViewpoint();
        
        /// <summary>
        /// The returned BSTR is copied into a managed string and then freed by the interop layer. A
        /// null BSTR arrives as null, not as an empty string, and this holds for every string
        /// result and string property getter in this class.
        /// </summary>
        [DispId(17)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getName();
        
        [DispId(18)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getVersion();
        
        /// <summary>
        /// The float result is a 4-byte single (VT_R4), so it carries about seven significant
        /// digits. Widening it to double adds no precision.
        /// </summary>
        [DispId(19)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern float getCurrentSpeed();
        
        [DispId(20)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern float getCurrentFrameRate();
        
        [DispId(21)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getWorldURL();
        
        /// <summary>
        /// nodes goes out as a raw IUnknown pointer: the wrapped COM pointer if it is a COM object,
        /// or a runtime-built COM-callable wrapper if it is a managed object. Passing null sends a
        /// null pointer.
        /// </summary>
        [DispId(22)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void replaceWorld([MarshalAs(UnmanagedType.IUnknown)] object nodes);
        
        /// <summary>
        /// Both strings go out as BSTRs in the order url, then parameter. Since both are strings,
        /// swapping them still compiles. A null string becomes a null BSTR, while String.Empty
        /// becomes a zero-length BSTR, so the two are distinct on the wire.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void loadURL([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string parameter);
        
        [DispId(24)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setDescription([MarshalAs(UnmanagedType.BStr)] string description);
        
        /// <summary>
        /// The result is marshaled as IUnknown, so the caller gets an untyped runtime-callable
        /// wrapper and reaches its members by casting to an imported interface the object
        /// implements. A null interface pointer from the control arrives as null. The same holds
        /// for every IUnknown result in this class.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object createVrmlFromString([MarshalAs(UnmanagedType.BStr)] string vrmlSyntax);
        
        [DispId(26)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void createVrmlFromURL([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.IDispatch)] object node, [MarshalAs(UnmanagedType.BStr)] string @event);
        
        [DispId(27)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getNode([MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// The order is source object, source name, target object, target name. The two objects
        /// share type object and the two names share type string, so a swapped pair compiles and
        /// only misbehaves at run time.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void addRoute([MarshalAs(UnmanagedType.IUnknown)] object fromNode, [MarshalAs(UnmanagedType.BStr)] string fromEventOut, [MarshalAs(UnmanagedType.IUnknown)] object toNode, [MarshalAs(UnmanagedType.BStr)] string toEventIn);
        
        /// <summary>
        /// Same parameter order and marshaling as addRoute, so the four values given to one can be
        /// passed unchanged to the other.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void deleteRoute([MarshalAs(UnmanagedType.IUnknown)] object fromNode, [MarshalAs(UnmanagedType.BStr)] string fromEventOut, [MarshalAs(UnmanagedType.IUnknown)] object toNode, [MarshalAs(UnmanagedType.BStr)] string toEventIn);
        
        [DispId(30)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object createNode([MarshalAs(UnmanagedType.BStr)] string nodeclass);
        
        [DispId(31)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void addNode([MarshalAs(UnmanagedType.IUnknown)] object node);
        
        /// <summary>
        /// Unlike the IUnknown results, this one is requested as IDispatch, so C# dynamic can call
        /// the returned object's members by name through late binding.
        /// </summary>
        [DispId(32)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object getWorld();
        
        [DispId(33)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void beginUpdate();
        
        [DispId(34)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void endUpdate();
        
        /// <summary>
        /// Both the interval and the result are 32-bit ints (VT_I4), ranging from -2,147,483,648 to
        /// 2,147,483,647. The wrapper does no range check, so any value reaches the control as
        /// given.
        /// </summary>
        [DispId(35)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int setTimerInterval(int interval);
        
        /// <summary>
        /// bool crosses as a VARIANT_BOOL, where true is -1 (0xFFFF) and false is 0. Going back,
        /// any nonzero value reads as true. Every bool parameter, result and property in this class
        /// is converted this way.
        /// </summary>
        [DispId(36)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool isSceneLoaded();
        
        [DispId(37)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setNodeName([MarshalAs(UnmanagedType.IUnknown)] object node, [MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// The node argument is the same IUnknown form that the node-returning methods produce, so
        /// a getNode or createNode result can be passed straight in.
        /// </summary>
        [DispId(38)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getNodeName([MarshalAs(UnmanagedType.IUnknown)] object node);
        
        [DispId(39)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getEventOut([MarshalAs(UnmanagedType.BStr)] string eventOutName);
        
        [DispId(40)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getEventIn([MarshalAs(UnmanagedType.BStr)] string eventInName);
        
        [DispId(41)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getControlPathname();
        
        /// <summary>
        /// PreserveSig keeps the declared signature, so the bool is the member's own return value.
        /// A false result throws nothing in managed code, so callers must test it.
        /// </summary>
        [DispId(42)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool saveWorld([MarshalAs(UnmanagedType.BStr)] string fileName);
        
        [DispId(43)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void saveViewpoint([MarshalAs(UnmanagedType.BStr)] string viewpointName);
        
        [DispId(44)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setFullscreen(bool mode);
        
        [DispId(45)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool removeNode([MarshalAs(UnmanagedType.IUnknown)] object node);
        
        /// <summary>
        /// If a managed object is passed as observer, the runtime wraps it in a COM-callable
        /// wrapper. The managed object then stays alive for as long as the control holds a
        /// reference to that wrapper. flags goes out as a plain 32-bit int with no checking.
        /// </summary>
        [DispId(46)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setObserver([MarshalAs(UnmanagedType.IUnknown)] object observer, int flags);
        
        /// <summary>
        /// The three strings travel as BSTRs in the order url, mimeType, fileName. They are all
        /// strings, so a misordered call still compiles.
        /// </summary>
        [DispId(47)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool loadURLfromFile([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Shares the first three string parameters with loadURLfromFile and appends an int reason.
        /// A caller relaying the same values between the two keeps the same order.
        /// </summary>
        [DispId(48)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void onUrlNotify([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, [MarshalAs(UnmanagedType.BStr)] string fileName, int reason);
        
        [DispId(49)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setObserverWnd(int hwndHandle);
        
        [DispId(50)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int getUiMode();
        
        [DispId(51)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setUiMode(int newMode);
        
        [DispId(52)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void openPreferences(int flags);
        
        [DispId(53)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void playSound([MarshalAs(UnmanagedType.BStr)] string soundFilename);
        
        /// <summary>
        /// lastModified and size are 32-bit ints, so a size above int.MaxValue (2,147,483,647)
        /// cannot be expressed. A long value has to be cast explicitly, and the cast keeps only the
        /// low 32 bits.
        /// </summary>
        [DispId(54)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool loadURLfromFile2([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, int lastModified, int size, [MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// Takes the same leading parameters as loadURLfromFile2 in the same order, with reason
        /// added at the end.
        /// </summary>
        [DispId(55)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void onUrlNotify2([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, int lastModified, int size, [MarshalAs(UnmanagedType.BStr)] string fileName, int reason);
        
        [DispId(56)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void print([MarshalAs(UnmanagedType.BStr)] string message);
        
        /// <summary>
        /// Seven floats follow each other: a position triple, an orientation triple and an angle.
        /// An argument in the wrong slot compiles silently. mode goes last, as a 32-bit int passed
        /// by value.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setViewpointByValue(float positionX, float positionY, float positionZ, float orientationX, float orientationY, float orientationZ, float orientationAngle, int mode);
        
        /// <summary>
        /// The seven floats are passed by reference (VT_BYREF|VT_R4). The caller's initial values
        /// travel to the control, and whatever the control writes back lands in the caller's
        /// variables. mode alone is passed by value.
        /// </summary>
        [DispId(58)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void getViewpointByValue(ref float positionX, ref float positionY, ref float positionZ, ref float orientationX, ref float orientationY, ref float orientationZ, ref float orientationAngle, int mode);
        
        /// <summary>
        /// The six ref floats are ordered minimum x, y, z then maximum x, y, z, and the control can
        /// overwrite them. The bool result comes back separately from these outputs.
        /// </summary>
        [DispId(59)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool getNodeBoundingBox([MarshalAs(UnmanagedType.IUnknown)] object node, int mode, ref float xmin, ref float ymin, ref float zmin, ref float xmax, ref float ymax, ref float zmax);
        
        /// <summary>
        /// url is a BSTR, while lastModified and mode are 32-bit ints passed by value, in that
        /// order.
        /// </summary>
        [DispId(60)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setUrl2([MarshalAs(UnmanagedType.BStr)] string url, int lastModified, int mode);
        
        [DispId(61)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int getInterfaceVersion();
        
        [DispId(62)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setThirdPersonView(bool mode);
        
        [DispId(63)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool getThirdPersonView();
        
        /// <summary>
        /// startNode is an IUnknown reference, followed by six floats: a start point x, y, z, then
        /// an end point x, y, z. The result is an IUnknown object, and a null pointer from the
        /// control arrives as null.
        /// </summary>
        [DispId(64)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object computeRayHit([MarshalAs(UnmanagedType.IUnknown)] object startNode, float startx, float starty, float startz, float endx, float endy, float endz, int mode);
        
        /// <summary>
        /// Takes the same IUnknown form that getMyAvatarNode returns, so a value read from one can
        /// be passed back to the other.
        /// </summary>
        [DispId(65)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setMyAvatarNode([MarshalAs(UnmanagedType.IUnknown)] object node);
        
        [DispId(66)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getMyAvatarNode();
        
        [DispId(67)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setMyAvatarURL([MarshalAs(UnmanagedType.BStr)] string url);
        
        [DispId(68)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getMyAvatarURL();
        
        [DispId(69)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setViewpointFollow([MarshalAs(UnmanagedType.IUnknown)] object node, float refX, float refY, float refZ, int mode);
        
        /// <summary>
        /// value travels as text, so the caller chooses the formatting. Under a culture with a
        /// comma decimal separator, 1.5f.ToString() yields "1,5", whereas
        /// 1.5f.ToString(CultureInfo.InvariantCulture) yields "1.5".
        /// </summary>
        [DispId(70)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setNodeEventIn([MarshalAs(UnmanagedType.BStr)] string nodeName, [MarshalAs(UnmanagedType.BStr)] string eventInName, [MarshalAs(UnmanagedType.BStr)] string value);
        
        /// <summary>
        /// Returns text, so parsing it is up to the caller. As with setNodeEventIn,
        /// culture-sensitive parsing of "1.5" differs from invariant parsing.
        /// </summary>
        [DispId(71)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getNodeEventOut([MarshalAs(UnmanagedType.BStr)] string nodeName, [MarshalAs(UnmanagedType.BStr)] string eventOutName);
        
        /// <summary>
        /// objectId is a plain 32-bit int. The result is an IUnknown object and can be null.
        /// </summary>
        [DispId(72)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object getObject(int objectId);
        
        [DispId(73)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setNavigationPanel(bool mode);
        
        [DispId(74)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool getNavigationPanel();
        
        /// <summary>
        /// The name and the value are both BSTR strings, so numeric or bool options have to be
        /// formatted as text by the caller.
        /// </summary>
        [DispId(75)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setOption([MarshalAs(UnmanagedType.BStr)] string option, [MarshalAs(UnmanagedType.BStr)] string value);
        
        [DispId(76)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getOption([MarshalAs(UnmanagedType.BStr)] string option);
        
        /// <summary>
        /// Both the option selector and the result are 32-bit ints, and the wrapper adds no
        /// interpretation.
        /// </summary>
        [DispId(77)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int getCap(int option);
        
        [DispId(78)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void setUI_URL([MarshalAs(UnmanagedType.BStr)] string ui_url);
        
        [DispId(79)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object createVoiceChatObject();
        
        [DispId(80)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setNodeField([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string @event, [MarshalAs(UnmanagedType.BStr)] string value);
        
        [DispId(81)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getNodeField([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string @event);
        
        /// <summary>
        /// scriptmethod goes out as a BSTR. The same string passed to removeBrowserScriptObserver
        /// matches this call's argument.
        /// </summary>
        [DispId(82)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void addBrowserScriptObserver([MarshalAs(UnmanagedType.BStr)] string scriptmethod);
        
        [DispId(83)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void removeBrowserScriptObserver([MarshalAs(UnmanagedType.BStr)] string scriptmethod);
        
        /// <summary>
        /// The three strings are node, field and script method, in that order. The matching remove
        /// call below takes the same three in the same order.
        /// </summary>
        [DispId(84)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool addFieldScriptObserver([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string @field, [MarshalAs(UnmanagedType.BStr)] string scriptmethod);
        
        /// <summary>
        /// Same three string parameters as addFieldScriptObserver, in the same order, returning a
        /// bool.
        /// </summary>
        [DispId(85)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool removeFieldScriptObserver([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string @field, [MarshalAs(UnmanagedType.BStr)] string scriptmethod);
        
        [DispId(86)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool addVrmlFromString([MarshalAs(UnmanagedType.BStr)] string vrmlSyntax);
        
        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT. A managed string
        /// becomes VT_BSTR, an int VT_I4, a COM wrapper VT_UNKNOWN or VT_DISPATCH, and null
        /// VT_EMPTY.
        /// </summary>
        [DispId(87)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool load([MarshalAs(UnmanagedType.Struct)] object source);
        
        /// <summary>
        /// flags is a plain 32-bit int. unsubscribe below takes the same type.
        /// </summary>
        [DispId(88)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool subscribe(int flags);
        
        [DispId(89)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool unsubscribe(int flags);
        
        /// <summary>
        /// text, groupname and nickname are all strings, so a call with swapped arguments compiles.
        /// </summary>
        [DispId(90)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool sendText([MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string groupname, [MarshalAs(UnmanagedType.BStr)] string nickname);
        
        [DispId(91)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool sendPrivateText([MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string nickname);
        
        [DispId(92)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool privateChat([MarshalAs(UnmanagedType.BStr)] string code, [MarshalAs(UnmanagedType.BStr)] string nickname);
        
        /// <summary>
        /// type is a 32-bit int and value a BSTR, in that order.
        /// </summary>
        [DispId(93)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool sendSharedEvent(int type, [MarshalAs(UnmanagedType.BStr)] string value);
        
        [DispId(94)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool beamTo([MarshalAs(UnmanagedType.BStr)] string nickname);
        
        [DispId(95)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool requestOpenScene([MarshalAs(UnmanagedType.BStr)] string url);
        
        /// <summary>
        /// Two ints come first, then a BSTR, and all are passed by value.
        /// </summary>
        [DispId(96)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool request(int id, int code, [MarshalAs(UnmanagedType.BStr)] string identifier);
        
        /// <summary>
        /// code is taken as a string, not an int, so a numeric code has to be formatted as text
        /// first.
        /// </summary>
        [DispId(97)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getErrorMessage([MarshalAs(UnmanagedType.BStr)] string code);
        
        [DispId(98)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool ignoreAvatar([MarshalAs(UnmanagedType.BStr)] string nickname, bool voiceOnly);
        
        [DispId(99)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getAvatarType([MarshalAs(UnmanagedType.BStr)] string nickname);
        
        [DispId(100)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getMyNickname();
        
        /// <summary>
        /// state crosses as a VARIANT_BOOL, and the bool result comes back the same way.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setMicrofone(bool state);
        
        [DispId(102)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool isVoiceCapable([MarshalAs(UnmanagedType.BStr)] string name);
        
        [DispId(103)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getInstallDir();
        
        [DispId(104)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getLastError();
        
        [DispId(105)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getProfile([MarshalAs(UnmanagedType.BStr)] string key);
        
        /// <summary>
        /// The @ only makes the keyword object usable as a parameter name. The argument is an
        /// ordinary BSTR string.
        /// </summary>
        [DispId(106)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool requestObjectAttribute([MarshalAs(UnmanagedType.BStr)] string @object, [MarshalAs(UnmanagedType.BStr)] string attribute);
        
        [DispId(107)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool setObjectAttribute([MarshalAs(UnmanagedType.BStr)] string @object, [MarshalAs(UnmanagedType.BStr)] string attribute, [MarshalAs(UnmanagedType.BStr)] string value);
        
        [DispId(108)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool speakText([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string text);
        
        [DispId(109)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool groupChat([MarshalAs(UnmanagedType.BStr)] string code, [MarshalAs(UnmanagedType.BStr)] string name);
        
        /// <summary>
        /// startNode is an IUnknown reference placed between two strings, so a null there sends a
        /// null pointer.
        /// </summary>
        [DispId(110)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool saveWorld2([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.IUnknown)] object startNode, [MarshalAs(UnmanagedType.BStr)] string options);
        
        /// <summary>
        /// Both ints are passed by reference (VT_BYREF|VT_I4). The caller's starting values go to
        /// the control, and whatever it writes back replaces them.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void getLicenseCookie(ref int keyA, ref int keyB);
        
        /// <summary>
        /// Two 32-bit ints go in by value, and a 32-bit int comes back unchanged.
        /// </summary>
        [DispId(112)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern int setLicenseCode(int Idx, int licData);
        
        /// <summary>
        /// width and height are shorts (VT_I2), ranging from -32,768 to 32,767. Passing the
        /// constant 40000 fails to compile, while (short)40000 wraps to -25,536.
        /// </summary>
        [DispId(113)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool renderToBitmap([MarshalAs(UnmanagedType.BStr)] string fileName, short width, short height, [MarshalAs(UnmanagedType.BStr)] string options);
        
        [DispId(114)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool saveBackBufferToBitmap([MarshalAs(UnmanagedType.BStr)] string fileName);
        
        /// <summary>
        /// framesPerSecond and duration are doubles (VT_R8), while width and height share the short
        /// range of renderToBitmap. The seven parameters are positional, so misplaced values of the
        /// same type compile.
        /// </summary>
        [DispId(115)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern bool renderToVideo([MarshalAs(UnmanagedType.BStr)] string fileName, short width, short height, double framesPerSecond, double duration, [MarshalAs(UnmanagedType.BStr)] string triggerName, [MarshalAs(UnmanagedType.BStr)] string options);
        
        /// <summary>
        /// source is marshaled as a VARIANT, the same as in load, and the result is an IUnknown
        /// object that can be null.
        /// </summary>
        [DispId(116)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object createVrml([MarshalAs(UnmanagedType.Struct)] object source);
        
        /// <summary>
        /// -552 is the standard DISPID_ABOUTBOX id, which containers invoke for a control's About
        /// command.
        /// </summary>
        [DispId(-552)]
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        public virtual extern void AboutBox();
        
        /// <summary>
        /// Properties: DispIds 1 to 14, 200 and 201, and the standard ids -525 (ReadyState), -501
        /// (BackColor, an OLE color), -514 (Enabled) and -515 (hWnd).
        /// </summary>
        [DispId(-525)]
        public virtual extern int ReadyState {
            // Get-only, so assigning ReadyState does not compile. Under the standard READYSTATE
            // values, 0 is uninitialized and 4 is complete.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        public virtual extern string url {
            // As with the string methods, the getter's BSTR is copied into a managed string, and
            // null stays null.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The param target applies MarshalAs to the setter's implicit value parameter, so an
            // assigned string goes out as a BSTR, and null as a null BSTR.
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(2)]
        public virtual extern string renderMode {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(3)]
        public virtual extern string navigationMode {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// headlight is a 16-bit short (VT_I2). Assigning an int variable needs an explicit cast,
        /// which keeps only the low 16 bits.
        /// </summary>
        [DispId(4)]
        public virtual extern short headlight {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// A float property (VT_R4). Assigning a double needs an explicit cast, which narrows the
        /// value to single precision.
        /// </summary>
        [DispId(5)]
        public virtual extern float walkSpeed {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(6)]
        public virtual extern bool animateAllViewpoints {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(7)]
        public virtual extern string viewpoint {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        [DispId(8)]
        public virtual extern string description {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// This string property is reached through DispId 9. It is a separate member from getWorld,
        /// which uses DispId 32 and returns an IDispatch object.
        /// </summary>
        [DispId(9)]
        public virtual extern string world {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// Read and written as a VARIANT_BOOL, where true is -1 and false is 0.
        /// </summary>
        [DispId(10)]
        public virtual extern bool collisionDetection {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// avatarHeight, collisionDistance and visibilityLimit below are all float properties with
        /// the same single-precision narrowing on assignment.
        /// </summary>
        [DispId(11)]
        public virtual extern float avatarHeight {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(12)]
        public virtual extern float collisionDistance {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(13)]
        public virtual extern float visibilityLimit {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(14)]
        public virtual extern bool gravity {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// Get-only, so assigning version does not compile. It uses DispId 200, separate from the
        /// getVersion method at DispId 18.
        /// </summary>
        [DispId(200)]
        public virtual extern string version {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        /// <summary>
        /// Readable and writable as a BSTR string through DispId 201, outside the 1 to 14 run.
        /// </summary>
        [DispId(201)]
        public virtual extern string pelvarenUrl {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
        
        /// <summary>
        /// An OLE_COLOR packs red in the low byte, then green, then blue (0x00BBGGRR), so pure red
        /// is 0x000000FF and pure blue 0x00FF0000. A high byte of 0x80 marks a system color index
        /// instead. ColorTranslator.ToOle returns an int that must be cast to uint here.
        /// </summary>
        [DispId(-501)]
        public virtual extern uint BackColor {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// -515 is the standard DISPID_HWND id that containers use to read a control's window
        /// handle.
        /// </summary>
        [DispId(-515)]
        public virtual extern int hWnd {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
        
        /// <summary>
        /// -514 is the standard DISPID_ENABLED id. The value crosses as a VARIANT_BOOL, with true
        /// as -1 and false as 0.
        /// </summary>
        [DispId(-514)]
        public virtual extern bool Enabled {
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }
    }
}
