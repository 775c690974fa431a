/*
 * Declares a COM dispatch interface through which managed code calls a scene control: loading and
 * saving worlds, creating nodes and routes, viewpoint and navigation settings, avatar and chat
 * calls, and rendering to files. ComImport means there is no managed implementation; a COM object
 * obtained elsewhere is cast to this type, and the runtime forwards each member to it. Calls
 * travel through IDispatch::Invoke keyed by each member's DispId. Strings cross as BSTR, booleans
 * as VARIANT_BOOL, and objects as IUnknown, IDispatch or VARIANT. All state lives in the COM
 * object, and the interface enforces no order of calls.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace zalmeFen {
	using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID is the interface identifier presented to COM for this type. InterfaceIsIDispatch
    /// makes every member late-bound: no vtable slot is used, only the DispId passed to
    /// IDispatch::Invoke. Reordering members here changes nothing, but changing any DispId sends
    /// the call to a different member of the control, or to none.
    /// </summary>
    [ComImport, GuidAttribute("4B6E3011-6E45-11D0-9309-0020AFE05CC8"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
	public interface IevletroCC3D
	{
        /// <summary>
        /// MethodCodeType.Runtime appears only on the first five members. Like every member here,
        /// each is a bodiless declaration whose call the runtime turns into a dispatch invocation.
        /// Ids 33 and 34 sit next to each other, but nothing in the interface ties beginUpdate to
        /// endUpdate or checks that calls come in pairs.
        /// </summary>
        [DispId(33), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void beginUpdate();

        /// <summary>
        /// Takes no arguments and returns nothing, so the COM side receives an empty argument list
        /// for DispId 34.
        /// </summary>
        [DispId(34), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void endUpdate();

        [DispId(26), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void createVrmlFromURL([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.IDispatch)] object node, [MarshalAs(UnmanagedType.BStr)] string @event);

        /// <summary>
        /// The string crosses as a BSTR. The returned IUnknown pointer is wrapped in a runtime
        /// callable wrapper typed as object, and a null pointer arrives as null. Callers keep the
        /// wrapper opaque and hand it back to members that take IUnknown, such as addNode or
        /// replaceWorld.
        /// </summary>
        [DispId(25), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object createVrmlFromString([MarshalAs(UnmanagedType.BStr)] string vrmlSyntax);

        /// <summary>
        /// The only method whose object result is marshaled as IDispatch rather than IUnknown, so
        /// the returned wrapper can also be driven late-bound, for example through dynamic.
        /// </summary>
        [DispId(32), MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object getWorld();

        /// <summary>
        /// Returns a BSTR; a null BSTR from the control arrives as a null string, so check for null
        /// before using it. Method DispIds run from 15 to 116 and are not in declaration order;
        /// each member is bound only by its own id.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(21)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getWorldURL();

        /// <summary>
        /// Ids 15 and 16 sit just above the property ids 1 to 14; neither method takes arguments or
        /// returns a value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(15)]
        void OnNextViewpoint();
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(16)]
        void OnPrevViewpoint();

        /// <summary>
        /// Takes the same four arguments as addRoute, in the same order: source node, source name,
        /// target node, target name. Node objects returned by createNode, getNode or
        /// createVrmlFromString can be passed straight in, because they are already IUnknown
        /// wrappers.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(29)]
        void deleteRoute([MarshalAs(UnmanagedType.IUnknown)] object fromNode, [MarshalAs(UnmanagedType.BStr)] string fromEventOut, [MarshalAs(UnmanagedType.IUnknown)] object toNode, [MarshalAs(UnmanagedType.BStr)] string toEventIn);

        /// <summary>
        /// Positional order matters for dispatch calls, so swapping the two node or two name
        /// arguments changes what the control receives even though the types still match.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(28)]
        void addRoute([MarshalAs(UnmanagedType.IUnknown)] object fromNode, [MarshalAs(UnmanagedType.BStr)] string fromEventOut, [MarshalAs(UnmanagedType.IUnknown)] object toNode, [MarshalAs(UnmanagedType.BStr)] string toEventIn);

        /// <summary>
        /// The class name crosses as a BSTR; the result is an opaque IUnknown wrapper, or null if
        /// the control returns a null pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(30)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object createNode([MarshalAs(UnmanagedType.BStr)] string nodeclass);

        /// <summary>
        /// Accepts any object the marshaler can present as IUnknown; the call returns nothing, so
        /// failures surface only as a COM exception, if the control raises one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(31)]
        void addNode([MarshalAs(UnmanagedType.IUnknown)] object node);

        /// <summary>
        /// Lookup is by string name; the result is an IUnknown wrapper, or null when the control
        /// returns a null pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(27)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getNode([MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// A separate call from the get-only version property (DispId 200); the two ids are
        /// distinct, so their results need not match.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(18)]
        [return: MarshalAs(UnmanagedType.BStr)] string getVersion();

        /// <summary>
        /// DispId -552 is the standard OLE id for showing a control's About box, so containers that
        /// look for that id find this member.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(-552)]
		void AboutBox();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(17)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getName();

        /// <summary>
        /// Returns a 32-bit float directly; no unit is fixed by this declaration.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(19)]
        float getCurrentSpeed();

        /// <summary>
        /// Like getCurrentSpeed, returns a plain float with no arguments.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(20)]
        float getCurrentFrameRate();

        /// <summary>
        /// Takes the node set as a single IUnknown, so an object returned by createVrmlFromString
        /// or createVrml can be passed as is.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(22)]
        void replaceWorld([MarshalAs(UnmanagedType.IUnknown)] object nodes);

        /// <summary>
        /// Both arguments are BSTRs passed by position: the URL first, the parameter string second.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(23)]
        void loadURL([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string parameter);

        /// <summary>
        /// A method form of setting text, separate from the description property (DispId 8); the
        /// two use different ids.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(24)]
        void setDescription([MarshalAs(UnmanagedType.BStr)] string description);

        /// <summary>
        /// Takes and returns 32-bit ints; what the return value means is defined by the control,
        /// not by this declaration.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(35)]
        int setTimerInterval(int interval);

        /// <summary>
        /// VARIANT_BOOL is a 16-bit value where true is -1 and false is 0; the marshaler converts
        /// it to a C# bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(36)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool isSceneLoaded();

        /// <summary>
        /// Pairs with getNodeName: the node crosses as IUnknown and the name as a BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(37)]
        void setNodeName([MarshalAs(UnmanagedType.IUnknown)] object node, [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// Returns the name as a BSTR; a null BSTR arrives as a null string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(38)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getNodeName([MarshalAs(UnmanagedType.IUnknown)] object node);

        /// <summary>
        /// Both getEventOut and getEventIn return opaque IUnknown wrappers looked up by string
        /// name, or null for a null pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(39)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getEventOut([MarshalAs(UnmanagedType.BStr)] string eventOutName);

        /// <summary>
        /// Same shape as getEventOut under DispId 40.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(40)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getEventIn([MarshalAs(UnmanagedType.BStr)] string eventInName);

        /// <summary>
        /// Takes no arguments and returns a BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(41)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getControlPathname();

        /// <summary>
        /// Returns a VARIANT_BOOL converted to bool; saveWorld2 (DispId 110) takes the same file
        /// name plus a start node and options.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(42)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool saveWorld([MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Returns nothing; the viewpoint name crosses as a BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(43)]
        void saveViewpoint([MarshalAs(UnmanagedType.BStr)] string viewpointName);

        /// <summary>
        /// The bool goes in and comes back as VARIANT_BOOL.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(44)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setFullscreen([MarshalAs(UnmanagedType.VariantBool)] bool mode);

        /// <summary>
        /// The node crosses as IUnknown, and the outcome returns as a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(45)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool removeNode([MarshalAs(UnmanagedType.IUnknown)] object node);

        /// <summary>
        /// The observer may be any object the marshaler can present as IUnknown; flags is a plain
        /// 32-bit int with no values defined in this code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(46)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setObserver([MarshalAs(UnmanagedType.IUnknown)] object observer, int flags);

        /// <summary>
        /// Three BSTRs passed by position: url, mimeType, fileName. loadURLfromFile2 inserts
        /// lastModified and size between mimeType and fileName.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(47)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool loadURLfromFile([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, [MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// The trailing reason int follows the same three strings as loadURLfromFile; onUrlNotify2
        /// inserts lastModified and size before fileName in the same way.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(48)]
        void onUrlNotify([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, [MarshalAs(UnmanagedType.BStr)] string fileName, int reason);

        /// <summary>
        /// Takes the window handle as a 32-bit int, the same type as the hWnd property at DispId
        /// -515.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(49)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setObserverWnd(int hwndHandle);

        /// <summary>
        /// getUiMode and setUiMode exchange the mode as a plain int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(50)]
        int getUiMode();

        /// <summary>
        /// Takes the new mode by value and returns nothing; no mode values are defined in this
        /// code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(51)]
        void setUiMode(int newMode);

        /// <summary>
        /// flags is passed by value; the call returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(52)]
        void openPreferences(int flags);

        /// <summary>
        /// The file name crosses as a BSTR; the call returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(53)]
        void playSound([MarshalAs(UnmanagedType.BStr)] string soundFilename);

        /// <summary>
        /// Argument order is url, mimeType, lastModified, size, fileName. Because dispatch binding
        /// is positional, passing the two ints in the wrong order still compiles and reaches the
        /// control swapped.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(54)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool loadURLfromFile2([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, int lastModified, int size, [MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Matches loadURLfromFile2's argument order, with reason appended last.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(55)]
        void onUrlNotify2([MarshalAs(UnmanagedType.BStr)] string url, [MarshalAs(UnmanagedType.BStr)] string mimeType, int lastModified, int size, [MarshalAs(UnmanagedType.BStr)] string fileName, int reason);

        /// <summary>
        /// Sends a single BSTR and returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(56)]
        void print([MarshalAs(UnmanagedType.BStr)] string message);

        /// <summary>
        /// Seven floats for position and orientation, followed by mode; everything is passed by
        /// value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(57)]
        void setViewpointByValue(float positionX, float positionY, float positionZ, float orientationX, float orientationY, float orientationZ, float orientationAngle, int mode);

        /// <summary>
        /// Each ref float crosses by reference, so the control's values are copied back into the
        /// caller's variables after the call. C# requires the locals to be assigned first; for
        /// example, with seven locals all set to 0, the call leaves the seven results in those
        /// locals. mode goes in by value only.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(58)]
        void getViewpointByValue(ref float positionX, ref float positionY, ref float positionZ, ref float orientationX, ref float orientationY, ref float orientationZ, ref float orientationAngle, int mode);

        /// <summary>
        /// Combines a bool result with six ref floats. The values for xmin, ymin, zmin, xmax, ymax
        /// and zmax are copied back into the caller's variables after the call, like the outputs of
        /// getViewpointByValue.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(59)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool getNodeBoundingBox([MarshalAs(UnmanagedType.IUnknown)] object node, int mode, ref float xmin, ref float ymin, ref float zmin, ref float xmax, ref float ymax, ref float zmax);

        /// <summary>
        /// The url is a BSTR; lastModified and mode are 32-bit ints.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(60)]
        void setUrl2([MarshalAs(UnmanagedType.BStr)] string url, int lastModified, int mode);

        /// <summary>
        /// Takes no arguments and returns a 32-bit int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(61)]
        int getInterfaceVersion();

        /// <summary>
        /// The setter returns nothing, while getThirdPersonView returns the bool; both cross as
        /// VARIANT_BOOL.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(62)]
        void setThirdPersonView([MarshalAs(UnmanagedType.VariantBool)] bool mode);

        /// <summary>
        /// Takes no arguments and returns a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(63)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool getThirdPersonView();

        /// <summary>
        /// The six floats give two points in order: startx, starty, startz, then endx, endy, endz.
        /// The result is an IUnknown wrapper, or null when the control returns a null pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(64)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object computeRayHit([MarshalAs(UnmanagedType.IUnknown)] object startNode, float startx, float starty, float startz, float endx, float endy, float endz, int mode);

        /// <summary>
        /// setMyAvatarNode and getMyAvatarNode exchange the node as IUnknown; the URL pair below
        /// exchanges a BSTR instead.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(65)]
        void setMyAvatarNode([MarshalAs(UnmanagedType.IUnknown)] object node);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(66)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getMyAvatarNode();

        /// <summary>
        /// Takes the avatar URL as a BSTR; the call returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(67)]
        void setMyAvatarURL([MarshalAs(UnmanagedType.BStr)] string url);

        /// <summary>
        /// Returns the avatar URL as a BSTR; a null BSTR arrives as a null string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(68)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getMyAvatarURL();

        /// <summary>
        /// The node crosses as IUnknown, followed by three reference floats and an int mode, all by
        /// value.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(69)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setViewpointFollow([MarshalAs(UnmanagedType.IUnknown)] object node, float refX, float refY, float refZ, int mode);

        /// <summary>
        /// Addresses the node and the event by string name and sends the value as a string. This
        /// avoids holding object wrappers, unlike getEventIn.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(70)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setNodeEventIn([MarshalAs(UnmanagedType.BStr)] string nodeName, [MarshalAs(UnmanagedType.BStr)] string eventInName, [MarshalAs(UnmanagedType.BStr)] string value);

        /// <summary>
        /// The string-only counterpart for reading values: both names go in as BSTRs and the value
        /// comes back as a BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(71)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getNodeEventOut([MarshalAs(UnmanagedType.BStr)] string nodeName, [MarshalAs(UnmanagedType.BStr)] string eventOutName);

        /// <summary>
        /// Looks an object up by integer id and returns an IUnknown wrapper, or null for a null
        /// pointer.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(72)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object getObject(int objectId);

        /// <summary>
        /// setNavigationPanel and getNavigationPanel exchange the flag as VARIANT_BOOL.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(73)]
        void setNavigationPanel([MarshalAs(UnmanagedType.VariantBool)] bool mode);

        /// <summary>
        /// Takes no arguments and returns a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(74)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool getNavigationPanel();

        /// <summary>
        /// The option and its value are both strings; the bool result comes back as VARIANT_BOOL.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(75)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setOption([MarshalAs(UnmanagedType.BStr)] string option, [MarshalAs(UnmanagedType.BStr)] string value);

        /// <summary>
        /// Returns the option's value as a BSTR; a null BSTR arrives as null.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(76)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getOption([MarshalAs(UnmanagedType.BStr)] string option);

        /// <summary>
        /// Both the option and the result are 32-bit ints.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(77)]
        int getCap(int option);

        /// <summary>
        /// Takes a single BSTR and returns nothing.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(78)]
        void setUI_URL([MarshalAs(UnmanagedType.BStr)] string ui_url);

        /// <summary>
        /// Takes no arguments and returns an opaque IUnknown wrapper.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(79)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object createVoiceChatObject();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(80)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setNodeField([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string @event, [MarshalAs(UnmanagedType.BStr)] string value);

        /// <summary>
        /// Returns the field's value as a BSTR, addressed by two string names.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(81)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getNodeField([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string @event);

        /// <summary>
        /// Adds or removes by script method name. The add and remove calls take the same string, so
        /// a remove call must repeat the exact text used when adding.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(82)]
        void addBrowserScriptObserver([MarshalAs(UnmanagedType.BStr)] string scriptmethod);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(83)]
        void removeBrowserScriptObserver([MarshalAs(UnmanagedType.BStr)] string scriptmethod);

        /// <summary>
        /// The three strings passed here must match those used later in removeFieldScriptObserver;
        /// both calls return a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(84)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool addFieldScriptObserver([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string field, [MarshalAs(UnmanagedType.BStr)] string scriptmethod);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(85)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool removeFieldScriptObserver([MarshalAs(UnmanagedType.BStr)] string node, [MarshalAs(UnmanagedType.BStr)] string field, [MarshalAs(UnmanagedType.BStr)] string scriptmethod);

        /// <summary>
        /// Unlike createVrmlFromString, which returns the created object, this returns only a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(86)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool addVrmlFromString([MarshalAs(UnmanagedType.BStr)] string vrmlSyntax);

        /// <summary>
        /// UnmanagedType.Struct marshals object as a VARIANT, so the runtime picks the VARIANT type
        /// from the value passed: a string becomes VT_BSTR, an int becomes VT_I4, and a COM wrapper
        /// becomes VT_DISPATCH or VT_UNKNOWN.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(87)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool load([MarshalAs(UnmanagedType.Struct)] object source);

        /// <summary>
        /// subscribe and unsubscribe take flags as a plain 32-bit int; no flag values are defined
        /// in this code.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(88)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool subscribe(int flags);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(89)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool unsubscribe(int flags);

        /// <summary>
        /// The three strings are passed by position: text, groupname, nickname.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(90)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool sendText([MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string groupname, [MarshalAs(UnmanagedType.BStr)] string nickname);

        /// <summary>
        /// Two strings passed by position: text first, nickname second.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(91)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool sendPrivateText([MarshalAs(UnmanagedType.BStr)] string text, [MarshalAs(UnmanagedType.BStr)] string nickname);

        /// <summary>
        /// code is passed as a string, not a number; nickname comes second.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(92)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool privateChat([MarshalAs(UnmanagedType.BStr)] string code, [MarshalAs(UnmanagedType.BStr)] string nickname);

        /// <summary>
        /// type is an int and value a BSTR; the result comes back as VARIANT_BOOL.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(93)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool sendSharedEvent(int type, [MarshalAs(UnmanagedType.BStr)] string value);

        /// <summary>
        /// Takes a single nickname string and returns a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(94)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool beamTo([MarshalAs(UnmanagedType.BStr)] string nickname);

        /// <summary>
        /// Takes the URL as a BSTR and returns a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(95)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool requestOpenScene([MarshalAs(UnmanagedType.BStr)] string url);

        /// <summary>
        /// Two ints followed by a string identifier, all passed by position.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(96)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool request(int id, int code, [MarshalAs(UnmanagedType.BStr)] string identifier);

        /// <summary>
        /// The code argument is a string, so a numeric code must be converted to text before the
        /// call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(97)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getErrorMessage([MarshalAs(UnmanagedType.BStr)] string code);

        /// <summary>
        /// voiceOnly is marshaled as VARIANT_BOOL, like the other bool arguments.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(98)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool ignoreAvatar([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.VariantBool)] bool voiceOnly);

        /// <summary>
        /// The nickname goes in and the type comes back, both as BSTRs.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(99)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getAvatarType([MarshalAs(UnmanagedType.BStr)] string nickname);

        /// <summary>
        /// Takes no arguments and returns a BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(100)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getMyNickname();

        /// <summary>
        /// The method name is kept exactly as the control exposes it, although dispatch binding
        /// uses only DispId 101.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(101)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setMicrofone([MarshalAs(UnmanagedType.VariantBool)] bool state);

        /// <summary>
        /// Takes a name and returns a VARIANT_BOOL converted to bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(102)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool isVoiceCapable([MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// getInstallDir and getLastError take no arguments and return a BSTR, or null for a null
        /// BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(103)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getInstallDir();

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(104)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getLastError();

        /// <summary>
        /// Looks up a value by string key and returns it as a BSTR.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(105)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getProfile([MarshalAs(UnmanagedType.BStr)] string key);

        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(106)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool requestObjectAttribute([MarshalAs(UnmanagedType.BStr)] string @object, [MarshalAs(UnmanagedType.BStr)] string attribute);

        /// <summary>
        /// Same two string names as requestObjectAttribute, plus the value as a third string.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(107)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool setObjectAttribute([MarshalAs(UnmanagedType.BStr)] string @object, [MarshalAs(UnmanagedType.BStr)] string attribute, [MarshalAs(UnmanagedType.BStr)] string value);

        /// <summary>
        /// nickname first, text second, both BSTRs.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(108)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool speakText([MarshalAs(UnmanagedType.BStr)] string nickname, [MarshalAs(UnmanagedType.BStr)] string text);

        /// <summary>
        /// Both arguments are strings passed by position: code, then name.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(109)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool groupChat([MarshalAs(UnmanagedType.BStr)] string code, [MarshalAs(UnmanagedType.BStr)] string name);

        /// <summary>
        /// Extends saveWorld with an IUnknown start node and an options string; the file name stays
        /// first.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(110)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool saveWorld2([MarshalAs(UnmanagedType.BStr)] string fileName, [MarshalAs(UnmanagedType.IUnknown)] object startNode, [MarshalAs(UnmanagedType.BStr)] string options);

        /// <summary>
        /// Both ints cross by reference, so their values are copied back into the caller's
        /// variables after the call.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(111)]
        void getLicenseCookie(ref int keyA, ref int keyB);

        /// <summary>
        /// Takes two ints by value and returns an int.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(112)]
        int setLicenseCode(int Idx, int licData);

        /// <summary>
        /// width and height are 16-bit shorts, so they range from -32768 to 32767 and int values
        /// need a cast; for example, (short)1920 and (short)1080 both fit, but 40000 does not.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(113)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool renderToBitmap([MarshalAs(UnmanagedType.BStr)] string fileName, short width, short height, [MarshalAs(UnmanagedType.BStr)]string options);

        /// <summary>
        /// Takes the file name as a BSTR and returns a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(114)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool saveBackBufferToBitmap([MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Size uses shorts as in renderToBitmap, while framesPerSecond and duration are doubles
        /// (VT_R8), so fractional values such as 29.97 pass unchanged.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(115)]
        [return: MarshalAs(UnmanagedType.VariantBool)]
        bool renderToVideo([MarshalAs(UnmanagedType.BStr)] string fileName, short width, short height, double framesPerSecond, double duration, [MarshalAs(UnmanagedType.BStr)] string triggerName, [MarshalAs(UnmanagedType.BStr)] string options);

        /// <summary>
        /// Takes the same VARIANT-marshaled source as load, but returns the created object as
        /// IUnknown instead of a bool.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(116)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        object createVrml([MarshalAs(UnmanagedType.Struct)] object source);

        /// <summary>
        /// Properties: DispIds 1 to 14, 200 and 201, and the standard ids -525 (ReadyState), -501
        /// (BackColor, an OLE color), -514 (Enabled) and -515 (hWnd).
        /// </summary>
        [DispId(-525)]
        int ReadyState {
            // Get-only. DispId -525 is the standard ready-state id, whose values run from 0
            // (uninitialized) to 4 (complete).
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Each property below becomes a dispatch property get or put on its DispId; a get-only
        /// property has no put.
        /// </summary>
        [DispId(1)]
        string url {
            // Returns a BSTR; a null BSTR arrives as null.
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The assigned string is sent as a BSTR through a property put.
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// renderMode and navigationMode are plain strings in both directions.
        /// </summary>
        [DispId(2)]
        string renderMode {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Same string get and put pattern as renderMode, under DispId 3.
        /// </summary>
        [DispId(3)]
        string navigationMode {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A 16-bit integer (VT_I2), not a VARIANT_BOOL like gravity, so it carries a number rather
        /// than a C# bool.
        /// </summary>
        [DispId(4)]
        short headlight {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// A 32-bit float in both directions.
        /// </summary>
        [DispId(5)]
        float walkSpeed {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read and written as VARIANT_BOOL.
        /// </summary>
        [DispId(6)]
        bool animateAllViewpoints {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }

        /// <summary>
        /// The viewpoint is exchanged as a string.
        /// </summary>
        [DispId(7)]
        string viewpoint {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A property form, separate from the setDescription method (DispId 24).
        /// </summary>
        [DispId(8)]
        string description {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// A string property on DispId 9, distinct from getWorld (DispId 32), which returns an
        /// object.
        /// </summary>
        [DispId(9)]
        string world {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read and written as VARIANT_BOOL.
        /// </summary>
        [DispId(10)]
        bool collisionDetection {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }

        /// <summary>
        /// avatarHeight, collisionDistance and visibilityLimit are plain floats with no range set
        /// by this declaration.
        /// </summary>
        [DispId(11)]
        float avatarHeight {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Same float get and put as avatarHeight, under DispId 12.
        /// </summary>
        [DispId(12)]
        float collisionDistance {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Same float get and put as avatarHeight, under DispId 13.
        /// </summary>
        [DispId(13)]
        float visibilityLimit {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Read and written as VARIANT_BOOL.
        /// </summary>
        [DispId(14)]
        bool gravity {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }

        /// <summary>
        /// Get-only, so assigning to it does not compile.
        /// </summary>
        [DispId(200)]
        string version {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// A string property on DispId 201, readable and writable.
        /// </summary>
        [DispId(201)]
        string pelvarenUrl {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// An OLE color packs RGB as 0x00BBGGRR in the low three bytes, so pure red is 0x000000FF
        /// and pure blue is 0x00FF0000.
        /// </summary>
        [DispId(-501)]
        uint BackColor {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId -515 is the standard window-handle id; here the handle is typed as a 32-bit int.
        /// </summary>
        [DispId(-515)]
        int hWnd {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// DispId -514 is the standard enabled id; the value crosses as VARIANT_BOOL.
        /// </summary>
        [DispId(-514)]
        bool Enabled {
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.VariantBool)]
            get;
            [MethodImplAttribute(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
            [param: MarshalAs(UnmanagedType.VariantBool)]
            set;
        }

	}
}
