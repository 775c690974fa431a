#pragma warning disable 1591

namespace AxzalmeFen {
    
    
    /// <summary>
    /// The control's event sink: CreateSink hands it to the control, and each event method raises
    /// the matching event of the parent host with the event's arguments in an event object.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxblaxxunCC3DEventMulticaster : zalmeFen.IevletroCC3DEvents {
        
        private AxblaxxunCC3D parent;
        
        public AxblaxxunCC3DEventMulticaster(AxblaxxunCC3D parent) {
            this.parent = parent;
        }
        
        public virtual void ReadyStateChange() {
            System.EventArgs readystatechangeEvent = new System.EventArgs();
            this.parent.RaiseOnReadyStateChange(this.parent, readystatechangeEvent);
        }
        
        public virtual void OnProgress(int amount) {
            AxzalmeFen.IblaxxunCC3DEvents_OnProgressEvent onprogressEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnProgressEvent(amount);
            this.parent.RaiseOnOnProgress(this.parent, onprogressEvent);
        }
        
        public virtual void OnAvatarMove(string nickname, float x, float y, float z, float a, float b, float c, float d) {
            AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEvent onavatarmoveEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMoveEvent(nickname, x, y, z, a, b, c, d);
            this.parent.RaiseOnOnAvatarMove(this.parent, onavatarmoveEvent);
        }
        
        public virtual void OnAvatarVisible(string nickname, bool visible) {
            AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEvent onavatarvisibleEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarVisibleEvent(nickname, visible);
            this.parent.RaiseOnOnAvatarVisible(this.parent, onavatarvisibleEvent);
        }
        
        public virtual void OnAvatarLoaded(string nickname, string url) {
            AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEvent onavatarloadedEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarLoadedEvent(nickname, url);
            this.parent.RaiseOnOnAvatarLoaded(this.parent, onavatarloadedEvent);
        }
        
        public virtual void OnAvatarMouseClick(string nickname) {
            AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEvent onavatarmouseclickEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarMouseClickEvent(nickname);
            this.parent.RaiseOnOnAvatarMouseClick(this.parent, onavatarmouseclickEvent);
        }
        
        public virtual void OnSceneDelete(string scenename) {
            AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEvent onscenedeleteEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnSceneDeleteEvent(scenename);
            this.parent.RaiseOnOnSceneDelete(this.parent, onscenedeleteEvent);
        }
        
        public virtual void OnSceneNew(string scenename) {
            AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEvent onscenenewEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnSceneNewEvent(scenename);
            this.parent.RaiseOnOnSceneNew(this.parent, onscenenewEvent);
        }
        
        public virtual void OnReconnect(string groupname) {
            AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEvent onreconnectEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnReconnectEvent(groupname);
            this.parent.RaiseOnOnReconnect(this.parent, onreconnectEvent);
        }
        
        public virtual void OnConnect(string groupname) {
            AxzalmeFen.IblaxxunCC3DEvents_OnConnectEvent onconnectEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnConnectEvent(groupname);
            this.parent.RaiseOnOnConnect(this.parent, onconnectEvent);
        }
        
        public virtual void OnPrivateText(string nickname, string text, string flagword) {
            AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEvent onprivatetextEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnPrivateTextEvent(nickname, text, flagword);
            this.parent.RaiseOnOnPrivateText(this.parent, onprivatetextEvent);
        }
        
        public virtual void OnPrivateEvent(string name, string code) {
            AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEvent onprivateeventEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnPrivateEventEvent(name, code);
            this.parent.RaiseOnOnPrivateEvent(this.parent, onprivateeventEvent);
        }
        
        public virtual void OnError(string code) {
            AxzalmeFen.IblaxxunCC3DEvents_OnErrorEvent onerrorEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnErrorEvent(code);
            this.parent.RaiseOnOnError(this.parent, onerrorEvent);
        }
        
        public virtual void OnSharedEvent(string nickname, string tag, string value) {
            AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEvent onsharedeventEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnSharedEventEvent(nickname, tag, value);
            this.parent.RaiseOnOnSharedEvent(this.parent, onsharedeventEvent);
        }
        
        public virtual void OnText(string nickname, string text, string flagword, string groupname) {
            AxzalmeFen.IblaxxunCC3DEvents_OnTextEvent ontextEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnTextEvent(nickname, text, flagword, groupname);
            this.parent.RaiseOnOnText(this.parent, ontextEvent);
        }
        
        public virtual void OnGroupLeave(string nickname, string attribute, string groupname) {
            AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEvent ongroupleaveEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnGroupLeaveEvent(nickname, attribute, groupname);
            this.parent.RaiseOnOnGroupLeave(this.parent, ongroupleaveEvent);
        }
        
        public virtual void OnGroupJoin(string nickname, string attribute, string groupname) {
            AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEvent ongroupjoinEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnGroupJoinEvent(nickname, attribute, groupname);
            this.parent.RaiseOnOnGroupJoin(this.parent, ongroupjoinEvent);
        }
        
        public virtual void OnAvatarDelete(string name, string attribute) {
            AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEvent onavatardeleteEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarDeleteEvent(name, attribute);
            this.parent.RaiseOnOnAvatarDelete(this.parent, onavatardeleteEvent);
        }
        
        public virtual void OnAvatarNew(string nickname, string attributes) {
            AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEvent onavatarnewEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnAvatarNewEvent(nickname, attributes);
            this.parent.RaiseOnOnAvatarNew(this.parent, onavatarnewEvent);
        }
        
        public virtual void OnFieldChanged(object node, string fieldName, object field, object userData) {
            AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEvent onfieldchangedEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnFieldChangedEvent(node, fieldName, field, userData);
            this.parent.RaiseOnOnFieldChanged(this.parent, onfieldchangedEvent);
        }
        
        public virtual void OnEvent(string name, string value, double timeStamp) {
            AxzalmeFen.IblaxxunCC3DEvents_OnEventEvent oneventEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnEventEvent(name, value, timeStamp);
            this.parent.RaiseOnOnEvent(this.parent, oneventEvent);
        }
        
        public virtual void OnSceneChanged(string url) {
            AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEvent onscenechangedEvent = new AxzalmeFen.IblaxxunCC3DEvents_OnSceneChangedEvent(url);
            this.parent.RaiseOnOnSceneChanged(this.parent, onscenechangedEvent);
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnProgressEventHandler(object sender, IblaxxunCC3DEvents_OnProgressEvent e);
    
    public class IblaxxunCC3DEvents_OnProgressEvent {
        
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
        
        public double timeStamp;
        
        public IblaxxunCC3DEvents_OnEventEvent(string name, string value, double timeStamp) {
            this.name = name;
            this.value = value;
            this.timeStamp = timeStamp;
        }
    }
    
    public delegate void IblaxxunCC3DEvents_OnSceneChangedEventHandler(object sender, IblaxxunCC3DEvents_OnSceneChangedEvent e);
    
    public class IblaxxunCC3DEvents_OnSceneChangedEvent {
        
        public string url;
        
        public IblaxxunCC3DEvents_OnSceneChangedEvent(string url) {
            this.url = url;
        }
    }
}

#pragma warning restore 1591
