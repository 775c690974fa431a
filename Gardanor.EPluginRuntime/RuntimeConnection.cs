/*
 * Links a scene description to the X3D browser and to tag-pool plugins, and carries values in both
 * directions. Connect(browser) resets state and loads the description, which raises TagAdded for
 * each tag. The first tag of each server connects that server's pool, loading a plugin assembly if
 * needed, and creates an Observer that carries "source" fields from scene to pool; "sink" tags are
 * subscribed. Pool changes arrive in dp_TagChanged, which finds the scene tag, caches browser
 * events per node.field and writes transformed values, queueing failed controlled transforms for
 * retry. DeConnect stops processing, disables observers, unsubscribes pools and, when LogType is
 * 2, ends the shared XML log.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Gardanor.EPluginLib;
using System.Reflection;
using Gardanor.X3dViewer;
using Gardanor.Xml;

using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Globalization;

namespace Gardanor.EPluginRuntime
{
	
	public class RuntimeConnection
	{
		#region Properties

        /// <summary>
        /// Created once per instance; Connect(browser) attaches the TagAdded handler on each call,
        /// and DeConnect detaches it.
        /// </summary>
        SceneDescription sDesc = new SceneDescription();

        /// <summary>
        /// Cache of BManagementEvent keyed by "NodeName.FieldName", filled lazily in dp_TagChanged;
        /// Connect(browser) does not reset it, so entries stay across reconnects of the same
        /// instance.
        /// </summary>
        private Hashtable VRMLEvents = new Hashtable();
		/// <summary>
		/// The full qualified name to the scene description file
		/// </summary>
		[Category("taraVRcontrol"),
		Description("Path to the scene description file")]
		public string SceneDescription
		{
			get{ return mSceneDescription; }
			set{mSceneDescription = value;}
		}
		/// <summary>
		/// Must be set before Connect(browser), which loads the description from this path.
		/// </summary>
		private string mSceneDescription = "";
		#endregion

        private X3dBrowser mBrowser;

        /// <summary>
        /// Scene tags keyed by path, added only for matched "sink" fields in sDesc_TagAdded and
        /// looked up by the changed element's InfoID in dp_TagChanged.
        /// </summary>
        private Hashtable connectedTags;
        private StreamWriter logStream = null;
        private DateTime startTime;

        /// <summary>
        /// Static, so it is shared by every instance; DeConnect on any instance stops tag handling
        /// in all of them.
        /// </summary>
        private static bool sceneIsRunning = false;

        /// <summary>
        /// dp_TagChanged returns at once while this is set and inUpdate is not, so a change that
        /// arrives while another is still being applied is dropped, not queued.
        /// </summary>
        private bool inTagChanged = false;
        private bool inUpdate = false;

        /// <summary>
        /// Server name to pool; a failed connect is stored as null, so later tags of that server
        /// neither retry the connect nor get an observer.
        /// </summary>
        protected Dictionary<string, ITagPool> mAllPools;

        /// <summary>
        /// Starts the runtime over the scene shown in browser. Loading the scene description
        /// connects each server's pool and registers each field of its tags.
        /// </summary>
        public void Connect(X3dBrowser browser)
        {
            // All per-run collections are replaced here, which drops state from an earlier run
            // except sDesc and the VRMLEvents cache.
            connectedTags = new Hashtable();
            mAllPools = new Dictionary<string, ITagPool>();
            mObservers = new Hashtable();
            mInstalledPlugins = new Hashtable();
            ctList = new ControlledTransformRetryList();
            mBrowser = browser;
            sDesc.TagAdded += new SceneDescription.TagAddedEventHandler(sDesc_TagAdded);
            // Set before loading, because a pool may send values as soon as it is subscribed.
            sceneIsRunning = true;
            sDesc.Load(mSceneDescription);
        }

        public void DeConnect()
        {
            // Cleared first so that changes still arriving from pools are ignored during teardown.
            sceneIsRunning = false;

            if (sDesc != null)
            {
                sDesc.TagAdded -= new SceneDescription.TagAddedEventHandler(sDesc_TagAdded);
            }
            if (mObservers != null)
            {
                // UnAdvice only sets a flag; the observers stay registered with the browser but
                // ignore later callbacks.
                foreach (Observer observer in mObservers.Values)
                    observer.UnAdvice();
            }
            if (mInstalledPlugins != null)
            {
                // Goes over mInstalledPlugins, not mAllPools; each pool loses the change handler
                // before UnSubscribe, and UnSubscribe failures are ignored.
                foreach (DictionaryEntry de in mInstalledPlugins)
                {
                    ITagPool tP = (ITagPool)de.Value;
                    if (tP != null)
                    {
                        tP.TagChanged -= new TagChangeEventHandler(dp_TagChanged);
                        try
                        {
                            tP.UnSubscribe();
                        }
                        catch
                        {
                        }
                    }
                }
            }
            try
            {
                if (logStream != null)
                {
                    // The closing tag completes the XML document that Connect(serverName) began
                    // when it opened the file.
                    logStream.WriteLine("</TagLog>");
                    logStream.Flush();
                    logStream.Close();
                    logStream = null;
                }
            }
            catch (Exception ex)
            {

            }
        }
        /// <summary>
        /// Holds controlled transforms that asked for a retry; it is updated after each field
        /// handled in dp_TagChanged.
        /// </summary>
        private ControlledTransformRetryList ctList;

        // listener
        Hashtable mObservers;


        protected Hashtable mInstalledPlugins;

        /// <summary>
        /// Resolves a pool for serverName: first a plugin already installed by the scene
        /// description, otherwise Plugin/&lt;serverName&gt;.dll under AppHelper.Path, instantiating
        /// a type found to implement ITagPool. It returns null when the pool's Connect returns -1;
        /// a failed Subscribe is only reported, and the TagChanged handler is still attached.
        /// </summary>
        protected ITagPool Connect(string serverName)
        {
            ITagPool sourcePool = null;

            // Log type 2 starts a new log file with the first server, overwriting any earlier one.
            // A failure to open it is ignored and logging is skipped.
            if (LogType == 2L && logStream == null)
            {
                startTime = DateTime.Now;
                // start logging
                try
                {
                    // The file name is built from the HOMEDRIVE and HOMEPATH environment
                    // variables; the false argument to StreamWriter overwrites an existing file.
                    string logFileName = Environment.GetEnvironmentVariable("HOMEDRIVE") + Environment.GetEnvironmentVariable("HOMEPATH") + "/tvrcEventLog.log";
                    logStream = new StreamWriter(logFileName, false, Encoding.GetEncoding("utf-8"));
                    logStream.WriteLine(@"<?xml version=""1.0"" encoding=""utf-8""?>");
                    logStream.WriteLine("<TagLog>");

                }
                catch (Exception ex)
                {
                }
            }

            if (sDesc.Plugins.InstalledPlugins.ContainsKey(serverName))
            {
                sourcePool = (ITagPool)sDesc.Plugins.InstalledPlugins[serverName];
                mInstalledPlugins.Add(serverName, sourcePool);
            }

            if (sourcePool == null)
            {
                Assembly pluginAssembly = Assembly.LoadFrom(AppHelper.Path + "/Plugin/" + serverName + ".dll");
                Type[] types = pluginAssembly.GetTypes();
                foreach (Type type in types)
                {
                    bool implementsInterface = false;
                    Type[] theInterfaces = type.GetInterfaces();
                    foreach (Type intface in theInterfaces)
                    {
                        // Interfaces are matched by their full type name string.
                        if (intface.ToString() == "Gardanor.EPluginLib.ITagPool")
                        {
                            implementsInterface = true;
                        }
                    }
                    if (implementsInterface)
                    {
                        sourcePool = (ITagPool)pluginAssembly.CreateInstance(type.ToString());
                        mInstalledPlugins.Add(serverName, sourcePool);
                    }
                }
            }
            // -1 from Connect or Subscribe signals failure; any other value counts as success.
            if (sourcePool.Connect() != -1)
            {
                if (sourcePool.Subscribe() == -1)
                {
                    ErrorView.Exemplar.AddError("RuntimeSceneControl.Connect", "Cannot Subscribe");
                }
                sourcePool.TagChanged += new TagChangeEventHandler(dp_TagChanged);
            }
            else
            {
                ErrorView.Exemplar.AddError("RuntimeSceneControl.Connect", "Cannot Connect");
                sourcePool = null;
            }

            return sourcePool;
        }

        private long mLogType = 0;
        /// <summary>
        /// Only the value 2 turns logging on; it has to be set before Connect(browser), because the
        /// log file is opened when the first server connects.
        /// </summary>
        public long LogType
        {
            get { return mLogType; }
            set { mLogType = value; }
        }

        /// <summary>
        /// Set on the handling thread so that double parsing and formatting in TagTransformHelper
        /// use "." as the decimal separator.
        /// </summary>
        private System.Globalization.CultureInfo mCulture = new CultureInfo("en-us");

        /// <summary>
        /// TagChanged handler of every connected pool; it writes the new value of source to each
        /// field of the matching scene tag.
        /// </summary>
        private void dp_TagChanged(Gardanor.EPluginLib.ITagElement source)
        {
            Thread.CurrentThread.CurrentCulture = mCulture;
            if (inTagChanged && !inUpdate)
                return;

            // do nothing if scene isn't running
            if (sceneIsRunning == false)
                return;

            try
            {
                // If the log file could not be opened, logStream is null here and the inner catch
                // swallows the resulting exception.
                if (LogType == 2L)
                {
                    // write logging
                    try
                    {
                        DateTime eventTime = DateTime.Now;
                        logStream.WriteLine("<VarUpdate>");
                        logStream.WriteLine("<name>" + source.Path + "</name>");
                        logStream.WriteLine("<value>" + source.StringVal + "</value>");
                        logStream.WriteLine("<time>" + (eventTime - startTime).Ticks.ToString() + "</time>");
                        logStream.WriteLine("</VarUpdate>");
                    }
                    catch (Exception ex)
                    {
                    }
                }

                inTagChanged = true;
                ITagElement ti = source;

                // Tags are registered under sTag.Path, so this lookup only succeeds when the
                // element's InfoID equals that path.
                SceneTag sTag = (SceneTag)connectedTags[ti.InfoID];
                if (sTag == null)
                {
                    inTagChanged = false;
                    // received value for unregistered tag (Squak Code, Out of Range,...
                    return;
                }
                    foreach (KeyValuePair<string, FieldTag> kV in sTag.Fields)
                    {
                        FieldTag fTag = kV.Value;
                        // Checked for each field, so DeConnect also stops a change that is already
                        // being processed.
                        if (sceneIsRunning == false)
                        {
                            inTagChanged = false;
                            return;
                        }
                        // The first change for a node.field creates the cache entry: LastValue
                        // comes from the eventOut at that moment, and Event from the eventIn of
                        // the same name. The entry is stored even when the node is missing,
                        // leaving Event null, so that field is skipped on later changes as well.
                        if (!VRMLEvents.Contains(fTag.NodeName + "." + fTag.FieldName))
                        {
                            BManagementEvent bME = new BManagementEvent();
                            ContactComLib.Node bNode = mBrowser.GetNode(fTag.NodeName);
                            if (bNode != null)
                            {
                                ContactComLib.EventOut eventOut = bNode.getEventOut(fTag.FieldName);
                                if (eventOut != null)
                                {
                                    bME.LastValue = eventOut.toString();
                                }
                                bME.Event = bNode.getEventIn(fTag.FieldName);

                                // special behaviour for SetTermination button
                                if (bME.Event == null)
                                {
                                    // A "text_string" field with no eventIn of that name falls
                                    // back to the node's "string" eventIn.
                                    if (fTag.FieldName == "text_string")
                                    {
                                        bME.Event = bNode.getEventIn("string");
                                    }
                                }
                            }
                            VRMLEvents[fTag.NodeName + "." + fTag.FieldName] = bME;
                        }

                        BManagementEvent cachedEvent = (BManagementEvent)VRMLEvents[fTag.NodeName + "." + fTag.FieldName];
                        if (cachedEvent.Event != null)
                        {
                            // A false result means a controlled transform asked for a retry, so
                            // the value, the transform, the element, the cached event and the
                            // field are queued.
                            if (!TagTransformHelper.Transform(cachedEvent, fTag, ti))
                            {
                                if (ctList != null)
                                {
                                    ctList.Add(ti.StringVal, fTag.TagTransform, ti, cachedEvent, fTag);
                                }
                            }
                        }
                        // The retry list is updated after every field with a usable event, not
                        // only after a failed one.
                        if (ctList != null)
                        {
                            if (!ctList.IsEmpty())
                            {
                                ctList.Update();
                            }
                        }
                    }
            }
            catch (Exception exc)
            {

            }
            // Reached after the catch as well, so an exception in the loop still clears the guard;
            // the early returns above clear it themselves.
            inTagChanged = false;
        }

        /// <summary>
        /// Called for each tag in the scene description. The first tag of a server connects its
        /// pool and, when that succeeds, creates one Observer for it.
        /// </summary>
        void sDesc_TagAdded(SceneTag source, TagAddedEventArgs e)
        {
            SceneTag sTag = e.Tag;
            bool hasSubscribesd = false;

            Observer myObserver = null;

            // An observer exists only for a server whose pool connected in an earlier call.
            if (mObservers.ContainsKey(e.Server))
            {
                myObserver = (Observer)mObservers[e.Server];
            }

            ITagPool myPool = null;
            if (mAllPools.ContainsKey(e.Server))
            {
                // if pool for this server is alresdy registere
                myPool = mAllPools[e.Server];
            }
            else
            {
                //if pool for this server does't exist yet
                myPool = Connect(e.Server);
                // Stored even when null, which marks the server as handled.
                mAllPools[e.Server] = myPool;
                if (myPool != null)
                {
                    myObserver = new Observer(myPool);
                    // Gets the current logStream, which Connect(serverName) has just opened for
                    // the first server when LogType is 2.
                    myObserver.SetLogStream(logStream, startTime);
                    mObservers.Add(e.Server, myObserver);
                }
            }

            foreach (KeyValuePair<string, FieldTag> kV in sTag.Fields)
            {
                FieldTag fTag = kV.Value;
                // Only fields that match the event's node name, event name and index are handled;
                // the tag's other fields are left for their own TagAdded events.
                if (fTag.NodeName == e.vrmlEvent.nodeName && fTag.FieldName == e.vrmlEvent.eventName && fTag.FieldNum == e.vrmlEvent.index)
                {
                    // "sink" carries values from the pool to the scene and "source" carries them
                    // from the scene to the pool through the observer.
                    if (fTag.Route == "sink")
                    {
                        hasSubscribesd = true;
                    }
                    if (fTag.Route == "source")
                    {
						ContactComLib.Node bNode = mBrowser.GetNode(fTag.NodeName);
						if (bNode != null)
						{
							ContactComLib.EventOut eOut = bNode.getEventOut(fTag.FieldName);

                            if (eOut != null && myObserver != null)
                            {
                                myObserver.Advice(eOut, new VrmlEventSceneTagPair(sTag, fTag));
							}
						}
                    }
                    if (hasSubscribesd)
                    {
                        // Hashtable.Add throws ArgumentException if this path is already
                        // registered, and the exception then leaves the handler.
                        connectedTags.Add(sTag.Path, sTag);
                        if (myPool != null)
                            myPool.SubscribeTo(sTag.Path);
                    }
                }
            }
        }

        
    }
}
