/*
 * Lets .NET code attach handlers to a COM object's outgoing event interface by managing a single
 * connection point that is looked up through the container passed to the constructor. Each add_
 * method finds the connection point through Init if needed, creates a fresh sink helper and
 * advises it to get a cookie. It then stores that cookie and the one handler on the helper and
 * appends the helper to a list shared by all event kinds. Each remove_ method drops the first
 * helper whose handler field for its own event equals the given delegate and unadvises its cookie.
 * When that was the last helper of any kind, it clears both the connection point and the list, so
 * the next add starts again from Init. Every add and remove method locks on the provider instance,
 * so the list and the connection point change under one lock.
 */
using System;

namespace zalmeFen {

   internal sealed partial class IblaxxunCC3DEvents_EventProvider : IevletroCC3DEvents_Event, IDisposable {

      /// <summary>
      /// Set once by the constructor and read only by Init, so every re-initialisation after the
      /// last handler is removed asks this same container again.
      /// </summary>
      private System.Runtime.InteropServices.UCOMIConnectionPointContainer m_ConnectionPointContainer;

      /// <summary>
      /// Holds one sink helper per successful add, across all event kinds, in the order the adds
      /// happened. It is null before the first add and again after the last remove, and its Count
      /// decides when a remove tears the connection down.
      /// </summary>
      private System.Collections.ArrayList m_aEventSinkHelpers;

      /// <summary>
      /// Also serves as the initialised flag: add methods call Init whenever it is null, and remove
      /// methods set it back to null together with the list once the last helper is unadvised.
      /// </summary>
      private System.Runtime.InteropServices.UCOMIConnectionPoint m_ConnectionPoint;

      /// <summary>
      /// Callers hold the lock and call this only while m_ConnectionPoint is null. If
      /// FindConnectionPoint fails, the failure surfaces as an exception, the assignments below do
      /// not run, and both fields stay null, so the next add simply tries the lookup again.
      /// </summary>
      private void Init() {
         System.Runtime.InteropServices.UCOMIConnectionPoint connectionPoint;
         // The Guid(byte[]) constructor needs exactly 16 bytes or it throws ArgumentException. The
         // resulting identifier must name an interface the container exposes, or the lookup fails.
         System.Guid guid = new System.Guid(new byte[] { 18, 48, 110, 75, 69, 110, 208, 17, 147, 9, 0, 32, 175, 224, 92, 200 });
         m_ConnectionPointContainer.FindConnectionPoint(ref guid, out connectionPoint);
         // The field is assigned only after the lookup returns, so a throwing lookup never leaves
         // a half-set state behind.
         m_ConnectionPoint = connectionPoint;
         // A new list on each Init means helpers from before a full teardown are never mixed with
         // new ones; the old list was already dropped when its last helper was removed.
         m_aEventSinkHelpers = new System.Collections.ArrayList();
      }

      /// <summary>
      /// Gives each subscription its own connection: every call advises a new helper and gets a new
      /// cookie, even for a delegate already added. Adding the same handler twice therefore
      /// registers it twice, and it takes two removes to undo.
      /// </summary>
      public void add_OnProgress(IevletroCC3DEvents_OnProgressEventHandler handler) {
         lock (this) {
            // The first add, and the first add after the list has been emptied, performs the
            // lookup; later adds reuse the connection point and list.
            if (m_ConnectionPoint == null) Init();

            // Only the OnProgress field of this helper is filled in below, which is the field
            // remove_OnProgress compares against.
            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            // Advise receives the helper itself as the sink and hands back the cookie for this
            // connection. If it throws, the helper never reaches the list, while Init's results
            // stay in place for the next add.
            m_ConnectionPoint.Advise(helper, out cookie);
            // The cookie is kept on the helper because the matching remove needs it for Unadvise
            // to end exactly this connection and no other.
            helper.m_dwCookie = cookie;
            helper.m_OnProgressDelegate = handler;
            // Appended at the end, so a remove scan meets earlier subscriptions of the same
            // delegate first.
            m_aEventSinkHelpers.Add(helper);
         }
      }

