/*
 * Forwards each callback of the control's zalmeFen.IevletroCC3DEvents interface to the
 * AxblaxxunCC3D passed to the constructor, so host code can subscribe to ordinary .NET events
 * instead. Each callback builds a new argument object from its parameters, unchanged and in
 * declared order. It then hands that object, with the parent as sender, to the parent's matching
 * RaiseOn method. Every argument class is paired with a delegate type taking (object sender, that
 * class), and keeps its values in public fields set by its constructor. The only shared state is
 * the parent reference, fixed when the sink is built.
 */
#pragma warning disable 1591

namespace AxzalmeFen {
    
    
    /// <summary>
    /// The control's event sink: CreateSink hands it to the control, and each event method raises
    /// the matching event of the parent host with the event's arguments in an event object.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxblaxxunCC3DEventMulticaster : zalmeFen.IevletroCC3DEvents {
        
        /// <summary>
        /// Read by every callback and assigned only in the constructor; if it is null, each
        /// callback throws NullReferenceException as it calls RaiseOn.
        /// </summary>
        private AxblaxxunCC3D parent;
        
        /// <summary>
        /// Stores parent without a check, so a null parent fails only later, at the first event the
        /// control delivers.
        /// </summary>
        public AxblaxxunCC3DEventMulticaster(AxblaxxunCC3D parent) {
            this.parent = parent;
        }
        
        /// <summary>
        /// This event carries no data, so a new System.EventArgs is made per call instead of a
        /// dedicated argument class; the parent is passed both as the object raising and as sender.
        /// </summary>
        public virtual void ReadyStateChange() {
            this.parent.RaiseOnReadyStateChange(this.parent, new System.EventArgs());
        }
        
        /// <summary>
        /// Every callback is virtual, so a subclass can override one to filter or alter an event
        /// before it reaches the parent; calling the base method keeps the forwarding.
        /// </summary>
        public virtual void OnProgress(int amount) {
            // amount passes through unchanged and no range is checked here, so handlers see
            // whatever integer the control reports.
            this.parent.RaiseOnOnProgress(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnProgressEvent(amount));
        }
        
        /// <summary>
        /// Seven of the eight parameters are float, so the compiler cannot catch a swapped pair; x,
        /// y, z, a, b, c, d must stay in this order here and in the argument constructor. Passing
        /// (nickname, x, z, y, ...) would still compile and give handlers the z value in the y
        /// field.
        /// </summary>
        public virtual void OnAvatarMove(string nickname, float x, float y, float z, float a, float b, float c, float d) {
            this.parent.RaiseOnOnAvatarMove(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEvent(nickname, x, y, z, a, b, c, d));
        }
        
        public virtual void OnAvatarVisible(string nickname, bool visible) {
            this.parent.RaiseOnOnAvatarVisible(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEvent(nickname, visible));
        }
        
        /// <summary>
        /// Strings, null included, are stored as received; nothing in the sink trims, checks or
        /// rewrites them.
        /// </summary>
        public virtual void OnAvatarLoaded(string nickname, string url) {
            this.parent.RaiseOnOnAvatarLoaded(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEvent(nickname, url));
        }
        
        public virtual void OnAvatarMouseClick(string nickname) {
            this.parent.RaiseOnOnAvatarMouseClick(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEvent(nickname));
        }
        
        public virtual void OnSceneDelete(string scenename) {
            this.parent.RaiseOnOnSceneDelete(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEvent(scenename));
        }
        
        public virtual void OnSceneNew(string scenename) {
            this.parent.RaiseOnOnSceneNew(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEvent(scenename));
        }
        
        public virtual void OnReconnect(string groupname) {
            this.parent.RaiseOnOnReconnect(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEvent(groupname));
        }
        
        public virtual void OnConnect(string groupname) {
            this.parent.RaiseOnOnConnect(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnConnectEvent(groupname));
        }
        
        /// <summary>
        /// Same three values as the first three of OnText; OnText only adds a trailing groupname,
        /// and both keep the control's parameter order in their argument classes.
        /// </summary>
        public virtual void OnPrivateText(string nickname, string text, string flagword) {
            this.parent.RaiseOnOnPrivateText(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEvent(nickname, text, flagword));
        }
        
