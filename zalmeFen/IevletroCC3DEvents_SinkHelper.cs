/*
 * Receives the notifications declared by IevletroCC3DEvents and hands each one to a matching
 * delegate field, so ordinary .NET handlers can react to them. Each interface method checks its
 * own delegate and, when one is set, calls it with the arguments unchanged. When none is set, the
 * notification is dropped and the method returns having done nothing. The fields are public and
 * start out null, so whoever holds the helper assigns the delegates it wants and may store a value
 * in the cookie field; the class itself never reads the cookie.
 */
using System.Runtime.InteropServices;

namespace zalmeFen
{
    /// <summary>
    /// Only the implemented event interface is visible to COM. No class interface is generated, so
    /// COM callers reach these methods only through IevletroCC3DEvents.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    internal sealed class IevletroCC3DEvents_SinkHelper: IevletroCC3DEvents
    {
        /// <summary>
        /// Integer kept for the holder of this helper; the constructor sets it to 0 and no method
        /// here reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// One delegate per interface method, named after it; a null field means that notification
        /// is ignored, and assigning a combined multicast delegate makes every handler in it run in
        /// turn for a single notification.
        /// </summary>
        public IevletroCC3DEvents_OnProgressEventHandler m_OnProgressDelegate;
        public IevletroCC3DEvents_OnAvatarMoveEventHandler m_OnAvatarMoveDelegate;
        public IevletroCC3DEvents_OnAvatarVisibleEventHandler m_OnAvatarVisibleDelegate;
        public IevletroCC3DEvents_OnAvatarLoadedEventHandler m_OnAvatarLoadedDelegate;
        public IevletroCC3DEvents_OnAvatarMouseClickEventHandler m_OnAvatarMouseClickDelegate;
        public IevletroCC3DEvents_OnSceneDeleteEventHandler m_OnSceneDeleteDelegate;
        public IevletroCC3DEvents_OnSceneNewEventHandler m_OnSceneNewDelegate;
        public IevletroCC3DEvents_OnReconnectEventHandler m_OnReconnectDelegate;
        public IevletroCC3DEvents_OnConnectEventHandler m_OnConnectDelegate;
        public IevletroCC3DEvents_OnPrivateTextEventHandler m_OnPrivateTextDelegate;
        public IevletroCC3DEvents_OnPrivateEventEventHandler m_OnPrivateEventDelegate;
        public IevletroCC3DEvents_OnErrorEventHandler m_OnErrorDelegate;
        public IevletroCC3DEvents_OnSharedEventEventHandler m_OnSharedEventDelegate;
        public IevletroCC3DEvents_OnTextEventHandler m_OnTextDelegate;
        public IevletroCC3DEvents_OnGroupLeaveEventHandler m_OnGroupLeaveDelegate;
        public IevletroCC3DEvents_OnGroupJoinEventHandler m_OnGroupJoinDelegate;
        public IevletroCC3DEvents_OnAvatarDeleteEventHandler m_OnAvatarDeleteDelegate;
        public IevletroCC3DEvents_OnAvatarNewEventHandler m_OnAvatarNewDelegate;
        public IevletroCC3DEvents_OnFieldChangedEventHandler m_OnFieldChangedDelegate;
        public IevletroCC3DEvents_OnEventEventHandler m_OnEventDelegate;
        public IevletroCC3DEvents_OnSceneChangedEventHandler m_OnSceneChangedDelegate;
        public IevletroCC3DEvents_ReadyStateChangeEventHandler m_ReadyStateChangeDelegate;

        /// <summary>
        /// The amount is forwarded as is with no range check, so a handler sees whatever integer
        /// arrived. As in every method below, the handler runs synchronously before this method
        /// returns, and any exception it throws is not caught here, so it goes back to the caller.
        /// </summary>
        public void OnProgress(int amount)
        {
            // The null test keeps an unset handler from raising NullReferenceException; without
            // it, any notification that nobody subscribed to would fail instead of being skipped.
            if (null != m_OnProgressDelegate)
            {
                m_OnProgressDelegate(amount);
                return;
            }
        }

        /// <summary>
        /// The nickname and all seven floats are passed through in the same order; the helper gives
        /// x, y, z, a, b, c and d no meaning of its own, so a handler must read them positionally.
        /// </summary>
        public void OnAvatarMove(string nickname, float x, float y, float z, float a, float b, float c, float d)
        {
            if (null != m_OnAvatarMoveDelegate)
            {
                m_OnAvatarMoveDelegate(nickname, x, y, z, a, b, c, d);
                return;
            }
        }

        public void OnAvatarVisible(string nickname, bool visible)
        {
            if (null != m_OnAvatarVisibleDelegate)
            {
                m_OnAvatarVisibleDelegate(nickname, visible);
                return;
            }
        }

        public void OnAvatarLoaded(string nickname, string url)
        {
            if (null != m_OnAvatarLoadedDelegate)
            {
                m_OnAvatarLoadedDelegate(nickname, url);
                return;
            }
        }

        public void OnAvatarMouseClick(string nickname)
        {
            if (null != m_OnAvatarMouseClickDelegate)
            {
                m_OnAvatarMouseClickDelegate(nickname);
                return;
            }
        }

        public void OnSceneDelete(string scenename)
        {
            if (null != m_OnSceneDeleteDelegate)
            {
                m_OnSceneDeleteDelegate(scenename);
                return;
            }
        }

        public void OnSceneNew(string scenename)
        {
            if (null != m_OnSceneNewDelegate)
            {
                m_OnSceneNewDelegate(scenename);
                return;
            }
        }

        /// <summary>
        /// Reconnect and connect use separate fields, so a handler attached to one is not called
        /// for the other even though both carry just a group name.
        /// </summary>
        public void OnReconnect(string groupname)
        {
            if (null != m_OnReconnectDelegate)
            {
                m_OnReconnectDelegate(groupname);
                return;
            }
        }

        public void OnConnect(string groupname)
        {
            if (null != m_OnConnectDelegate)
            {
                m_OnConnectDelegate(groupname);
                return;
            }
        }

        /// <summary>
        /// The text and flagword strings are passed on untouched; no parsing or null check is done
        /// on any argument, so a handler must cope with whatever the caller sends.
        /// </summary>
        public void OnPrivateText(string nickname, string text, string flagword)
        {
            if (null != m_OnPrivateTextDelegate)
            {
                m_OnPrivateTextDelegate(nickname, text, flagword);
                return;
            }
        }

        public void OnPrivateEvent(string name, string code)
        {
            if (null != m_OnPrivateEventDelegate)
            {
                m_OnPrivateEventDelegate(name, code);
                return;
            }
        }

        /// <summary>
        /// The error code arrives as a string and is handed on unparsed; with no handler set, the
        /// error is silently lost.
        /// </summary>
        public void OnError(string code)
        {
            if (null != m_OnErrorDelegate)
            {
                m_OnErrorDelegate(code);
                return;
            }
        }

        public void OnSharedEvent(string nickname, string tag, string value)
        {
            if (null != m_OnSharedEventDelegate)
            {
                m_OnSharedEventDelegate(nickname, tag, value);
                return;
            }
        }

        public void OnText(string nickname, string text, string flagword, string groupname)
        {
            if (null != m_OnTextDelegate)
            {
                m_OnTextDelegate(nickname, text, flagword, groupname);
                return;
            }
        }

        /// <summary>
        /// Leave and join share the same argument shape but have separate fields, so each must be
        /// assigned on its own to see both kinds of group change.
        /// </summary>
        public void OnGroupLeave(string nickname, string attribute, string groupname)
        {
            if (null != m_OnGroupLeaveDelegate)
            {
                m_OnGroupLeaveDelegate(nickname, attribute, groupname);
                return;
            }
        }

        public void OnGroupJoin(string nickname, string attribute, string groupname)
        {
            if (null != m_OnGroupJoinDelegate)
            {
                m_OnGroupJoinDelegate(nickname, attribute, groupname);
                return;
            }
        }

        public void OnAvatarDelete(string name, string attribute)
        {
            if (null != m_OnAvatarDeleteDelegate)
            {
                m_OnAvatarDeleteDelegate(name, attribute);
                return;
            }
        }

        public void OnAvatarNew(string nickname, string attributes)
        {
            if (null != m_OnAvatarNewDelegate)
            {
                m_OnAvatarNewDelegate(nickname, attributes);
                return;
            }
        }

        /// <summary>
        /// The three object arguments are handed on as the same references with no cast or type
        /// check, so a handler receives whatever types the caller supplied, null included.
        /// </summary>
        public void OnFieldChanged(object node, string fieldName, object field, object userData)
        {
            if (null != m_OnFieldChangedDelegate)
            {
                m_OnFieldChangedDelegate(node, fieldName, field, userData);
                return;
            }
        }

        /// <summary>
        /// timeStamp is forwarded as the double it arrives as; no unit conversion or rounding
        /// happens here.
        /// </summary>
        public void OnEvent(string name, string value, double timeStamp)
        {
            if (null != m_OnEventDelegate)
            {
                m_OnEventDelegate(name, value, timeStamp);
                return;
            }
        }

        public void OnSceneChanged(string url)
        {
            if (null != m_OnSceneChangedDelegate)
            {
                m_OnSceneChangedDelegate(url);
                return;
            }
        }

        /// <summary>
        /// No arguments are passed, so a handler learns only that the state changed, not what the
        /// new state is.
        /// </summary>
        public void ReadyStateChange()
        {
            if (null != m_ReadyStateChangeDelegate)
            {
                m_ReadyStateChangeDelegate();
                return;
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create a helper. The assignments repeat the
        /// values the fields would have by default, leaving every notification ignored until a
        /// delegate is stored.
        /// </summary>
        internal IevletroCC3DEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnAvatarMoveDelegate = null;
            m_OnAvatarVisibleDelegate = null;
            m_OnAvatarLoadedDelegate = null;
            m_OnAvatarMouseClickDelegate = null;
            m_OnSceneDeleteDelegate = null;
            m_OnSceneNewDelegate = null;
            m_OnReconnectDelegate = null;
            m_OnConnectDelegate = null;
            m_OnPrivateTextDelegate = null;
            m_OnPrivateEventDelegate = null;
            m_OnErrorDelegate = null;
            m_OnSharedEventDelegate = null;
            m_OnTextDelegate = null;
            m_OnGroupLeaveDelegate = null;
            m_OnGroupJoinDelegate = null;
            m_OnAvatarDeleteDelegate = null;
            m_OnAvatarNewDelegate = null;
            m_OnFieldChangedDelegate = null;
            m_OnEventDelegate = null;
            m_OnSceneChangedDelegate = null;
            m_ReadyStateChangeDelegate = null;
        }
    };
}