      /// <summary>
      /// Undoes the earliest subscription, in add order, whose OnProgress delegate equals the given
      /// one. A delegate that was never added, or null, matches nothing and the call returns
      /// quietly. Delegate equality compares target and method, so a new delegate built from the
      /// same method on the same object still matches.
      /// </summary>
      public void remove_OnProgress(IevletroCC3DEvents_OnProgressEventHandler handler) {
         lock (this) {
            // Nothing is subscribed before the first add or after the last remove.
            if (m_aEventSinkHelpers == null) return;
            // Count is read before any removal. The loop stops at the first match, so the
            // shortened list is never indexed with the old bound.
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnProgressDelegate != null && helper.m_OnProgressDelegate.Equals(handler)) {
                  // The helper leaves the list before Unadvise runs. If Unadvise throws, the
                  // helper is already gone and the count check below is skipped, leaving both
                  // fields set.
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // count is the size before RemoveAt and includes helpers of every event kind.
                  // Example: one OnProgress and one OnText helper give count 2, so removing the
                  // OnProgress one keeps the connection alive; later removing the OnText one sees
                  // count 1 and clears both fields.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  // Stops after one match, so a delegate added three times needs three calls to be
                  // fully removed.
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Same steps as add_OnProgress, filling m_OnAvatarMoveDelegate. Only remove_OnAvatarMove
      /// compares that field, so removes for other events never drop this subscription.
      /// </summary>
      public void add_OnAvatarMove(IevletroCC3DEvents_OnAvatarMoveEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnAvatarMoveDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnAvatarMove(IevletroCC3DEvents_OnAvatarMoveEventHandler handler) {
         lock (this) {
            // Returning here also avoids touching m_ConnectionPoint, which is null whenever the
            // list is.
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // Example: the list holds an OnProgress helper for h1 followed by two OnAvatarMove
               // helpers for h2. Removing h2 takes out the helper at index 1 only, and since count
               // was 3, the connection stays.
               if (helper.m_OnAvatarMoveDelegate != null && helper.m_OnAvatarMoveDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Because the lock is on this instance, any other code that locks the same provider object
      /// also holds off subscriptions until it releases.
      /// </summary>
      public void add_OnAvatarVisible(IevletroCC3DEvents_OnAvatarVisibleEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            // Each helper carries one handler, so with one handler per event kind the list grows
            // by one entry per add regardless of which event it is for.
            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnAvatarVisibleDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnAvatarVisible(IevletroCC3DEvents_OnAvatarVisibleEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnAvatarVisibleDelegate != null && helper.m_OnAvatarVisibleDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // With exactly one helper left, count is 1 here, so both fields are cleared, and
                  // any later add calls Init again and advises with a fresh cookie.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// If Init throws here, no helper is created and the list stays null, so a following remove
      /// of any kind takes its early return.
      /// </summary>
      public void add_OnAvatarLoaded(IevletroCC3DEvents_OnAvatarLoadedEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            // This is the only assignment of m_OnAvatarLoadedDelegate in this file, so each helper
            // answers to the single handler given here.
            helper.m_OnAvatarLoadedDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnAvatarLoaded(IevletroCC3DEvents_OnAvatarLoadedEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            // The scan is linear over helpers of every event kind, so with n subscriptions in
            // total one remove compares at most n helpers.
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnAvatarLoadedDelegate != null && helper.m_OnAvatarLoadedDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Same steps as the other add methods, filling m_OnAvatarMouseClickDelegate. Three adds
      /// across any events leave three advised helpers with three separate cookies on the one
      /// connection point.
      /// </summary>
      public void add_OnAvatarMouseClick(IevletroCC3DEvents_OnAvatarMouseClickEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnAvatarMouseClickDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnAvatarMouseClick(IevletroCC3DEvents_OnAvatarMouseClickEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnAvatarMouseClickDelegate != null && helper.m_OnAvatarMouseClickDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  // The cookie was stored when this helper was added. The current list holds only
                  // helpers advised since the last Init, so the cookie belongs to the connection
                  // point in the field.
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// The lock is taken before the null test on m_ConnectionPoint, so two threads adding at once
      /// cannot both run Init and replace each other's list.
      /// </summary>
      public void add_OnSceneDelete(IevletroCC3DEvents_OnSceneDeleteEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnSceneDeleteDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnSceneDelete(IevletroCC3DEvents_OnSceneDeleteEventHandler handler) {
         lock (this) {
            // Example: after one add_OnSceneDelete that was the only subscription, a first remove
            // clears everything, and a second remove for the same handler ends here.
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnSceneDeleteDelegate != null && helper.m_OnSceneDeleteDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Subscriptions to different events share one connection point found once; only the helper
      /// and its cookie are per subscription.
      /// </summary>
      public void add_OnSceneNew(IevletroCC3DEvents_OnSceneNewEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnSceneNewDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnSceneNew(IevletroCC3DEvents_OnSceneNewEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnSceneNewDelegate != null && helper.m_OnSceneNewDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // Example: with five helpers in the list, a matching remove sees count 5 and
                  // leaves four, so the connection point and list remain for the other
                  // subscribers.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// When m_ConnectionPoint is already set, the list created by the earlier Init is reused and
      /// the new helper joins the existing subscriptions.
      /// </summary>
      public void add_OnReconnect(IevletroCC3DEvents_OnReconnectEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnReconnectDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnReconnect(IevletroCC3DEvents_OnReconnectEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // Only m_OnReconnectDelegate is compared, so an OnConnect subscription built from
               // the same method is never removed by this call, since delegates of different types
               // are not equal.
               if (helper.m_OnReconnectDelegate != null && helper.m_OnReconnectDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnConnectDelegate; the lock keeps Advise and the list append together, so another
      /// thread never sees an advised helper that is missing from the list.
      /// </summary>
      public void add_OnConnect(IevletroCC3DEvents_OnConnectEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnConnectDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnConnect(IevletroCC3DEvents_OnConnectEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // A handler that was already removed, or was added through a different add method,
               // finds no match here and leaves the list unchanged.
               if (helper.m_OnConnectDelegate != null && helper.m_OnConnectDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Same steps as the other add methods, filling m_OnPrivateTextDelegate; the helper's
      /// position in the list is its add order among all subscriptions.
      /// </summary>
      public void add_OnPrivateText(IevletroCC3DEvents_OnPrivateTextEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnPrivateTextDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnPrivateText(IevletroCC3DEvents_OnPrivateTextEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // When the same OnPrivateText handler was added twice, this matches the earlier
               // helper, and the later one keeps its connection.
               if (helper.m_OnPrivateTextDelegate != null && helper.m_OnPrivateTextDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnPrivateEventDelegate; an exception from Advise leaves the list exactly as it was
      /// before the call.
      /// </summary>
      public void add_OnPrivateEvent(IevletroCC3DEvents_OnPrivateEventEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnPrivateEventDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnPrivateEvent(IevletroCC3DEvents_OnPrivateEventEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnPrivateEventDelegate != null && helper.m_OnPrivateEventDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // Clearing both fields together keeps the rule that m_ConnectionPoint is null
                  // exactly when the list is null, as long as Unadvise did not throw.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnErrorDelegate; like every add, it needs the container given to the constructor
      /// to provide the connection point when Init runs.
      /// </summary>
      public void add_OnError(IevletroCC3DEvents_OnErrorEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnErrorDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnError(IevletroCC3DEvents_OnErrorEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // Example: helpers in the order OnError h, OnText t, OnError h. Removing h matches
               // index 0, leaving t followed by h with count 2 after removal.
               if (helper.m_OnErrorDelegate != null && helper.m_OnErrorDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnSharedEventDelegate; repeated adds each cost one Advise and one list entry, with
      /// no check for an existing equal handler.
      /// </summary>
      public void add_OnSharedEvent(IevletroCC3DEvents_OnSharedEventEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnSharedEventDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnSharedEvent(IevletroCC3DEvents_OnSharedEventEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnSharedEventDelegate != null && helper.m_OnSharedEventDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  // Unadvise runs while the lock is held, so no add can run Init or append to the
                  // list until this call has finished.
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnTextDelegate; an OnText subscription also counts toward the shared list size
      /// that decides when a remove tears the connection down.
      /// </summary>
      public void add_OnText(IevletroCC3DEvents_OnTextEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnTextDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnText(IevletroCC3DEvents_OnTextEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnTextDelegate != null && helper.m_OnTextDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // Example: with only this OnText helper left, count is 1, so the provider
                  // returns to its state before the first add.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnGroupLeaveDelegate; a previously cleared connection point is looked up again
      /// through Init before Advise is called.
      /// </summary>
      public void add_OnGroupLeave(IevletroCC3DEvents_OnGroupLeaveEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnGroupLeaveDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnGroupLeave(IevletroCC3DEvents_OnGroupLeaveEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // The null check before Equals keeps this scan from calling a method on a helper
               // whose OnGroupLeave field was never filled in by this file's code.
               if (helper.m_OnGroupLeaveDelegate != null && helper.m_OnGroupLeaveDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnGroupJoinDelegate; OnGroupJoin and OnGroupLeave subscriptions are separate
      /// helpers even when they are added for the same listener object.
      /// </summary>
      public void add_OnGroupJoin(IevletroCC3DEvents_OnGroupJoinEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnGroupJoinDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnGroupJoin(IevletroCC3DEvents_OnGroupJoinEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnGroupJoinDelegate != null && helper.m_OnGroupJoinDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // Removing the OnGroupJoin helper while an OnGroupLeave helper remains gives
                  // count 2 here, so nothing is cleared.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnAvatarDeleteDelegate; the returned cookie is stored before the helper joins the
      /// list, so every listed helper carries its own cookie.
      /// </summary>
      public void add_OnAvatarDelete(IevletroCC3DEvents_OnAvatarDeleteEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnAvatarDeleteDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnAvatarDelete(IevletroCC3DEvents_OnAvatarDeleteEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // Example: two different handlers h1 and h2 added in that order; removing h2 skips
               // index 0 because h1 does not equal h2, then removes index 1.
               if (helper.m_OnAvatarDeleteDelegate != null && helper.m_OnAvatarDeleteDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnAvatarNewDelegate; a handler added here stays subscribed until a matching
      /// remove_OnAvatarNew or nothing at all, since Dispose does not unadvise.
      /// </summary>
      public void add_OnAvatarNew(IevletroCC3DEvents_OnAvatarNewEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnAvatarNewDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnAvatarNew(IevletroCC3DEvents_OnAvatarNewEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnAvatarNewDelegate != null && helper.m_OnAvatarNewDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // A remove that empties the list through this event clears the connection even
                  // if other kinds were subscribed and removed earlier.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnFieldChangedDelegate; Init runs only when no connection point is held, so a
      /// single lookup serves every subscription until the list is emptied.
      /// </summary>
      public void add_OnFieldChanged(IevletroCC3DEvents_OnFieldChangedEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnFieldChangedDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnFieldChanged(IevletroCC3DEvents_OnFieldChangedEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // Remove order is free: helpers can be removed in any order, and only the removal
               // that empties the list triggers the teardown.
               if (helper.m_OnFieldChangedDelegate != null && helper.m_OnFieldChangedDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnEventDelegate; the helper and its delegate stay referenced from the list until
      /// the matching remove drops them.
      /// </summary>
      public void add_OnEvent(IevletroCC3DEvents_OnEventEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnEventDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnEvent(IevletroCC3DEvents_OnEventEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_OnEventDelegate != null && helper.m_OnEventDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // Example: one add_OnEvent followed by one remove_OnEvent gives count 1 here and
                  // returns the provider to its initial empty state.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_OnSceneChangedDelegate; like every add, a failure in Init or Advise propagates to
      /// the caller with the lock released.
      /// </summary>
      public void add_OnSceneChanged(IevletroCC3DEvents_OnSceneChangedEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_OnSceneChangedDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_OnSceneChanged(IevletroCC3DEvents_OnSceneChangedEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               // Only the earliest equal OnSceneChanged handler is removed; any later duplicates
               // keep receiving through their own helpers.
               if (helper.m_OnSceneChangedDelegate != null && helper.m_OnSceneChangedDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// Fills m_ReadyStateChangeDelegate, the last of the event kinds this provider supports,
      /// following the same lazy Init and per-call Advise.
      /// </summary>
      public void add_ReadyStateChange(IevletroCC3DEvents_ReadyStateChangeEventHandler handler) {
         lock (this) {
            if (m_ConnectionPoint == null) Init();

            IevletroCC3DEvents_SinkHelper helper = new IevletroCC3DEvents_SinkHelper();
            int cookie = 0;
            m_ConnectionPoint.Advise(helper, out cookie);
            helper.m_dwCookie = cookie;
            helper.m_ReadyStateChangeDelegate = handler;
            m_aEventSinkHelpers.Add(helper);
         }
      }

      public void remove_ReadyStateChange(IevletroCC3DEvents_ReadyStateChangeEventHandler handler) {
         lock (this) {
            if (m_aEventSinkHelpers == null) return;
            int count = m_aEventSinkHelpers.Count;
            for (int index = 0; index < count; index++) {
               IevletroCC3DEvents_SinkHelper helper = (IevletroCC3DEvents_SinkHelper)m_aEventSinkHelpers[index];
               if (helper.m_ReadyStateChangeDelegate != null && helper.m_ReadyStateChangeDelegate.Equals(handler)) {
                  m_aEventSinkHelpers.RemoveAt(index);
                  m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                  // Example: an OnText and a ReadyStateChange helper give count 2, so removing
                  // this one keeps both fields for the OnText subscription.
                  if (count == 1) {
                     m_ConnectionPoint = null;
                     m_aEventSinkHelpers = null;
                  }
                  break;
               }
            }
         }
      }

      /// <summary>
      /// The cast happens at once, so an object that is not a connection-point container fails here
      /// with InvalidCastException. A null container passes the cast and fails only later, when
      /// Init calls it. No lookup or Advise happens until the first add.
      /// </summary>
      public IblaxxunCC3DEvents_EventProvider(object container) {
         m_ConnectionPointContainer = (System.Runtime.InteropServices.UCOMIConnectionPointContainer)container;
      }

      /// <summary>
      /// Suppresses finalization, so the garbage collector does not finalize this object.
      /// </summary>
      public void Dispose() {
         // The connection point and any advised helpers are left as they are; subscriptions end
         // only through the remove_ methods.
         GC.SuppressFinalize(this);
      }

   }

}
