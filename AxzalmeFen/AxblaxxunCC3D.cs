/*
 * Hosts a COM control in Windows Forms by deriving from AxHost: the base constructor creates the
 * control from its class id, AttachInterfaces stores the control's typed interface in ocx, and
 * CreateSink connects an event multicaster to the control's event interface through a connection
 * point cookie that DetachSink later disconnects. Nearly every property and method checks ocx
 * first and throws InvalidActiveXStateException while it is null, otherwise forwarding arguments
 * and results unchanged, so callers must wait until the control is created and attached. BackColor
 * and Enabled instead fall back to the AxHost base values while the control is missing. Each
 * control event pairs a private delegate field, a public event with synchronized add and remove
 * accessors, and an internal Raise method that invokes the field when handlers exist.
 */
#pragma warning disable 1591

namespace AxzalmeFen {
    
    
    /// <summary>
    /// DefaultEvent makes OnSceneChanged the event a forms designer wires up when the control is
    /// double-clicked. The GUID in ClsidAttribute is the same one handed to the base constructor
    /// below, and both name the COM class to instantiate, so they must be changed together or the
    /// designer and the runtime would create different classes.
    /// </summary>
    [System.ComponentModel.DefaultEventAttribute("OnSceneChanged")]
    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{745c1516-e5bd-4d87-89d3-a9c826911215}")]
    public class AxblaxxunCC3D : System.Windows.Forms.AxHost {
        
        /// <summary>
        /// Typed interface to the live control; null until AttachInterfaces assigns it, and it
        /// stays null if that assignment fails. Every forwarding member below tests this field
        /// before use, and BackColor and Enabled use it to choose between the control's value and
        /// the host's own stored value.
        /// </summary>
        private zalmeFen.IevletroCC3D ocx;
        
        /// <summary>
        /// Sink object handed to the connection point in CreateSink; it is built with a reference
        /// back to this control. Nothing else in this class reads it, but keeping it in a field
        /// keeps it reachable for as long as the control holds the advise connection.
        /// </summary>
        private AxzalmeFen.AxblaxxunCC3DEventMulticaster eventMulticaster;
        
        /// <summary>
        /// Advise connection created in CreateSink and torn down in DetachSink. If its constructor
        /// threw, this field is never assigned, and DetachSink then depends on its catch block to
        /// absorb the resulting NullReferenceException from Disconnect.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;
        
        /// <summary>
        /// Backing store for the OnProgress event; null means no subscribers. The fields below
        /// follow the same scheme, one per event: the public event accessors combine handlers into
        /// the field and the matching internal Raise method reads it, so the field, the event and
        /// the Raise method must be renamed or retyped together.
        /// </summary>
        private AxzalmeFen.IblaxxunCC3DEvents_OnProgressEventHandler IblaxxunCC3DEvents_OnProgressEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEventHandler IblaxxunCC3DEvents_OnAvatarMoveEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEventHandler IblaxxunCC3DEvents_OnAvatarVisibleEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEventHandler IblaxxunCC3DEvents_OnAvatarLoadedEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEventHandler IblaxxunCC3DEvents_OnAvatarMouseClickEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEventHandler IblaxxunCC3DEvents_OnSceneDeleteEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEventHandler IblaxxunCC3DEvents_OnSceneNewEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEventHandler IblaxxunCC3DEvents_OnReconnectEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnConnectEventHandler IblaxxunCC3DEvents_OnConnectEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEventHandler IblaxxunCC3DEvents_OnPrivateTextEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEventHandler IblaxxunCC3DEvents_OnPrivateEventEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnErrorEventHandler IblaxxunCC3DEvents_OnErrorEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEventHandler IblaxxunCC3DEvents_OnSharedEventEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnTextEventHandler IblaxxunCC3DEvents_OnTextEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEventHandler IblaxxunCC3DEvents_OnGroupLeaveEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEventHandler IblaxxunCC3DEvents_OnGroupJoinEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEventHandler IblaxxunCC3DEvents_OnAvatarDeleteEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEventHandler IblaxxunCC3DEvents_OnAvatarNewEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEventHandler IblaxxunCC3DEvents_OnFieldChangedEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnEventEventHandler IblaxxunCC3DEvents_OnEventEvent;
        
        private AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEventHandler IblaxxunCC3DEvents_OnSceneChangedEvent;
        
        /// <summary>
        /// Backing store for ReadyStateChange; unlike the control-specific fields it uses the plain
        /// System.EventHandler type, so its Raise method takes a System.EventArgs rather than a
        /// dedicated event-args class.
        /// </summary>
        private System.EventHandler AxHost_ReadyStateChange;
        
        /// <summary>
        /// Passes the class id string to AxHost, which uses it to create the COM object; no
        /// interface is attached yet, so ocx is still null when this constructor returns and any
        /// forwarding member called now throws.
        /// </summary>
        public AxblaxxunCC3D() : 
                base("745c1516-e5bd-4d87-89d3-a9c826911215") {
            // Registers AboutBox with the host's about-box support, so a designer or host can show
            // the control's about dialog; because AboutBox itself checks ocx, asking for it before
            // the control exists raises InvalidActiveXStateException rather than doing nothing.
            this.SetAboutBoxDelegate(new System.Windows.Forms.AxHost.AboutBoxDelegate(this.AboutBox));
        }
        
        /// <summary>
        /// Hidden keeps the designer from writing this value into generated initialization code,
        /// which matters here because the getter throws whenever the control is not attached. The
        /// DispId records the member's dispatch id on the control's interface.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(-525)]
        public virtual int ReadyState {
            // Read-only: there is no setter, so the value is whatever the control reports on each
            // read; the wrapper caches nothing.
            get {
                // Guard repeated in every forwarding member: calling before the control is
                // attached surfaces as InvalidActiveXStateException carrying the member name and
                // whether it was a get, a set or a method call, instead of a
                // NullReferenceException from the interface call.
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ReadyState", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ReadyState;
            }
        }
        