        /// <summary>
        /// The argument class name is the callback name plus Event, which is why this one ends in
        /// EventEvent.
        /// </summary>
        public virtual void OnPrivateEvent(string name, string code) {
            this.parent.RaiseOnOnPrivateEvent(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEvent(name, code));
        }
        
        public virtual void OnError(string code) {
            this.parent.RaiseOnOnError(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnErrorEvent(code));
        }
        
        public virtual void OnSharedEvent(string nickname, string tag, string value) {
            this.parent.RaiseOnOnSharedEvent(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEvent(nickname, tag, value));
        }
        
        public virtual void OnText(string nickname, string text, string flagword, string groupname) {
            this.parent.RaiseOnOnText(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnTextEvent(nickname, text, flagword, groupname));
        }
        
        /// <summary>
        /// OnGroupLeave and OnGroupJoin take identical parameters (nickname, attribute, groupname)
        /// but have separate argument classes and delegates, so a handler typed for one cannot be
        /// attached to the other.
        /// </summary>
        public virtual void OnGroupLeave(string nickname, string attribute, string groupname) {
            this.parent.RaiseOnOnGroupLeave(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEvent(nickname, attribute, groupname));
        }
        
        public virtual void OnGroupJoin(string nickname, string attribute, string groupname) {
            this.parent.RaiseOnOnGroupJoin(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEvent(nickname, attribute, groupname));
        }
        
        /// <summary>
        /// Unlike the other avatar callbacks, the first value here is called name rather than
        /// nickname, and the argument class keeps that field name.
        /// </summary>
        public virtual void OnAvatarDelete(string name, string attribute) {
            this.parent.RaiseOnOnAvatarDelete(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEvent(name, attribute));
        }
        
        /// <summary>
        /// Here the second value is attributes, plural, unlike the attribute of OnAvatarDelete and
        /// the group callbacks.
        /// </summary>
        public virtual void OnAvatarNew(string nickname, string attributes) {
            this.parent.RaiseOnOnAvatarNew(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEvent(nickname, attributes));
        }
        
        /// <summary>
        /// node, field and userData are typed object and stored as the same references, so handlers
        /// get whatever objects the control supplied and must cast them themselves.
        /// </summary>
        public virtual void OnFieldChanged(object node, string fieldName, object field, object userData) {
            this.parent.RaiseOnOnFieldChanged(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEvent(node, fieldName, field, userData));
        }
        
        public virtual void OnEvent(string name, string value, double timeStamp) {
            this.parent.RaiseOnOnEvent(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnEventEvent(name, value, timeStamp));
        }
        
        public virtual void OnSceneChanged(string url) {
            this.parent.RaiseOnOnSceneChanged(this.parent, new AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEvent(url));
        }
    }
    
    /// <summary>
    /// The sink always passes its parent as the sender argument of RaiseOn, not the sink itself.
    /// </summary>
    public delegate void IblaxxunCC3DEvents_OnProgressEventHandler(object sender, IblaxxunCC3DEvents_OnProgressEvent e);
    
    /// <summary>
    /// The argument classes do not derive from EventArgs; they are plain objects with public
    /// writable fields, so any handler can overwrite a value.
    /// </summary>
    public class IblaxxunCC3DEvents_OnProgressEvent {
        
        /// <summary>
        /// The only int field among the argument classes.
        /// </summary>
        public int amount;
        
        public IblaxxunCC3DEvents_OnProgressEvent(int amount) {
            this.amount = amount;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnAvatarMoveEventHandler(object sender, IblaxxunCC3DEvents_OnAvatarMoveEvent e);
    
    public class IblaxxunCC3DEvents_OnAvatarMoveEvent {
        
        public string nickname;
        
        public float x;
        
        public float y;
        
        public float z;
        
        public float a;
        
        public float b;
        
        public float c;
        
        public float d;
        
        /// <summary>
        /// Assigns each parameter to the field of the same name, one to one, in the callback's
        /// order.
        /// </summary>
        public IblaxxunCC3DEvents_OnAvatarMoveEvent(string nickname, float x, float y, float z, float a, float b, float c, float d) {
            this.nickname = nickname;
            this.x = x;
            this.y = y;
            this.z = z;
            this.a = a;
            this.b = b;
            this.c = c;
            this.d = d;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnAvatarVisibleEventHandler(object sender, IblaxxunCC3DEvents_OnAvatarVisibleEvent e);
    
    public class IblaxxunCC3DEvents_OnAvatarVisibleEvent {
        
        public string nickname;
        
        /// <summary>
        /// The only bool field among the argument classes.
        /// </summary>
        public bool visible;
        
        public IblaxxunCC3DEvents_OnAvatarVisibleEvent(string nickname, bool visible) {
            this.nickname = nickname;
            this.visible = visible;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnAvatarLoadedEventHandler(object sender, IblaxxunCC3DEvents_OnAvatarLoadedEvent e);
    
    public class IblaxxunCC3DEvents_OnAvatarLoadedEvent {
        
        public string nickname;
        
        public string url;
        
        public IblaxxunCC3DEvents_OnAvatarLoadedEvent(string nickname, string url) {
            this.nickname = nickname;
            this.url = url;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnAvatarMouseClickEventHandler(object sender, IblaxxunCC3DEvents_OnAvatarMouseClickEvent e);
    
    public class IblaxxunCC3DEvents_OnAvatarMouseClickEvent {
        
        public string nickname;
        
        public IblaxxunCC3DEvents_OnAvatarMouseClickEvent(string nickname) {
            this.nickname = nickname;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnSceneDeleteEventHandler(object sender, IblaxxunCC3DEvents_OnSceneDeleteEvent e);
    
    public class IblaxxunCC3DEvents_OnSceneDeleteEvent {
        
        public string scenename;
        
        public IblaxxunCC3DEvents_OnSceneDeleteEvent(string scenename) {
            this.scenename = scenename;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnSceneNewEventHandler(object sender, IblaxxunCC3DEvents_OnSceneNewEvent e);
    
    public class IblaxxunCC3DEvents_OnSceneNewEvent {
        
        public string scenename;
        
        public IblaxxunCC3DEvents_OnSceneNewEvent(string scenename) {
            this.scenename = scenename;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnReconnectEventHandler(object sender, IblaxxunCC3DEvents_OnReconnectEvent e);
    
    public class IblaxxunCC3DEvents_OnReconnectEvent {
        
        public string groupname;
        
        public IblaxxunCC3DEvents_OnReconnectEvent(string groupname) {
            this.groupname = groupname;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnConnectEventHandler(object sender, IblaxxunCC3DEvents_OnConnectEvent e);
    
    public class IblaxxunCC3DEvents_OnConnectEvent {
        
        public string groupname;
        
        public IblaxxunCC3DEvents_OnConnectEvent(string groupname) {
            this.groupname = groupname;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnPrivateTextEventHandler(object sender, IblaxxunCC3DEvents_OnPrivateTextEvent e);
    
    public class IblaxxunCC3DEvents_OnPrivateTextEvent {
        
        public string nickname;
        
        public string text;
        
        public string flagword;
        
        public IblaxxunCC3DEvents_OnPrivateTextEvent(string nickname, string text, string flagword) {
            this.nickname = nickname;
            this.text = text;
            this.flagword = flagword;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnPrivateEventEventHandler(object sender, IblaxxunCC3DEvents_OnPrivateEventEvent e);
    
    public class IblaxxunCC3DEvents_OnPrivateEventEvent {
        
        public string name;
        
        public string code;
        
        public IblaxxunCC3DEvents_OnPrivateEventEvent(string name, string code) {
            this.name = name;
            this.code = code;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnErrorEventHandler(object sender, IblaxxunCC3DEvents_OnErrorEvent e);
    
    public class IblaxxunCC3DEvents_OnErrorEvent {
        
        /// <summary>
        /// The error code stays a string; nothing here parses it as a number.
        /// </summary>
        public string code;
        
        public IblaxxunCC3DEvents_OnErrorEvent(string code) {
            this.code = code;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnSharedEventEventHandler(object sender, IblaxxunCC3DEvents_OnSharedEventEvent e);
    
    public class IblaxxunCC3DEvents_OnSharedEventEvent {
        
        public string nickname;
        
        public string tag;
        
        public string value;
        
        public IblaxxunCC3DEvents_OnSharedEventEvent(string nickname, string tag, string value) {
            this.nickname = nickname;
            this.tag = tag;
            this.value = value;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnTextEventHandler(object sender, IblaxxunCC3DEvents_OnTextEvent e);
    
    public class IblaxxunCC3DEvents_OnTextEvent {
        
        public string nickname;
        
        public string text;
        
        public string flagword;
        
        public string groupname;
        
        public IblaxxunCC3DEvents_OnTextEvent(string nickname, string text, string flagword, string groupname) {
            this.nickname = nickname;
            this.text = text;
            this.flagword = flagword;
            this.groupname = groupname;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnGroupLeaveEventHandler(object sender, IblaxxunCC3DEvents_OnGroupLeaveEvent e);
    
    public class IblaxxunCC3DEvents_OnGroupLeaveEvent {
        
        public string nickname;
        
        public string attribute;
        
        public string groupname;
        
        public IblaxxunCC3DEvents_OnGroupLeaveEvent(string nickname, string attribute, string groupname) {
            this.nickname = nickname;
            this.attribute = attribute;
            this.groupname = groupname;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnGroupJoinEventHandler(object sender, IblaxxunCC3DEvents_OnGroupJoinEvent e);
    
    public class IblaxxunCC3DEvents_OnGroupJoinEvent {
        
        public string nickname;
        
        public string attribute;
        
        public string groupname;
        
        public IblaxxunCC3DEvents_OnGroupJoinEvent(string nickname, string attribute, string groupname) {
            this.nickname = nickname;
            this.attribute = attribute;
            this.groupname = groupname;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnAvatarDeleteEventHandler(object sender, IblaxxunCC3DEvents_OnAvatarDeleteEvent e);
    
    public class IblaxxunCC3DEvents_OnAvatarDeleteEvent {
        
        public string name;
        
        public string attribute;
        
        public IblaxxunCC3DEvents_OnAvatarDeleteEvent(string name, string attribute) {
            this.name = name;
            this.attribute = attribute;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnAvatarNewEventHandler(object sender, IblaxxunCC3DEvents_OnAvatarNewEvent e);
    
    public class IblaxxunCC3DEvents_OnAvatarNewEvent {
        
        public string nickname;
        
        public string attributes;
        
        public IblaxxunCC3DEvents_OnAvatarNewEvent(string nickname, string attributes) {
            this.nickname = nickname;
            this.attributes = attributes;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnFieldChangedEventHandler(object sender, IblaxxunCC3DEvents_OnFieldChangedEvent e);
    
    public class IblaxxunCC3DEvents_OnFieldChangedEvent {
        
        /// <summary>
        /// This is the only argument class with untyped object fields; fieldName is the one string
        /// among them.
        /// </summary>
        public object node;
        
        public string fieldName;
        
        public object field;
        
        public object userData;
        
        public IblaxxunCC3DEvents_OnFieldChangedEvent(object node, string fieldName, object field, object userData) {
            this.node = node;
            this.fieldName = fieldName;
            this.field = field;
            this.userData = userData;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnEventEventHandler(object sender, IblaxxunCC3DEvents_OnEventEvent e);
    
    public class IblaxxunCC3DEvents_OnEventEvent {
        
        public string name;
        
        public string value;
        
        /// <summary>
        /// The only double field among the argument classes.
        /// </summary>
        public double timeStamp;
        
        public IblaxxunCC3DEvents_OnEventEvent(string name, string value, double timeStamp) {
            this.name = name;
            this.value = value;
            this.timeStamp = timeStamp;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnSceneChangedEventHandler(object sender, IblaxxunCC3DEvents_OnSceneChangedEvent e);
    
    /// <summary>
    /// Adding a callback to the sink means adding a delegate and an argument class like this pair,
    /// plus a RaiseOn method on the parent that the callback can call.
    /// </summary>
    public class IblaxxunCC3DEvents_OnSceneChangedEvent {
        
        public string url;
        
        public IblaxxunCC3DEvents_OnSceneChangedEvent(string url) {
            this.url = url;
        }
    }
}

#pragma warning restore 1591