        /// <summary>
        /// String property forwarded in both directions; the wrapper neither validates nor stores
        /// the value, so a read after a write returns whatever the control now reports, which need
        /// not equal the string assigned.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        public virtual string url {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("url", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.url;
            }
            // Set and get use different ActiveXInvokeKind values in their exceptions, which lets a
            // caller tell from the exception alone whether a read or a write was attempted too
            // early.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("url", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.url = value;
            }
        }
        
        /// <summary>
        /// Forwarded unchanged like url; any string, including null or an empty one, reaches the
        /// control, and how it treats unknown values is decided there, not here.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string renderMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("renderMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.renderMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("renderMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.renderMode = value;
            }
        }
        
        /// <summary>
        /// Same forwarding pattern as renderMode; accepted values are defined by the control, and
        /// the wrapper performs no mapping or checking of the string.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string navigationMode {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("navigationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.navigationMode;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("navigationMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.navigationMode = value;
            }
        }
        
        /// <summary>
        /// Typed as short because the control's interface declares it so; an int value must be cast
        /// explicitly before assignment, and the wrapper adds no range check on top of that.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual short headlight {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("headlight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.headlight;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("headlight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.headlight = value;
            }
        }
        
        /// <summary>
        /// Single-precision value forwarded unchanged; negative, zero, NaN or infinite values are
        /// not filtered out here and go straight to the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual float walkSpeed {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("walkSpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.walkSpeed;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("walkSpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.walkSpeed = value;
            }
        }
        
        /// <summary>
        /// Boolean switch forwarded as-is; the setter does not compare against the current value,
        /// so assigning the same value again still makes a call into the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool animateAllViewpoints {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("animateAllViewpoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.animateAllViewpoints;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("animateAllViewpoints", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.animateAllViewpoints = value;
            }
        }
        
        /// <summary>
        /// String name forwarded in both directions; reading it back gives the control's current
        /// value, which may differ from the string last assigned if the control changes it on its
        /// own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string viewpoint {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("viewpoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.viewpoint;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("viewpoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.viewpoint = value;
            }
        }
        
        /// <summary>
        /// Forwarded string property; setDescription further down passes a description to the
        /// control through a separate method, and the wrapper keeps no value of its own that ties
        /// the two together.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string description {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("description", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.description;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("description", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.description = value;
            }
        }
        
        /// <summary>
        /// Forwarded string property; getWorld and getWorldURL are separate methods on the same
        /// control and are not derived from this value by the wrapper.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string world {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("world", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.world;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("world", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.world = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded unchanged on both get and set, with the same not-attached guard as
        /// every other control property.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(10)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool collisionDetection {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("collisionDetection", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.collisionDetection;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("collisionDetection", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.collisionDetection = value;
            }
        }
        
        /// <summary>
        /// Float forwarded without conversion; the wrapper adds no unit handling or bounds, so zero
        /// or negative heights reach the control unchanged.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual float avatarHeight {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("avatarHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.avatarHeight;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("avatarHeight", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.avatarHeight = value;
            }
        }
        
        /// <summary>
        /// Float forwarded without checks; like avatarHeight, any value including zero or negative
        /// passes straight through to the control.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual float collisionDistance {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("collisionDistance", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.collisionDistance;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("collisionDistance", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.collisionDistance = value;
            }
        }
        
        /// <summary>
        /// Float forwarded unchanged; the wrapper gives no meaning to special values such as zero,
        /// so whatever the control does with them is the control's own behaviour.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual float visibilityLimit {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("visibilityLimit", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.visibilityLimit;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("visibilityLimit", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.visibilityLimit = value;
            }
        }
        
        /// <summary>
        /// Boolean forwarded on get and set, guarded in the same way as the other properties.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool gravity {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("gravity", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.gravity;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("gravity", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.gravity = value;
            }
        }
        
        /// <summary>
        /// Read-only string from the control; getVersion below is a separate method call and the
        /// wrapper does not check that the two report the same thing.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(200)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string version {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("version", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.version;
            }
        }
        
        /// <summary>
        /// Read-write string forwarded unchanged under its own dispatch id; the wrapper attaches no
        /// meaning to the value beyond passing it through.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(201)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual string pelvarenUrl {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("pelvarenUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.pelvarenUrl;
            }
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("pelvarenUrl", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.pelvarenUrl = value;
            }
        }
        
        /// <summary>
        /// Overrides Control.BackColor and, unlike the other properties, never throws when the
        /// control is missing. ComAliasName records that the COM side holds the color as an
        /// unsigned 32-bit value, which the helper calls below convert to and from
        /// System.Drawing.Color. Browsable(true) keeps it in the property grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(-501)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("System.UInt32")]
        [System.ComponentModel.BrowsableAttribute(true)]
        public override System.Drawing.Color BackColor {
            get {
                // The control's color is used only when the control is attached and PropsValid, an
                // AxHost method, reports that its properties may be read; otherwise the host's own
                // stored color is returned, so the getter works at design time and during
                // creation.
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    // GetColorFromOleColor is the AxHost helper that turns the control's 32-bit
                    // OLE color value into a Color.
                    return GetColorFromOleColor(this.ocx.BackColor);
                }
                return base.BackColor;
            }
            set {
                // The host's copy is updated first and unconditionally, so the fallback branch of
                // the getter returns the new color even when the control is not attached.
                base.BackColor = value;
                // Only the host side changes while ocx is null; this setter makes no attempt to
                // push the stored color to the control once it attaches. Unlike the getter, it
                // does not consult PropsValid before writing to the control.
                if ((this.ocx != null)) {
                    this.ocx.BackColor = GetOleColorFromColor(value);
                }
            }
        }
        
        /// <summary>
        /// Browsable(false) hides this from the property grid; ComAliasName marks the COM type as a
        /// 32-bit signed integer. The value comes from the control and is separate, as far as this
        /// class is concerned, from the Handle property inherited from Control.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(false)]
        [System.Runtime.InteropServices.ComAliasNameAttribute("System.Int32")]
        [System.Runtime.InteropServices.DispIdAttribute(-515)]
        public virtual int hWnd {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.hWnd;
            }
            // The setter forwards whatever integer it is given; no handle validation happens in
            // the wrapper.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("hWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.hWnd = value;
            }
        }
        
        /// <summary>
        /// Overrides Control.Enabled with the same fallback scheme as BackColor: never throws when
        /// the control is missing, reads from the control only when attached and PropsValid is
        /// true, and otherwise uses the host's value.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.BrowsableAttribute(true)]
        [System.Runtime.InteropServices.DispIdAttribute(-514)]
        public override bool Enabled {
            get {
                if (((this.ocx != null) 
                            && this.PropsValid())) {
                    return this.ocx.Enabled;
                }
                return base.Enabled;
            }
            set {
                // The base value is set before the control's, so the host-side enabled state and
                // the fallback read stay current even while ocx is null.
                base.Enabled = value;
                if ((this.ocx != null)) {
                    this.ocx.Enabled = value;
                }
            }
        }
        
        /// <summary>
        /// Custom accessors around a private delegate field. Delegate.Combine with a null field
        /// simply returns the new handler, so the first subscription needs no special case;
        /// subscribing the same handler twice makes it run twice per raise. Delegate.Remove drops
        /// the last matching occurrence, does nothing for a handler never added, and returns null
        /// once the last handler is gone, which is the state the Raise method tests for.
        /// </summary>
        public event AxzalmeFen.IblaxxunCC3DEvents_OnProgressEventHandler OnProgress {
            // Synchronized on an instance method locks on this object, so every add and remove
            // accessor in this class shares one lock, along with any outside code that locks on
            // the control; the Raise methods take no lock.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnProgressEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnProgressEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnProgressEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnProgressEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnProgressEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnProgressEvent, value)));
            }
        }
        
        /// <summary>
        /// Same accessor scheme as OnProgress; the event-args object a subscriber receives is
        /// exactly the one passed to RaiseOnOnAvatarMove.
        /// </summary>
        public event AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEventHandler OnAvatarMove {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnAvatarMoveEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnAvatarMoveEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnAvatarMoveEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnAvatarMoveEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEventHandler OnAvatarVisible {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnAvatarVisibleEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnAvatarVisibleEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnAvatarVisibleEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnAvatarVisibleEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEventHandler OnAvatarLoaded {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnAvatarLoadedEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnAvatarLoadedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnAvatarLoadedEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnAvatarLoadedEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEventHandler OnAvatarMouseClick {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnAvatarMouseClickEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnAvatarMouseClickEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnAvatarMouseClickEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnAvatarMouseClickEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEventHandler OnSceneDelete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnSceneDeleteEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnSceneDeleteEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnSceneDeleteEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnSceneDeleteEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEventHandler OnSceneNew {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnSceneNewEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnSceneNewEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnSceneNewEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnSceneNewEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEventHandler OnReconnect {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnReconnectEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnReconnectEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnReconnectEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnReconnectEvent, value)));
            }
        }
        
        /// <summary>
        /// Same scheme; OnConnect and OnReconnect use separate fields, so subscribing to one does
        /// not deliver the other.
        /// </summary>
        public event AxzalmeFen.IblaxxunCC3DEvents_OnConnectEventHandler OnConnect {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnConnectEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnConnectEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnConnectEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnConnectEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnConnectEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnConnectEvent, value)));
            }
        }
        
        /// <summary>
        /// Same scheme; OnPrivateText and OnText have separate delegate fields and separate Raise
        /// methods.
        /// </summary>
        public event AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEventHandler OnPrivateText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnPrivateTextEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnPrivateTextEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnPrivateTextEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnPrivateTextEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEventHandler OnPrivateEvent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnPrivateEventEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnPrivateEventEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnPrivateEventEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnPrivateEventEvent, value)));
            }
        }
        
        /// <summary>
        /// Same scheme; the wrapper itself never raises this event for its own failures, such as
        /// the InvalidActiveXStateException thrown by the guards, which reach the caller directly.
        /// </summary>
        public event AxzalmeFen.IblaxxunCC3DEvents_OnErrorEventHandler OnError {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnErrorEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnErrorEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnErrorEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnErrorEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnErrorEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnErrorEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEventHandler OnSharedEvent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnSharedEventEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnSharedEventEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnSharedEventEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnSharedEventEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnTextEventHandler OnText {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnTextEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnTextEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnTextEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnTextEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnTextEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnTextEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEventHandler OnGroupLeave {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnGroupLeaveEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnGroupLeaveEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnGroupLeaveEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnGroupLeaveEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEventHandler OnGroupJoin {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnGroupJoinEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnGroupJoinEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnGroupJoinEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnGroupJoinEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEventHandler OnAvatarDelete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnAvatarDeleteEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnAvatarDeleteEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnAvatarDeleteEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnAvatarDeleteEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEventHandler OnAvatarNew {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnAvatarNewEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnAvatarNewEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnAvatarNewEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnAvatarNewEvent, value)));
            }
        }
        
        public event AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEventHandler OnFieldChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnFieldChangedEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnFieldChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnFieldChangedEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnFieldChangedEvent, value)));
            }
        }
        
        /// <summary>
        /// Same scheme; OnEvent, OnSharedEvent and OnPrivateEvent each have their own field and
        /// Raise method and are independent of each other.
        /// </summary>
        public event AxzalmeFen.IblaxxunCC3DEvents_OnEventEventHandler OnEvent {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnEventEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnEventEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnEventEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnEventEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnEventEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnEventEvent, value)));
            }
        }
        
        /// <summary>
        /// Same scheme; this is the event named by DefaultEventAttribute on the class, so the
        /// designer attaches new handlers here by default.
        /// </summary>
        public event AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEventHandler OnSceneChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.IblaxxunCC3DEvents_OnSceneChangedEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEventHandler)(System.Delegate.Combine(this.IblaxxunCC3DEvents_OnSceneChangedEvent, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.IblaxxunCC3DEvents_OnSceneChangedEvent = ((AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEventHandler)(System.Delegate.Remove(this.IblaxxunCC3DEvents_OnSceneChangedEvent, value)));
            }
        }
        
        /// <summary>
        /// Same synchronized Combine and Remove scheme, but the handler type is System.EventHandler
        /// and the backing field is AxHost_ReadyStateChange, raised by RaiseOnReadyStateChange with
        /// a plain EventArgs.
        /// </summary>
        public event System.EventHandler ReadyStateChange {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.AxHost_ReadyStateChange = ((System.EventHandler)(System.Delegate.Combine(this.AxHost_ReadyStateChange, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.AxHost_ReadyStateChange = ((System.EventHandler)(System.Delegate.Remove(this.AxHost_ReadyStateChange, value)));
            }
        }
        
        /// <summary>
        /// Registered with the host in the constructor; shows the control's about box, and throws
        /// through the usual guard if the control is not attached.
        /// </summary>
        public virtual void AboutBox() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("AboutBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.AboutBox();
        }
        
        /// <summary>
        /// Passes an arbitrary object and returns the control's result typed as object; callers
        /// must cast it themselves, and a failing cast happens in the caller, not here.
        /// </summary>
        public virtual object createVrml(object source) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("createVrml", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.createVrml(source);
        }
        
        /// <summary>
        /// Width and height are short because the interface declares them so; frame rate and
        /// duration go through as doubles. The bool result is the control's report, returned
        /// without interpretation.
        /// </summary>
        public virtual bool renderToVideo(string fileName, short width, short height, double framesPerSecond, double duration, string triggerName, string options) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("renderToVideo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.renderToVideo(fileName, width, height, framesPerSecond, duration, triggerName, options);
        }
        
        /// <summary>
        /// Returns the control's bool result directly; the wrapper neither checks the file name nor
        /// creates folders.
        /// </summary>
        public virtual bool saveBackBufferToBitmap(string fileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("saveBackBufferToBitmap", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.saveBackBufferToBitmap(fileName);
        }
        
        /// <summary>
        /// Shorter variant of the bitmap calls that also takes a size and an options string; all
        /// four arguments go through unchanged.
        /// </summary>
        public virtual bool renderToBitmap(string fileName, short width, short height, string options) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("renderToBitmap", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.renderToBitmap(fileName, width, height, options);
        }
        
        /// <summary>
        /// Returns the control's int result as-is; the wrapper gives no meaning to either argument
        /// or the return value.
        /// </summary>
        public virtual int setLicenseCode(int idx, int licData) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setLicenseCode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setLicenseCode(idx, licData);
        }
        
        /// <summary>
        /// Both arguments are ref, so the caller must initialise them; values the control writes
        /// are copied back into the caller's variables when the call returns.
        /// </summary>
        public virtual void getLicenseCookie(ref int keyA, ref int keyB) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getLicenseCookie", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.getLicenseCookie(ref keyA, ref keyB);
        }
        
        /// <summary>
        /// Extended counterpart of saveWorld with a start node object and an options string; the
        /// two methods are independent calls into the control.
        /// </summary>
        public virtual bool saveWorld2(string fileName, object startNode, string options) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("saveWorld2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.saveWorld2(fileName, startNode, options);
        }
        
        /// <summary>
        /// Forwards both strings unchanged; the bool result comes from the control.
        /// </summary>
        public virtual bool groupChat(string code, string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("groupChat", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.groupChat(code, name);
        }
        
        /// <summary>
        /// Argument order is nickname then text, the reverse of sendPrivateText, so swapping the
        /// call between the two requires reordering the arguments.
        /// </summary>
        public virtual bool speakText(string nickname, string text) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("speakText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.speakText(nickname, text);
        }
        
        public virtual bool setObjectAttribute(string @object, string attribute, string value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setObjectAttribute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setObjectAttribute(@object, attribute, value);
        }
        
        /// <summary>
        /// Request form of the attribute calls; the wrapper returns the control's bool and does not
        /// wait for or deliver any reply itself.
        /// </summary>
        public virtual bool requestObjectAttribute(string @object, string attribute) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("requestObjectAttribute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.requestObjectAttribute(@object, attribute);
        }
        
        /// <summary>
        /// Returns the control's string for the given key unchanged; a missing key yields whatever
        /// the control returns.
        /// </summary>
        public virtual string getProfile(string key) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getProfile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getProfile(key);
        }
        
        /// <summary>
        /// Reads the control's own last-error text; it reports nothing about
        /// InvalidActiveXStateException, which the wrapper throws before any call is made.
        /// </summary>
        public virtual string getLastError() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getLastError", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getLastError();
        }
        
        /// <summary>
        /// Returns the string the control reports, with no path normalisation in the wrapper.
        /// </summary>
        public virtual string getInstallDir() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getInstallDir", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getInstallDir();
        }
        
        /// <summary>
        /// Bool result from the control, returned without caching.
        /// </summary>
        public virtual bool isVoiceCapable(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("isVoiceCapable", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.isVoiceCapable(name);
        }
        
        /// <summary>
        /// Name kept as the control's interface spells it; renaming it here would break callers
        /// without changing what the control exposes.
        /// </summary>
        public virtual bool setMicrofone(bool state) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setMicrofone", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setMicrofone(state);
        }
        
        /// <summary>
        /// Returns the control's string directly; it may be empty or null depending on the
        /// control's state.
        /// </summary>
        public virtual string getMyNickname() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getMyNickname", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getMyNickname();
        }
        
        /// <summary>
        /// Forwards the nickname and returns the control's string unchanged.
        /// </summary>
        public virtual string getAvatarType(string nickname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getAvatarType", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getAvatarType(nickname);
        }
        
        /// <summary>
        /// Passes both flags through; the meaning of voiceOnly is decided by the control.
        /// </summary>
        public virtual bool ignoreAvatar(string nickname, bool voiceOnly) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ignoreAvatar", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ignoreAvatar(nickname, voiceOnly);
        }
        
        /// <summary>
        /// Takes the code as a string and returns the control's text for it unchanged.
        /// </summary>
        public virtual string getErrorMessage(string code) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getErrorMessage", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getErrorMessage(code);
        }
        
        /// <summary>
        /// Three values forwarded in order; the wrapper gives no meaning to id or code.
        /// </summary>
        public virtual bool request(int id, int code, string identifier) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("request", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.request(id, code, identifier);
        }
        
        /// <summary>
        /// Returns the control's bool for the request; the wrapper does not wait for the scene to
        /// load.
        /// </summary>
        public virtual bool requestOpenScene(string url) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("requestOpenScene", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.requestOpenScene(url);
        }
        
        /// <summary>
        /// Nickname forwarded unchanged; the bool result is the control's.
        /// </summary>
        public virtual bool beamTo(string nickname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("beamTo", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.beamTo(nickname);
        }
        
        /// <summary>
        /// The integer type and string value pass through unchanged; replies, if any, would arrive
        /// through the events above rather than as a return value.
        /// </summary>
        public virtual bool sendSharedEvent(int type, string value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("sendSharedEvent", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.sendSharedEvent(type, value);
        }
        
        /// <summary>
        /// Forwards both strings; the argument order is code then nickname.
        /// </summary>
        public virtual bool privateChat(string code, string nickname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("privateChat", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.privateChat(code, nickname);
        }
        
        /// <summary>
        /// Text first and nickname second; compare speakText, which takes them the other way round.
        /// </summary>
        public virtual bool sendPrivateText(string text, string nickname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("sendPrivateText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.sendPrivateText(text, nickname);
        }
        
        /// <summary>
        /// Three strings forwarded in the declared order: text, group name, nickname.
        /// </summary>
        public virtual bool sendText(string text, string groupname, string nickname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("sendText", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.sendText(text, groupname, nickname);
        }
        
        /// <summary>
        /// The integer flags are passed as-is; any bit meanings are defined by the control.
        /// subscribe below takes the same kind of argument.
        /// </summary>
        public virtual bool unsubscribe(int flags) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("unsubscribe", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.unsubscribe(flags);
        }
        
        /// <summary>
        /// Counterpart of unsubscribe; the wrapper keeps no record of what is subscribed, so
        /// calling either one repeatedly simply repeats the call into the control.
        /// </summary>
        public virtual bool subscribe(int flags) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("subscribe", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.subscribe(flags);
        }
        
        /// <summary>
        /// Source is typed object so the control can accept several kinds of input; no type check
        /// happens in the wrapper.
        /// </summary>
        public virtual bool load(object source) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("load", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.load(source);
        }
        
        /// <summary>
        /// Returns a bool, whereas createVrmlFromString further down returns an object; the two are
        /// separate calls into the control.
        /// </summary>
        public virtual bool addVrmlFromString(string vrmlSyntax) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("addVrmlFromString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.addVrmlFromString(vrmlSyntax);
        }
        
        /// <summary>
        /// Removal counterpart of addFieldScriptObserver; the three strings should match those used
        /// when adding, since the wrapper tracks no registrations.
        /// </summary>
        public virtual bool removeFieldScriptObserver(string node, string field, string scriptmethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("removeFieldScriptObserver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.removeFieldScriptObserver(node, field, scriptmethod);
        }
        
        /// <summary>
        /// Registers by node, field and script method name; nothing in the wrapper stores or
        /// deduplicates these registrations.
        /// </summary>
        public virtual bool addFieldScriptObserver(string node, string field, string scriptmethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("addFieldScriptObserver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.addFieldScriptObserver(node, field, scriptmethod);
        }
        
        /// <summary>
        /// Removal counterpart of addBrowserScriptObserver with the same method-name string.
        /// </summary>
        public virtual void removeBrowserScriptObserver(string scriptmethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("removeBrowserScriptObserver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.removeBrowserScriptObserver(scriptmethod);
        }
        
        /// <summary>
        /// Void call; any failure inside the control is not reported through a return value here.
        /// </summary>
        public virtual void addBrowserScriptObserver(string scriptmethod) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("addBrowserScriptObserver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.addBrowserScriptObserver(scriptmethod);
        }
        
        public virtual string getNodeField(string node, string @event) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getNodeField", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getNodeField(node, @event);
        }
        
        /// <summary>
        /// Set counterpart of getNodeField; values travel as strings in both directions, so
        /// formatting and parsing are the caller's job.
        /// </summary>
        public virtual bool setNodeField(string node, string @event, string value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setNodeField", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setNodeField(node, @event, value);
        }
        
        /// <summary>
        /// Returns the control's object untyped; callers cast it to whatever interface they expect.
        /// </summary>
        public virtual object createVoiceChatObject() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("createVoiceChatObject", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.createVoiceChatObject();
        }
        
        /// <summary>
        /// Forwards the string unchanged; void, so no result is reported.
        /// </summary>
        public virtual void setUI_URL(string ui_url) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setUI_URL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setUI_URL(ui_url);
        }
        
        /// <summary>
        /// Integer option in, integer result out, both passed straight through.
        /// </summary>
        public virtual int getCap(int option) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getCap", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getCap(option);
        }
        
        /// <summary>
        /// Get counterpart of setOption; both use strings for the option name and the value.
        /// </summary>
        public virtual string getOption(string option) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getOption(option);
        }
        
        /// <summary>
        /// Returns the control's bool result for the assignment.
        /// </summary>
        public virtual bool setOption(string option, string value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setOption", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setOption(option, value);
        }
        
        /// <summary>
        /// Exposed as a method pair rather than a property, so designers and data binding do not
        /// see it.
        /// </summary>
        public virtual bool getNavigationPanel() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getNavigationPanel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getNavigationPanel();
        }
        
        /// <summary>
        /// Set half of the navigation panel pair; void, with no confirmation returned.
        /// </summary>
        public virtual void setNavigationPanel(bool mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setNavigationPanel", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setNavigationPanel(mode);
        }
        
        /// <summary>
        /// Looks an object up by integer id and returns it untyped.
        /// </summary>
        public virtual object getObject(int objectId) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getObject", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getObject(objectId);
        }
        
        /// <summary>
        /// String-based read of a node's event out; getEventOut further down returns an object
        /// instead of a string.
        /// </summary>
        public virtual string getNodeEventOut(string nodeName, string eventOutName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getNodeEventOut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getNodeEventOut(nodeName, eventOutName);
        }
        
        /// <summary>
        /// String-based write of a node's event in; the bool result is the control's.
        /// </summary>
        public virtual bool setNodeEventIn(string nodeName, string eventInName, string value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setNodeEventIn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setNodeEventIn(nodeName, eventInName, value);
        }
        
        /// <summary>
        /// Node object, three float reference coordinates and an integer mode, all forwarded in
        /// order.
        /// </summary>
        public virtual bool setViewpointFollow(object node, float refX, float refY, float refZ, int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setViewpointFollow", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setViewpointFollow(node, refX, refY, refZ, mode);
        }
        
        /// <summary>
        /// Get half of a pair with setMyAvatarURL.
        /// </summary>
        public virtual string getMyAvatarURL() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getMyAvatarURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getMyAvatarURL();
        }
        
        /// <summary>
        /// Void, so the wrapper cannot report whether the new avatar URL was accepted.
        /// </summary>
        public virtual void setMyAvatarURL(string url) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setMyAvatarURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setMyAvatarURL(url);
        }
        
        /// <summary>
        /// Returns the avatar node untyped; it is the kind of value setMyAvatarNode accepts.
        /// </summary>
        public virtual object getMyAvatarNode() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getMyAvatarNode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getMyAvatarNode();
        }
        
        /// <summary>
        /// Node is typed object; any check that it is a valid node happens in the control.
        /// </summary>
        public virtual void setMyAvatarNode(object node) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setMyAvatarNode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setMyAvatarNode(node);
        }
        
        /// <summary>
        /// Start node, then start and end points as three floats each, then an integer mode; the
        /// result is returned untyped.
        /// </summary>
        public virtual object computeRayHit(object startNode, float startx, float starty, float startz, float endx, float endy, float endz, int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("computeRayHit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.computeRayHit(startNode, startx, starty, startz, endx, endy, endz, mode);
        }
        
        /// <summary>
        /// Get half of the third-person view pair; a method, not a property.
        /// </summary>
        public virtual bool getThirdPersonView() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getThirdPersonView", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getThirdPersonView();
        }
        
        /// <summary>
        /// Set half of the pair; void.
        /// </summary>
        public virtual void setThirdPersonView(bool mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setThirdPersonView", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setThirdPersonView(mode);
        }
        
        /// <summary>
        /// Returns the control's integer unchanged; the wrapper does not compare it with anything.
        /// </summary>
        public virtual int getInterfaceVersion() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getInterfaceVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getInterfaceVersion();
        }
        
        /// <summary>
        /// Extended form of setting a URL with an integer last-modified value and a mode, both
        /// forwarded unchanged.
        /// </summary>
        public virtual void setUrl2(string url, int lastModified, int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setUrl2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setUrl2(url, lastModified, mode);
        }
        
        /// <summary>
        /// Six ref floats receive the box; callers must initialise them, and they are copied back
        /// after the call. The bool result is returned alongside; the wrapper does not reset the
        /// refs when it is false.
        /// </summary>
        public virtual bool getNodeBoundingBox(object node, int mode, ref float xmin, ref float ymin, ref float zmin, ref float xmax, ref float ymax, ref float zmax) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getNodeBoundingBox", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getNodeBoundingBox(node, mode, ref xmin, ref ymin, ref zmin, ref xmax, ref ymax, ref zmax);
        }
        
        /// <summary>
        /// Seven ref floats receive position and orientation while mode is passed by value; void,
        /// so success is not signalled.
        /// </summary>
        public virtual void getViewpointByValue(ref float positionX, ref float positionY, ref float positionZ, ref float orientationX, ref float orientationY, ref float orientationZ, ref float orientationAngle, int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getViewpointByValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.getViewpointByValue(ref positionX, ref positionY, ref positionZ, ref orientationX, ref orientationY, ref orientationZ, ref orientationAngle, mode);
        }
        
        /// <summary>
        /// Same parameter order as getViewpointByValue but all by value, so numbers read there can
        /// be passed back here in the same positions.
        /// </summary>
        public virtual void setViewpointByValue(float positionX, float positionY, float positionZ, float orientationX, float orientationY, float orientationZ, float orientationAngle, int mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setViewpointByValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setViewpointByValue(positionX, positionY, positionZ, orientationX, orientationY, orientationZ, orientationAngle, mode);
        }
        
        /// <summary>
        /// Message forwarded as-is; void.
        /// </summary>
        public virtual void print(string message) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("print", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.print(message);
        }
        
        /// <summary>
        /// Extended form of onUrlNotify that adds last-modified and size integers; the two are
        /// separate calls into the control.
        /// </summary>
        public virtual void onUrlNotify2(string url, string mimeType, int lastModified, int size, string fileName, int reason) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("onUrlNotify2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.onUrlNotify2(url, mimeType, lastModified, size, fileName, reason);
        }
        
        /// <summary>
        /// Extended form of loadURLfromFile with last-modified and size integers; the bool result
        /// is the control's.
        /// </summary>
        public virtual bool loadURLfromFile2(string url, string mimeType, int lastModified, int size, string fileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("loadURLfromFile2", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.loadURLfromFile2(url, mimeType, lastModified, size, fileName);
        }
        
        /// <summary>
        /// File name forwarded unchanged; void.
        /// </summary>
        public virtual void playSound(string soundFilename) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("playSound", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.playSound(soundFilename);
        }
        
        /// <summary>
        /// Integer flags passed through; void.
        /// </summary>
        public virtual void openPreferences(int flags) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("openPreferences", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.openPreferences(flags);
        }
        
        /// <summary>
        /// Set half of a pair with getUiMode; values are the control's own integers.
        /// </summary>
        public virtual void setUiMode(int newMode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setUiMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setUiMode(newMode);
        }
        
        /// <summary>
        /// Returns the control's current mode integer.
        /// </summary>
        public virtual int getUiMode() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getUiMode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getUiMode();
        }
        
        /// <summary>
        /// The handle is passed as an int; the wrapper does not check that it names a window.
        /// </summary>
        public virtual bool setObserverWnd(int hwndHandle) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setObserverWnd", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setObserverWnd(hwndHandle);
        }
        
        /// <summary>
        /// Shorter form of onUrlNotify2 without the last-modified and size values.
        /// </summary>
        public virtual void onUrlNotify(string url, string mimeType, string fileName, int reason) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("onUrlNotify", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.onUrlNotify(url, mimeType, fileName, reason);
        }
        
        /// <summary>
        /// Shorter form of loadURLfromFile2; the three strings are passed in order.
        /// </summary>
        public virtual bool loadURLfromFile(string url, string mimeType, string fileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("loadURLfromFile", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.loadURLfromFile(url, mimeType, fileName);
        }
        
        /// <summary>
        /// Observer object and integer flags forwarded; the wrapper keeps no reference to the
        /// observer itself.
        /// </summary>
        public virtual bool setObserver(object observer, int flags) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setObserver", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setObserver(observer, flags);
        }
        
        /// <summary>
        /// Node is typed object; the bool result reports the control's outcome.
        /// </summary>
        public virtual bool removeNode(object node) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("removeNode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.removeNode(node);
        }
        
        /// <summary>
        /// Bool mode in, bool result out, both passed through.
        /// </summary>
        public virtual bool setFullscreen(bool mode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setFullscreen", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setFullscreen(mode);
        }
        
        /// <summary>
        /// Name forwarded; void.
        /// </summary>
        public virtual void saveViewpoint(string viewpointName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("saveViewpoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.saveViewpoint(viewpointName);
        }
        
        /// <summary>
        /// Single-argument save; saveWorld2 is the extended call with a start node and options.
        /// </summary>
        public virtual bool saveWorld(string fileName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("saveWorld", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.saveWorld(fileName);
        }
        
        /// <summary>
        /// Returns the control's string unchanged.
        /// </summary>
        public virtual string getControlPathname() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getControlPathname", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getControlPathname();
        }
        
        /// <summary>
        /// Returns an untyped object; getNodeEventOut and setNodeEventIn are the string-based
        /// calls.
        /// </summary>
        public virtual object getEventIn(string eventInName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getEventIn", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getEventIn(eventInName);
        }
        
        /// <summary>
        /// Same as getEventIn but for event outs, returned untyped.
        /// </summary>
        public virtual object getEventOut(string eventOutName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getEventOut", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getEventOut(eventOutName);
        }
        
        /// <summary>
        /// Get half of a pair with setNodeName; node is typed object.
        /// </summary>
        public virtual string getNodeName(object node) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getNodeName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getNodeName(node);
        }
        
        /// <summary>
        /// Void setter for a node's name; success is not reported.
        /// </summary>
        public virtual void setNodeName(object node, string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setNodeName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setNodeName(node, name);
        }
        
        /// <summary>
        /// Queries the control on every call; the wrapper does not cache or track load state.
        /// </summary>
        public virtual bool isSceneLoaded() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("isSceneLoaded", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.isSceneLoaded();
        }
        
        /// <summary>
        /// Returns the control's integer result; the interval is passed unchanged, zero or negative
        /// included.
        /// </summary>
        public virtual int setTimerInterval(int interval) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setTimerInterval", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.setTimerInterval(interval);
        }
        
        /// <summary>
        /// Declared before beginUpdate but not tied to it: the wrapper counts nothing and enforces
        /// no pairing. If code between the two calls throws, including the not-attached guard, only
        /// the caller (for example with try/finally) can make sure endUpdate still runs.
        /// </summary>
        public virtual void endUpdate() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("endUpdate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.endUpdate();
        }
        
        /// <summary>
        /// Opens the bracketed sequence closed by endUpdate; the wrapper forwards the call without
        /// tracking nesting.
        /// </summary>
        public virtual void beginUpdate() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("beginUpdate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.beginUpdate();
        }
        
        /// <summary>
        /// Returns the world untyped; the world property and getWorldURL are separate calls.
        /// </summary>
        public virtual object getWorld() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getWorld", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getWorld();
        }
        
        /// <summary>
        /// Accepts an object, typically one created by createNode; the wrapper does not check its
        /// type.
        /// </summary>
        public virtual void addNode(object node) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("addNode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.addNode(node);
        }
        
        /// <summary>
        /// Returns the new node untyped; the class name string goes to the control unchanged.
        /// </summary>
        public virtual object createNode(string nodeclass) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("createNode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.createNode(nodeclass);
        }
        
        /// <summary>
        /// Mirror of addRoute with the same four arguments in the same order.
        /// </summary>
        public virtual void deleteRoute(object fromNode, string fromEventOut, object toNode, string toEventIn) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("deleteRoute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.deleteRoute(fromNode, fromEventOut, toNode, toEventIn);
        }
        
        /// <summary>
        /// Source node and event out, then target node and event in; the nodes are typed object and
        /// the names are strings.
        /// </summary>
        public virtual void addRoute(object fromNode, string fromEventOut, object toNode, string toEventIn) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("addRoute", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.addRoute(fromNode, fromEventOut, toNode, toEventIn);
        }
        
        /// <summary>
        /// Looks a node up by name and returns it untyped; a missing name yields whatever the
        /// control returns.
        /// </summary>
        public virtual object getNode(string name) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getNode", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getNode(name);
        }
        
        public virtual void createVrmlFromURL(string url, object node, string @event) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("createVrmlFromURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.createVrmlFromURL(url, node, @event);
        }
        
        /// <summary>
        /// Returns an object, unlike addVrmlFromString which returns a bool.
        /// </summary>
        public virtual object createVrmlFromString(string vrmlSyntax) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("createVrmlFromString", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.createVrmlFromString(vrmlSyntax);
        }
        
        /// <summary>
        /// Method counterpart to the description property; both forward to the control.
        /// </summary>
        public virtual void setDescription(string description) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("setDescription", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.setDescription(description);
        }
        
        /// <summary>
        /// Both strings forwarded; void, so the wrapper does not signal whether loading started.
        /// </summary>
        public virtual void loadURL(string url, string parameter) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("loadURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.loadURL(url, parameter);
        }
        
        /// <summary>
        /// Nodes are passed as one object; void.
        /// </summary>
        public virtual void replaceWorld(object nodes) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("replaceWorld", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.replaceWorld(nodes);
        }
        
        /// <summary>
        /// Returns the control's string unchanged.
        /// </summary>
        public virtual string getWorldURL() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getWorldURL", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getWorldURL();
        }
        
        /// <summary>
        /// Float reported by the control on each call; not averaged or cached here.
        /// </summary>
        public virtual float getCurrentFrameRate() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getCurrentFrameRate", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getCurrentFrameRate();
        }
        
        /// <summary>
        /// Float reported by the control on each call.
        /// </summary>
        public virtual float getCurrentSpeed() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getCurrentSpeed", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getCurrentSpeed();
        }
        
        /// <summary>
        /// Method counterpart of the read-only version property; both call into the control
        /// separately.
        /// </summary>
        public virtual string getVersion() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getVersion", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getVersion();
        }
        
        /// <summary>
        /// Returns the control's string unchanged.
        /// </summary>
        public virtual string getName() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("getName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.getName();
        }
        
        /// <summary>
        /// A method despite the On prefix: it calls into the control and is not an event, and it
        /// raises nothing in this class.
        /// </summary>
        public virtual void OnPrevViewpoint() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnPrevViewpoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnPrevViewpoint();
        }
        
        /// <summary>
        /// A method like OnPrevViewpoint; void.
        /// </summary>
        public virtual void OnNextViewpoint() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnNextViewpoint", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.OnNextViewpoint();
        }
        
        /// <summary>
        /// AxHost calls this to connect the control's events. The multicaster must exist before the
        /// cookie because the cookie advises it as the sink.
        /// </summary>
        protected override void CreateSink() {
            // Wrap calls to Connect / Advise in a try / catch block. 
            // Some components might end up throwing exceptions if they
            // are in a partially initialized state.
            try {
                // The sink is built with this control so it can reach the internal Raise methods;
                // the field is assigned even if the next line throws.
                this.eventMulticaster = new AxzalmeFen.AxblaxxunCC3DEventMulticaster(this);
                // The event interface type chooses which connection point to advise, so the
                // multicaster must implement it. On failure cookie stays unassigned, no events
                // arrive, and nothing retries.
                this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(zalmeFen.IevletroCC3DEvents));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this to tear down the event connection. If CreateSink failed, cookie is
        /// null and Disconnect throws, which the catch absorbs; the field is not cleared
        /// afterwards.
        /// </summary>
        protected override void DetachSink() {
            try {
                this.cookie.Disconnect();
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// AxHost calls this so the class can fetch the control's typed interface. If GetOcx or the
        /// cast throws, the exception is swallowed and ocx keeps its previous value, null on the
        /// first attach, so later forwarding members throw InvalidActiveXStateException.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // An explicit cast rather than "as": a control that does not implement
                // IevletroCC3D throws here and lands in the catch below, so ocx is never set to a
                // half-usable reference.
                this.ocx = ((zalmeFen.IevletroCC3D)(this.GetOcx()));
            }
            catch (System.Exception ) {
            }
        }
        
        /// <summary>
        /// Entry point for delivering OnProgress to subscribers. Nothing in this class calls it,
        /// but it is internal so other code in the assembly can. With no handlers it does nothing.
        /// Handlers run in subscription order on the calling thread, and sender and e pass through
        /// unchanged. An exception from one handler stops the rest and propagates to the caller.
        /// </summary>
        internal void RaiseOnOnProgress(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnProgressEvent e) {
            if ((this.IblaxxunCC3DEvents_OnProgressEvent != null)) {
                this.IblaxxunCC3DEvents_OnProgressEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same delivery scheme for OnAvatarMove: the null test skips raising when no handlers are
        /// attached, otherwise each handler runs in order.
        /// </summary>
        internal void RaiseOnOnAvatarMove(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEvent e) {
            if ((this.IblaxxunCC3DEvents_OnAvatarMoveEvent != null)) {
                this.IblaxxunCC3DEvents_OnAvatarMoveEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnAvatarVisible(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEvent e) {
            if ((this.IblaxxunCC3DEvents_OnAvatarVisibleEvent != null)) {
                this.IblaxxunCC3DEvents_OnAvatarVisibleEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnAvatarLoaded(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEvent e) {
            if ((this.IblaxxunCC3DEvents_OnAvatarLoadedEvent != null)) {
                this.IblaxxunCC3DEvents_OnAvatarLoadedEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnAvatarMouseClick(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEvent e) {
            if ((this.IblaxxunCC3DEvents_OnAvatarMouseClickEvent != null)) {
                this.IblaxxunCC3DEvents_OnAvatarMouseClickEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnSceneDelete(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEvent e) {
            if ((this.IblaxxunCC3DEvents_OnSceneDeleteEvent != null)) {
                this.IblaxxunCC3DEvents_OnSceneDeleteEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnSceneNew(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEvent e) {
            if ((this.IblaxxunCC3DEvents_OnSceneNewEvent != null)) {
                this.IblaxxunCC3DEvents_OnSceneNewEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same scheme for OnReconnect, which is separate from OnConnect below.
        /// </summary>
        internal void RaiseOnOnReconnect(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEvent e) {
            if ((this.IblaxxunCC3DEvents_OnReconnectEvent != null)) {
                this.IblaxxunCC3DEvents_OnReconnectEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnConnect(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnConnectEvent e) {
            if ((this.IblaxxunCC3DEvents_OnConnectEvent != null)) {
                this.IblaxxunCC3DEvents_OnConnectEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnPrivateText(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEvent e) {
            if ((this.IblaxxunCC3DEvents_OnPrivateTextEvent != null)) {
                this.IblaxxunCC3DEvents_OnPrivateTextEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnPrivateEvent(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEvent e) {
            if ((this.IblaxxunCC3DEvents_OnPrivateEventEvent != null)) {
                this.IblaxxunCC3DEvents_OnPrivateEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same scheme; a handler that throws here propagates its exception to whoever called this
        /// method, as with the other Raise methods.
        /// </summary>
        internal void RaiseOnOnError(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnErrorEvent e) {
            if ((this.IblaxxunCC3DEvents_OnErrorEvent != null)) {
                this.IblaxxunCC3DEvents_OnErrorEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnSharedEvent(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEvent e) {
            if ((this.IblaxxunCC3DEvents_OnSharedEventEvent != null)) {
                this.IblaxxunCC3DEvents_OnSharedEventEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnText(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnTextEvent e) {
            if ((this.IblaxxunCC3DEvents_OnTextEvent != null)) {
                this.IblaxxunCC3DEvents_OnTextEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnGroupLeave(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEvent e) {
            if ((this.IblaxxunCC3DEvents_OnGroupLeaveEvent != null)) {
                this.IblaxxunCC3DEvents_OnGroupLeaveEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnGroupJoin(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEvent e) {
            if ((this.IblaxxunCC3DEvents_OnGroupJoinEvent != null)) {
                this.IblaxxunCC3DEvents_OnGroupJoinEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnAvatarDelete(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEvent e) {
            if ((this.IblaxxunCC3DEvents_OnAvatarDeleteEvent != null)) {
                this.IblaxxunCC3DEvents_OnAvatarDeleteEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnAvatarNew(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEvent e) {
            if ((this.IblaxxunCC3DEvents_OnAvatarNewEvent != null)) {
                this.IblaxxunCC3DEvents_OnAvatarNewEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnFieldChanged(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEvent e) {
            if ((this.IblaxxunCC3DEvents_OnFieldChangedEvent != null)) {
                this.IblaxxunCC3DEvents_OnFieldChangedEvent(sender, e);
            }
        }
        
        internal void RaiseOnOnEvent(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnEventEvent e) {
            if ((this.IblaxxunCC3DEvents_OnEventEvent != null)) {
                this.IblaxxunCC3DEvents_OnEventEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Same scheme for OnSceneChanged, the class's default event.
        /// </summary>
        internal void RaiseOnOnSceneChanged(object sender, AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEvent e) {
            if ((this.IblaxxunCC3DEvents_OnSceneChangedEvent != null)) {
                this.IblaxxunCC3DEvents_OnSceneChangedEvent(sender, e);
            }
        }
        
        /// <summary>
        /// Raises ReadyStateChange with a plain EventArgs; as with the others, there is no lock,
        /// and it does nothing when no handler is attached.
        /// </summary>
        internal void RaiseOnReadyStateChange(object sender, System.EventArgs e) {
            if ((this.AxHost_ReadyStateChange != null)) {
                this.AxHost_ReadyStateChange(sender, e);
            }
        }
    }
}

#pragma warning restore 1591
