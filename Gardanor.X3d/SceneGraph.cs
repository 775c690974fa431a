using System;
using System.IO;
using System.IO.Compression;
using System.Collections;
using System.Windows.Forms;
using System.Threading;
using System.Reflection;
using System.Globalization;
using System.Runtime.CompilerServices;

using Gardanor;
using System.Xml;

namespace Gardanor.X3d
{
	
	/// <summary>
	/// Signature shared by the user-cancel event and the aborted-load event; the load path passes
	/// no event data, so e arrives as null.
	/// </summary>
	public delegate void HandleLoadCancel(SceneGraph sender, EventArgs e);
	
	/// <summary>
	/// SceneGraph is a container class. It represents the scenegraph of a X3d scene, so carries all the references about the
	/// nodes in the order of its hirarchy.
	/// </summary>
	public class SceneGraph : ParentNode
	{
		/// <summary>
		/// The CultureInfo for loading and writing. We can control the local in the application
		/// </summary>
		/// 
		protected static CultureInfo mX3dCulture = CultureInfo.CreateSpecificCulture("en-US");
		
		/// <summary>
		/// The static number format info
		/// </summary>
		protected static NumberFormatInfo mX3dNumberFormatInfo = CultureInfo.CreateSpecificCulture("en-US").NumberFormat;

		/// <summary> Return the CultureInfo for loading and writing </summary>
		/// <returns> the current CultureInfo</returns>
		public static CultureInfo X3dCulture
		{
			get
			{
				return mX3dCulture;
			}
		}

		/// <summary> Return the NumberFormatInfo for loading and writing </summary>
		/// <returns> the static NumberFormatInfo</returns>
		public static NumberFormatInfo X3dNumberFormatInfo
		{
			get
			{
				return mX3dNumberFormatInfo;
			}
		}
		
		/// <summary>Event to cancel loading</summary>
		public event HandleLoadCancel HandleCancelEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				cancelHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				cancelHandler -= value;
			}
		}
		private HandleLoadCancel cancelHandler;

		/// <summary>
		/// Integer to count of loaded objects
		/// </summary>
		public long NoOfParsedOjects;
		public long NoOfParsedFunctions;
		public bool IsCancel;

		public Hashtable TextureBitmaps;
		public Hashtable D3DTextures;
		public Hashtable UniqueNodes;

		/// <summary>
		/// Holds the graph that started the most recent background load, so the abort handler in
		/// ReadInThread can report which graph was cancelled.
		/// </summary>
		private static SceneGraph lastThis = null;
		/// <summary>
		/// While set, top-level nodes parsed from the file go under this Transform and their DEF
		/// names into localDefinitions instead of the root list. Static, so it applies to every
		/// SceneGraph at once; ReadVRMLfromStringparser resets it to null when parsing ends.
		/// </summary>
		public static Transform AppendNode = null;

		/// <summary>The event that signals an aborted loading</summary>
		public event HandleLoadCancel HandleLoadCancelEvent
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				loadCancelHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				loadCancelHandler -= value;
			}
		}
		private HandleLoadCancel loadCancelHandler;

		protected string vrmlFile = "";

        public bool ParseExternalPrototypes = true;

		/// <summary>Return the real vrml file for this scenegraph</summary>
		public string VrmlFile
		{
			get
			{
				return vrmlFile;
			}
			set
			{
				vrmlFile = value;
			}
		}

		private FileStream istrm;
		private StreamReader sr;

		private XmlDocument xDoc;

		protected InfoViewHandler mInfoViewHandler;
		protected Thread readThread;
		protected ISceneGraphClient mSceneGraphClient;
		protected Control clientControl;

		/// <summary>
		/// Constructor we need a name for the node and the global access the other node_list objects
		/// It is only useful if you want to create a instance of an x3d object, express an object of an x3d-model or as global anchor.
		/// It builds the global scene graph. 
		/// </summary>
		/// <param name="predecessor">The predecessor node</param>
		/// <param name="World">The global scene graph, or null to make this the global one</param>
		public SceneGraph(SFNode predecessor, SceneGraph World):base(predecessor, World)
		{
			NoOfParsedOjects = 0;
			NoOfParsedFunctions = 0;

			if(World == null)
			{
				this.World = this;
			}
			scene_init();
		}
		public void scene_init()
		{
			Definitions = new Hashtable();
			m_sp = null;
			localDefinitions = new Hashtable();
			VrmlDatatype = VrmlDef.SceneGraph;
			ProtoArray = new ArrayList();
			// Forces the thread culture to en-US so numbers parse and print with a '.' decimal
			// separator whatever the user's locale.
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
			Routes = new Hashtable();
		}

		public SceneGraph(string name):base(name)
		{
			// Only a graph named exactly "World" becomes its own root; any other name keeps the
			// predecessor and World chosen by the base constructor.
			if(name == "World")
			{
				predecessor = null;
				World = this;
			}
			scene_init();
		}

		/// <summary>
		/// As an alternative to loading a VRML file, a C# object may parse a VRML string
		/// and construct a VRML object from the string.
		/// </summary>
		/// <param name="text">The VRML string to parse an construct</param>
		public override int ReadVRMLfromString(string text)
		{
			return ReadVRMLFromString(text);
		}

		/// <summary>
		/// As an alternative to loading a VRML file, a C# object may parse a VRML string
		/// and construct a VRML object from the string.
		/// </summary>
		/// <param name="str">String containing VrmlSource code</param>
		/// <returns>Returns 0 if successfull</returns>
		public int ReadVRMLFromString(string str)
		{
			// Clear runs before the parser is built, so the earlier content is dropped even when
			// the new string contributes no nodes.
			Clear();

			m_sp = new StringParser(str);
			ReadVRMLfromStringparser();
			this.changed = false;
			return 0;
		}

		public void ReadVRMLFromString(string str, ISceneGraphClient sceneGraphClient)
		{
			if(sceneGraphClient != null)
				mSceneGraphClient = sceneGraphClient;
			Clear();

			m_sp = new StringParser(str);
			ReadVRMLfromStringparser();
			this.changed = false;
			// mSceneGraphClient is used here without a null check, so a null client is only
			// accepted when one was stored by an earlier call.
			mSceneGraphClient.SceneIsLoaded();
		}

		//
		// Determine if parsing should clear out extern protos.  This
		// is the typical behavior, but there are cases (expecially when
		// appending to a model using a browser-sdk operation) where
		// this is nonsensical (can you have two external prototypes at
		// the same URL, each of which is in use in different ways in
		// the world?)
		//
		protected bool mDontClearExternProtos = false;
		public bool DontClearExternProtos
		{
			get
			{
				return mDontClearExternProtos;
			}

			set
			{
				mDontClearExternProtos = value;
			}
		}

		//
		// Determine if parsing should clear out prototypes
		// Appending a set of protptypes, which apply to the whole
		// scene, should not clear the whole scene graph.  Needing
		// to make a duplicate of a node's definition at PROTO
		// creation time is somewhat annoying, and cannot be done
		// safely by setting DontClearProtos to true in order to
		// avoid deep-copies of the PROTO prior to PROTO expansion.
		//
		protected bool mDontClearProtos = false;
		public bool DontClearProtos
		{
			get
			{
				return mDontClearProtos;
			}

			set
			{
				mDontClearProtos = value;
			}
		}

		// Helper method to get rid of multiple read or appended
		// world model structures all in one go.

		protected void Clear()
		{
			Definitions.Clear();
			localDefinitions.Clear();
			children.Clear();
			// An append through the browser API keeps the external prototypes already known,
			// because one URL cannot sensibly be loaded twice into the same world.
			if (!mDontClearExternProtos)
			{
				ExternProtos.Clear();
			}
			// Kept when prototypes are appended; they apply to the whole scene, so the same
			// prototype should not be defined twice.
			if (!mDontClearProtos)
			{
				Protos.Clear();
				if (ProtoArray != null)
				ProtoArray.Clear();
			}
			if (UniqueNodes != null)
			this.UniqueNodes.Clear();
			if (Routes != null)   
			this.Routes.Clear();
			if (RouteTargets != null) 
			this.RouteTargets.Clear();
		}

		/// <summary>
		/// Parse a VRML file into the VRML object, destroying anything alread there.
		/// </summary>
		/// <param name="file">The file to open and parse</param>
		/// <returns>Returns 0 if successfull</returns>
		public int ReadVRML(string file)
		{
			// Only an exact "http:" prefix takes the download branch; any other path, including
			// https, is treated as a local file.
			if(file.StartsWith("http:"))
			{
				System.Net.WebClient wc = new System.Net.WebClient();
				byte[] data = wc.DownloadData(file);
				string s = System.Text.Encoding.ASCII.GetString(data);
				System.IO.IsolatedStorage.IsolatedStorageFileStream fs = new System.IO.IsolatedStorage.IsolatedStorageFileStream("tempFile.wrl", System.IO.FileMode.Create);
				fs.Write(data, 0, data.Length);
				fs.Close();
				m_sp = new StringParser();
				try 
				{
					istrm = new System.IO.IsolatedStorage.IsolatedStorageFileStream("tempFile.wrl", FileMode.Open, FileAccess.Read);
					StreamReader sr = new StreamReader(istrm);
					// The length is that of the downloaded data; the url names no local file.
					m_sp.Read(sr, data.Length);
				}
				catch (Exception)
				{
				}
				// Clearing the view handler, thread, client and control makes the parse that
				// follows run synchronously, with no progress window and no SceneIsLoaded
				// callback.
				mInfoViewHandler = null;
				readThread = null;
				mSceneGraphClient = null;
				clientControl = null;
				int rc = ReadVRMLfromStringparser();
				this.changed = false;
				return rc;

			}
			else
			{
				m_sp = new StringParser();
				vrmlFile = file;
				path = System.IO.Path.GetDirectoryName(file);
				Clear();
				Stream zipStream = null;

				if(File.Exists(file))
				{
					try 
					{
						// A gzip-compressed file is decompressed while it is read; any other file
						// is read as plain text with its byte length passed to the parser.
						if(FileUtil.TestZip(file))
						{
							zipStream = new GZipStream(new FileStream(file, FileMode.Open, FileAccess.Read), CompressionMode.Decompress);
							m_sp.ReadFromStream(zipStream);
							zipStream.Close();
						}
						else
						{
							istrm = new FileStream(file, FileMode.Open, FileAccess.Read);
							StreamReader sr = new StreamReader(istrm);
							FileInfo fi = new FileInfo(file);
							m_sp.Read(sr, fi.Length);
						}
					}
					catch (Exception)
					{
					}
					// Read errors are swallowed above, so an unreadable file still parses whatever
					// the parser holds and the call returns its code.
					mInfoViewHandler = null;
					readThread = null;
					mSceneGraphClient = null;
					clientControl = null;
					int rc = ReadVRMLfromStringparser();
					this.changed = false;
					return rc;
				}

				// -1 means the file does not exist; a file that exists but fails to load does not
				// give -1.
				return -1;
			}
		}
		public int ReadXML(string file, ISceneGraphClient pSceneGraphClient)
		{
			AppendNode = null;
			vrmlFile = file;
			path = System.IO.Path.GetDirectoryName(file);
			mSceneGraphClient = pSceneGraphClient;
			clientControl = (Control)pSceneGraphClient;
			Clear();

			xDoc = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched while the document is
			// loaded.
			xDoc.XmlResolver = null;
			xDoc.Load(file);

			foreach(XmlNode child0 in xDoc.ChildNodes)
			{
				if(child0.Name == "X3D")
				{
					foreach(XmlNode child1 in child0.ChildNodes)
					{
						// The head element is skipped; only the children of Scene become nodes.
						if(child1.Name == "head")
						{
						}
						else if(child1.Name == "Scene")
						{
							foreach(XmlNode node in child1.ChildNodes)
							{
								AddFromXML(node);	
							}
						}
					}
				}
			}
			if(clientControl != null)
			{
				// The client is a Control, so SceneIsLoaded is run on its UI thread through
				// Invoke.
				SceneLoaded d = new SceneLoaded(mSceneGraphClient.SceneIsLoaded);
				clientControl.Invoke(d);
			}
			return 0;
		}


		public int ReadVRML(string file, ISceneGraphClient pSceneGraphClient)
		{
			m_sp = new StringParser();
			AppendNode = null;
			vrmlFile = file;
			mSceneGraphClient = pSceneGraphClient;
			clientControl = (Control)pSceneGraphClient;
			path = System.IO.Path.GetDirectoryName(file);
			Clear();
	
			if(File.Exists(file))
			{
				try 
				{
					if(FileUtil.TestZip(file))
					{
						Stream zipStream = new GZipStream(new FileStream(file, FileMode.Open, FileAccess.Read), CompressionMode.Decompress);
						m_sp.ReadFromStream(zipStream);
					}
					else
					{
						istrm = new FileStream(file, FileMode.Open, FileAccess.Read);
						sr = new StreamReader(istrm);
						FileInfo fi = new FileInfo(file);
						m_sp.Read(sr, fi.Length);
					}
				}
				catch (Exception)
				{
				}
				mInfoViewHandler = new InfoViewHandler();
				mInfoViewHandler.Init(this);
				lastThis = this;
				// Pumps the message loop until the progress view reports it is ready, so the parse
				// thread does not try to close a window that is not yet shown.
				while(!mInfoViewHandler.isLoaded)
				{
					System.Windows.Forms.Application.DoEvents();
				}
				// The parse runs on a worker thread, so this method returns before loading
				// finishes and the client learns of completion through SceneIsLoaded.
				readThread = new Thread(new ThreadStart(ReadInThread));
				readThread.Priority = ThreadPriority.Normal;
				readThread.Start();
				this.changed = false;
			}
			// Always returns -1, whether loading started or the file was missing.
			return -1;
		}

		public void CancelLoad()
		{
			if(readThread != null)
			{
				// Thread.Abort raises ThreadAbortException in ReadInThread, which closes the
				// progress view and raises the load-cancel event.
				readThread.Abort();
				MessageBox.Show(Dict.Get("Abort by User"));
			}
		}

		public int AppendVRML(string file, ISceneGraphClient pSceneGraphClient)
		{
			m_sp = new StringParser();
			string org_file = vrmlFile;
			vrmlFile = file;
			mSceneGraphClient = pSceneGraphClient;
			clientControl = (Control)pSceneGraphClient;

			// The file path becomes the DEF name of the wrapper Transform. Example: "C:\a b.wrl"
			// becomes "C:_a_b_wrl".
			string name = file.Replace("\\","_").Replace(" ","_").Replace(".","_");
			AppendNode = new Transform(this, World);
			AppendNode.DefName = name; 

			// The wrapper goes into the scene before parsing, so appended nodes attach under
			// AppendNode and existing content is kept.
			Definitions[name] = AppendNode;
			children.Add(AppendNode);
			AppendNode.children.Changed = true;
			
			Stream zipStream = null;
			if(File.Exists(file))
			{
				try 
				{
					if(FileUtil.TestZip(file))
					{
						zipStream = new GZipStream(new FileStream(file, FileMode.Open, FileAccess.Read), CompressionMode.Decompress);
						m_sp.ReadFromStream(zipStream);
					}
					else
					{
						if(zipStream != null)
							zipStream.Close();
						istrm = new FileStream(file, FileMode.Open, FileAccess.Read);
						StreamReader sr = new StreamReader(istrm);
						FileInfo fi = new FileInfo(file);
						m_sp.Read(sr, fi.Length);
					}
				}
				catch (Exception)
				{
				}
				mInfoViewHandler = new InfoViewHandler();
				mInfoViewHandler.Init(this);
				lastThis = this;
				readThread = new Thread(new ThreadStart(ReadInThread));
				// Appending runs at lowest priority; a full load in ReadVRML runs at normal
				// priority.
				readThread.Priority = ThreadPriority.Lowest;
				readThread.Start();
				this.changed = false;
				// vrmlFile is restored right after the worker starts, so the scene keeps its own
				// file name while the appended file is still being parsed.
				vrmlFile = org_file;
			}
			else
			{
				// Nothing is read, so the empty wrapper is taken out again and the scene keeps its
				// own file name.
				children.Remove(AppendNode);
				Definitions.Remove(name);
				AppendNode = null;
				vrmlFile = org_file;
				ErrorView.Exemplar.AddError("AppendVRML", "File "+file+" not found");
			}
			return -1;
		}

		/// <summary>
		/// Entry point of the worker thread. Only an abort is handled here; other errors are caught
		/// inside the parser.
		/// </summary>
		protected void ReadInThread()
		{
			try
			{
				ReadVRMLfromStringparser();
			}
			catch(ThreadAbortException){
				mInfoViewHandler.CloseIview();
				if(loadCancelHandler != null)
					loadCancelHandler(lastThis, null);
			}
		}

		public void Dispose()
		{
			Clear();
		}

		/// <summary>
		/// This method does the real VRML parsing, giving rise to a graph of Objects
		/// of different VRML and non-VRML classes.
		/// Note that the StringParser object has a private field nextType that gets
		/// set when there is no whitespace or comma separating a keyword from a
		/// number or quote sign, e.g. "RADIUS0.5" or "children{". This would not happen
		/// in hand-written VRML but can happen in automatically-generated VRML.
		/// </summary>
		/// <returns>Returns 0 if successfull</returns>
		public int ReadVRMLfromStringparser()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
			IsCancel = false;
			// The first token is read before the loop, and every step reads the next one at its
			// end.
			string identifier = m_sp.FirstIdentifier();

			string name;
			string objecttype = "";

			string useName;
			string routeFrom;
			string routeTo;

			bool header_read = true;
			bool skip_line = false;

			try
			{
				while(!m_sp.IsEnd())
				{
					// IsCancel is checked once per top-level token, so a cancel takes effect only
					// between top-level statements.
					if(IsCancel)
					{
						MessageBox.Show("Abort: Warning current scene contains not all nodes.");
						if(mInfoViewHandler != null)
							mInfoViewHandler.CloseIview();
						if(clientControl != null)
						{
							SceneLoaded d = new SceneLoaded(mSceneGraphClient.SceneIsLoaded);
							clientControl.Invoke(d);
						}
						// The view is closed and the client told here, so the end below only
						// releases the file, the parser and the append target.
						mInfoViewHandler = null;
						clientControl = null;
						break;
					}
					// A token starting with '#' marks the rest of the line as a comment; a newline
					// token resets skip_line.
					if(header_read && identifier.StartsWith("#")&& identifier.Trim() != String.Empty)
					{
						skip_line = true; // comment at the beginning of a line.
					}
					if(!skip_line)
					{
						// statement is not finished with a comment, that
						// will arise a problem with DEF, EXTERNPROTO, PROTO and first level statements
						// Parse
						if(identifier == "DEF")
						{
							name = m_sp.NextIdentifier();
							objecttype = m_sp.NextIdentifier(); // get Shape,...

							SFNode newNode = AddVRMLType(objecttype); // sfshape, sfgeometrie... 
							if(newNode == null)
							{
								identifier = m_sp.NextIdentifier();
								continue;
							}
							newNode.DefName = name;
							// A normal load registers DEF names globally; an append keeps them in
							// localDefinitions so they cannot replace the scene's existing names.
							if(AppendNode == null)
							{
								children.Add(newNode);
								Definitions[name] = newNode;
							}
							else
							{
								AppendNode.children.nodelist.Add(newNode);
								localDefinitions[name] = newNode;
							}
						}
						else if(identifier == "EXTERNPROTO")
						{
							name = m_sp.NextIdentifier();
							AddExternProto(name);
						}
						else if(identifier == "PROTO")
						{
							name = m_sp.NextIdentifier();
							AddProto(name);
						}
						else if(identifier == "ROUTE")
						{
							routeFrom = m_sp.NextIdentifier();
							if(m_sp.NextIdentifier() != "TO")
							{
								// A malformed ROUTE ends the whole parse; the catch below logs it
								// and the nodes parsed so far are kept.
								throw(new System.ArgumentException("parse error in SceneGraph.ReadVRML(): \"TO\" expected"));
							}
							routeTo = m_sp.NextIdentifier();
							AddRoute(routeFrom, routeTo);
						}
						else if(identifier == "USE")
						{
							useName = m_sp.NextIdentifier();
							SFNode useNode = null;
							// A USE name is looked up in the global table first, then the local
							// one; an unknown name is silently skipped.
							if(Definitions.ContainsKey(useName))
								useNode = (SFNode)Definitions[useName];
							if(useNode == null && localDefinitions.ContainsKey(useName))
								useNode = (SFNode)localDefinitions[useName];
							if(useNode != null)
								AddNode(useNode, this);
						}
						else
						{
							SFNode newNode = AddVRMLType(identifier);
							if(newNode != null && AppendNode == null)
								children.Add(newNode);
							else if(newNode != null)
								AppendNode.children.nodelist.Add(newNode);
						}
					}
					// Read next Token
					identifier = m_sp.NextIdentifier();
					if(identifier == "\n" || identifier == "\r")
					{
						header_read = true;
						skip_line = false;
					}
				}
			}
			catch(Exception e)
			{
				ErrorView.Exemplar.AddError("SceneGraph.ReadVRMLfromStringparser", e.ToString());
			}
			// Completion is reported even after a parse error, so the progress view always closes
			// and the client is always notified.
			try
			{
				if(mInfoViewHandler != null)
					mInfoViewHandler.CloseIview();

				if(clientControl != null)
				{
					SceneLoaded d = new SceneLoaded(mSceneGraphClient.SceneIsLoaded);
					clientControl.Invoke(d);
				}
			}
			catch(Exception e)
			{
				Logfile.Log("Exception "+e.Message+" "+e.StackTrace);
				ErrorView.Exemplar.AddError("SceneGraph.ReadVRMLfromStringparser: mSceneGraphClient.SceneIsLoaded()", e.ToString());
			}

			// Resetting the static AppendNode keeps the next load from putting its nodes under
			// this wrapper.
			AppendNode = null;

			if(istrm != null)
				istrm.Close();
			istrm = null;

			if(sr != null)
				sr.Close();
			sr = null;

			if(m_sp != null)
				m_sp.Close();
			m_sp = null;
			return 0;
		}

		/// <summary>
		/// Write out the Scene as VRML code
		/// </summary>
        /// <returns>0 if sucessfull</returns>
		public int WriteVRML(string file)
		{
			vrmlFile = file;
			SceneExporter writer = new SceneExporter(this);
			writer.WriteVrml(file, false);
			return 0;
		}
		/// <summary>
		/// Write out the Scene as VRML code
		/// </summary>
		/// <param name="compressed">Write out as gz compressed file because it is label .wrz</param>
        /// <returns>0 if sucessfull</returns>
		public int WriteVRML(string file, bool compressed)
		{
			vrmlFile = file;
			SceneExporter writer = new SceneExporter(this);
			writer.WriteVrml(file, compressed);
			return 0;
		}

		public override SFNode GetNode(string name)
		{
			// DEF names are searched before UniqueNodes, so a DEF name wins when both tables hold
			// the same key.
			if(Definitions.Contains(name))
				return (SFNode)Definitions[name];
			else if(UniqueNodes != null && UniqueNodes.Contains(name))
				return (SFNode)UniqueNodes[name];
			else
				return null;
		}

		public void PostLoad()
		{
			try
			{
				UniqueNodes = new Hashtable();
				localDefinitions.Clear();
				// Both name tables are emptied and rebuilt from the current tree by RecTraverse.
				Definitions.Clear();

				RecTraverse(this);
			}
			catch(Exception)
			{
			}
			this.changed = false;
		}

		/// <summary>
		/// Treat a VRML string as an EventIn (in the VRML language) to an object, specified
		/// by a keyword using DEF in the VRML scene graph.
		/// </summary>
		/// <param name="vrmlObjName">The DEF name of the VRML object to which the event is to be sent</param>
		/// <param name="vrmlEventName">The name of the event to be sent to the VRML object</param>
		/// <param name="vrmlEventValueOrig">The string value of the new event that effects the object</param>
		public void setNodeEventIn(string vrmlObjName, string vrmlEventName, string vrmlEventValueOrig)
		{
			if(vrmlObjName == "")
				return;

			SFNode sfnode = null;
			Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("en-US");
			// Check if exists
			if(Definitions.Contains(vrmlObjName))
				sfnode =(SFNode)Definitions[vrmlObjName];
			else if(localDefinitions.Contains(vrmlObjName))
				sfnode =(SFNode)localDefinitions[vrmlObjName];
			else
				return;

			// Load new value
			if(sfnode != null)
			{
				VRMLDatatype vrmlDatatype = sfnode.GetField(vrmlEventName);
				if(vrmlDatatype != null)
				{
					vrmlDatatype.FieldString = vrmlEventValueOrig;
				}
			}
		}



		//#####################################################################
		// Scene graph modification functions
		//#####################################################################
		/// <summary> Merge the prototype definitions of another scene graph into this one </summary>
		public void Append(SceneGraph other)
		{
			// merge ExternProtos defintion (do not overwrite existing)
			foreach(DictionaryEntry de in other.ExternProtos)
			{
				// Existing entries win; prototypes from the other graph with the same name are
				// ignored.
				if(!this.ExternProtos.Contains(de.Key))
				{
					this.ExternProtos[de.Key] = de.Value;
				}
			}

			// merge Protos defintion (do not overwrite existing)
			foreach(DictionaryEntry de in other.Protos)
			{
				if(!this.Protos.Contains(de.Key))
				{
					this.Protos[de.Key] = de.Value;
					// ProtoArray gets only the new entries, so it stays in step with Protos.
					this.ProtoArray.Add(de.Value);
				}
			}
		}

		// Add a class-instance (SFNode) to the scene graph
		/// <summary> Add a SFNode to the node determined by parentNodeName  </summary>
		/// <param name="node">Node that should be added to the parentNode</param>
		/// <param name="parentNodeName">The TagName of the parent Node</param>
		/// <param name="parentChildName">The field name like children or choice which should get the new node.</param>
		public void AddNode(SFNode node, string parentNodeName, string parentChildName)
		{
			SFNode parentNode = GetNode(parentNodeName);
			if(parentNode == null) return;
			parentNode.AddSubNode(node, parentChildName);
		}
		/// <summary> Add a class instance of an SFNode at a node determined by node names  </summary>
		/// <param name="node">Node that should be added to the parentNode</param>
		/// <param name="parentNode">The parent Node</param>
		/// <returns> An integer 0 if successfull </returns>
		public int AddNode(SFNode node, SFNode parentNode)
		{
			if(node == null) return (-1);
			if(parentNode == null) return (-1);
			bool haveBeenAdded = false;

			try
			{
				if(parentNode != null)
				{
					// Grouping parents take the node into their children list; other parents
					// decide through AddSubNode which field takes it.
					if(VrmlUtil.HasChildNodes(parentNode))
					{
						parentNode.Changed = true;
						MFNode children = VrmlUtil.GetChildNodes(parentNode);
						if(children != null)
						{
							children.nodelist.Add(node);
							children.Changed = true;
							VrmlUtil.AddParent(node, children);
							haveBeenAdded = true;
						}
						else
						{
							return (-1);
						}
					}
					else
					{
						if(parentNode.AddSubNode(node)== -1)
						{
							return (-1);
						}
						haveBeenAdded = true;
					}
				}
			}
			catch
			{
				return (-1);
			}
			// Only reached when the parent accepted nothing without failing; the node then goes to
			// the root list.
			if(haveBeenAdded == false)
			{
				// root node
				children.Add(node);
				node.predecessor = this;
			}
			// Registers under DefName even when it is empty, so every nameless node shares the ""
			// key.
			Definitions[node.DefName] = node;
			UpdateDefinitions(node);
			node.World = this;
			return 0;
		}
		/// <summary> Add a class-instance of an SFNode at a node determined by node names  </summary>
		/// <param name="node">Node that should be added to the parentNode</param>
		/// <param name="parentNodeName">The TagName of the parent Node</param>
		/// <returns> An integel 0 if successfull </returns>
		public int AddNode(SFNode node, string parentNodeName)
		{
			if(node == null) return (-1);
			bool haveBeenAdded = false;
			if(parentNodeName != "")
			{
				SFNode parentNode = null;
				try
				{
					if(Definitions.Contains(parentNodeName))
					{
						parentNode = (SFNode)Definitions[parentNodeName];
					}
					else if(localDefinitions.Contains(parentNodeName))
					{
						parentNode = (SFNode)localDefinitions[parentNodeName];
					}
					// UniqueNodes is null until PostLoad has run, so this lookup throws before
					// then; the catch turns that into a -1 return.
					if(parentNode == null && UniqueNodes.Contains(parentNodeName))
					{
						parentNode = (SFNode)UniqueNodes[parentNodeName];
					}
					if(parentNode != null)
					{
						if(VrmlUtil.HasChildNodes(parentNode))
						{
							parentNode.Changed = true;
							MFNode children = VrmlUtil.GetChildNodes(parentNode);
							children.nodelist.Add(node);
							children.Changed = true;
							VrmlUtil.AddParent(node, children);
							haveBeenAdded = true;
						}
						else if(parentNode.AddSubNode(node) != -1)
						{
							haveBeenAdded = true;
						}
					}
				}
				catch
				{
				}
			}
			else
			{
				// root node
				children.Add(node);
				node.predecessor = this;
				haveBeenAdded = true;
			}

			if(haveBeenAdded == false)
			{
				return -1;
			}
			Definitions[node.DefName] = node;
			UpdateDefinitions(node);
			node.World = this;
			return 0;
		}

		/// <summary> Recursivly update the Definition list (definitions: DEF and unnamed nodes share the same name table). </summary>
		/// <param name="node">Node to process.</param>
		protected void UpdateDefinitions(SFNode node)
		{
			if(node == null) return;
			// Unlike AddNode, nameless nodes are not stored here, so "" holds only what AddNode
			// put there.
			if(node.DefName != "")
			{
				Definitions[node.DefName] = node;
			}
			if(node is MFNode)
			{
				MFNode children = (MFNode)node;
				foreach(SFNode nd in children.nodelist)
				{
					UpdateDefinitions(nd);
				}
			}
			else
			{
				foreach(SFNode nd in VrmlUtil.GetSubNodes(node))
				{
					UpdateDefinitions(nd);
				}
			}
		}

		/// <summary> Remove a class-instance of an SFNode at a node determined by node names  </summary>
		/// <param name="node">Node that should be removed from the parentNode</param>
		public void RemoveNode(SFNode node, SFNode parentNode)
		{
			// Protos can't remove childs directly, do via implementation
			if((parentNode is ProtoType))
			{
				ProtoType pproto = (ProtoType)parentNode;
				foreach(FieldListEntry fle in pproto.FieldsAsArrayList)
				{
					if(fle.Value == node)
					{
						SFNode newNode = new SFNode(node.Type, fle.Key);
						pproto.SetField(fle.Key, newNode);
						return;
					}
				}
			}
			if(node != null && parentNode != null)
			{
				if(VrmlUtil.HasChildNodes(parentNode))
				{
					MFNode children = VrmlUtil.GetChildNodes(parentNode);
					if(children != null)
					{
						children.nodelist.Remove(node);
						// A node at the root records the SceneGraph itself as parent, not its
						// child list, so the matching entry is removed.
						if(parentNode is SceneGraph)
						{
							VrmlUtil.RemoveParent(node, parentNode);
						}
						else
						{
							VrmlUtil.RemoveParent(node, children);
						}
						changed = true;
					}
					else
					{
						ErrorView.Exemplar.AddError("SceneGraph.RemoveNode", "No children in "+parentNode.Name+" "+parentNode.DefName+" defined!");
						return;
					}
				}
				else
				{
					// now appearance and geometrie node... 
					if(VrmlUtil.IsGeometrieNode(node))
					{
						// Assumes a geometry node's parent is a Shape; any other parent makes this
						// cast throw.
						Shape parentShapeNode = (Shape)parentNode;
						parentShapeNode.geometry = null;
						changed = true;
					}
					else if(node.VrmlDatatype == VrmlDef.Appearance || parentNode.VrmlDatatype == VrmlDef.Appearance)
					{
						switch (node.VrmlDatatype) 
						{
							case VrmlDef.Appearance: // Shape
								Shape parentShapeNode = (Shape)parentNode;
								parentShapeNode.appearance = null;
								break;
							case VrmlDef.Material:   // Appearane
								Appearance parentAppNode = (Appearance)parentNode;
								parentAppNode.material = null;
								break;
							case VrmlDef.ImageTexture:
							case VrmlDef.MovieTexture:
							case VrmlDef.PixelTexture:
								Appearance parentAppNode1 = (Appearance)parentNode;
								parentAppNode1.texture = null;
								break;
							case VrmlDef.TextureTransform:
								Appearance parentAppNode2 = (Appearance)parentNode;
								parentAppNode2.textureTransform = null;
								break;
							case VrmlDef.Collision:
								break;
							case VrmlDef.Inline:
								break;
						}
						changed = true;
					}
					else if(parentNode.VrmlDatatype == VrmlDef.Sound)
					{
						Sound sound = (Sound)parentNode;
						sound.source = null;
					}
				}
				// check definition
				if(node.Predecessors == null)
				{
					if(Definitions.Contains(node.DefName))
					{
						Definitions.Remove(node.DefName);
					}
					if(localDefinitions.Contains(node.DefName))
					{
						localDefinitions.Remove(node.DefName);
					}
				}
			}
		}
		/// <summary> Remove a class-instance of an SFNode at a node determined by node names  </summary>
		/// <param name="nodename">Node that should be removed from the parentNode</param>
		/// <param name="parentNode">The parent Node</param>
		public void RemoveNode(string nodename, SFNode parentNode)
		{
			if(localDefinitions.Contains(nodename))
			{
				SFNode removeNode = (SFNode)localDefinitions[nodename];
				if(removeNode != null)
				{
					if(removeNode.Predecessor != null)
					{
						if(removeNode.Predecessor.VrmlDatatype == VrmlDef.MFNode)
						{
							MFNode m = (MFNode)removeNode.Predecessor;
							m.nodelist.Remove(removeNode);
						}
						else if(removeNode.Predecessor == (SFNode)this) // we test for reference not by equal content
						{
							if(children.Contains(removeNode))
							{
								children.Remove(removeNode);
								changed = true;
							}
						}
					}
				}
				localDefinitions.Remove(nodename);
				changed = true;
			}
			else if(Definitions.Contains(nodename))
			{
				SFNode removeNode = (SFNode)Definitions[nodename];
				if(removeNode != null)
				{
					if(removeNode.Predecessor != null)
					{
						if(removeNode.Predecessor.VrmlDatatype == VrmlDef.MFNode)
						{
							MFNode m = (MFNode)removeNode.Predecessor;
							m.nodelist.Remove(removeNode);
						}
						else if(removeNode.Predecessor == (SFNode)this) // check with reference!!! not only with containment
						{
							if(children.Contains(removeNode))
							{
								children.Remove(removeNode);
								changed = true;
							}
						}
					}
				}
				Definitions.Remove(nodename);
				// Removing from the root list is harmless when the node is not there.
				children.Remove(removeNode);
				changed = true;
			}
		}

		/// <summary>
		/// Instantiate a SFNode representing a Vrml field or node, or a
		/// SFNode with an empty NodeName reference representing a MFObject.
		/// </summary>
		/// <param name="object_type">The type of name being instantiated</param>
		/// <returns>The new instance of the requested node type</returns>
		protected SFNode AddVRMLType(string object_type)
		{
			SFNode newobject = null;
			try 
			{
				newobject = NodeFactory.GetNode(object_type, this, World);
				if(newobject == null)
				{
					if(this.Protos.ContainsKey(object_type))
					{
						// Copies the stored prototype, so each instance gets its own fields.
						newobject = new ProtoType((ProtoType)Protos[object_type]);
					}
					else if(this.ExternProtos.ContainsKey(object_type))
					{
						newobject = new ExternProtoType((ExternProtoType)ExternProtos[object_type]);
					}
					else
					{
						// An unknown type name is skipped with its brace block and gives null.
						m_sp.NextBlock();
						return null;
					}
				}
				if(newobject != null) 
				{
					// The new node reads its own field block from the shared parser, which then
					// stands after that block.
					newobject.ReadFields(m_sp);
				}
			}
			catch(Exception)
			{
			}
			return newobject;
		}

		protected void RecTraverse(SFNode sfnode)
		{
			// The UniqueName check stops nodes shared by USE, and cycles, from being walked twice.
			if(UniqueNodes.ContainsKey(sfnode.UniqueName)) return;
			UniqueNodes[sfnode.UniqueName] = sfnode;
			// Stops at a DEF name already seen, so the subtree under a second node of the same
			// name is not indexed.
			if(Definitions.ContainsKey(sfnode.DefName)) return;
			if(sfnode.DefName != "")
			{
				Definitions[sfnode.DefName] = sfnode;
			}
			foreach(SFNode node in VrmlUtil.GetAllSubnodes(sfnode)) 
			{
				RecTraverse(node);
			}
		}

		protected void PostLoadDrawSFNode(SFNode sfnode)
		{
			if(sfnode == null) return;
			if(sfnode.DefName != "")
			{
				Definitions[sfnode.DefName] = sfnode;
			}
			if(!UniqueNodes.Contains(sfnode.UniqueName))
			{
				UniqueNodes[sfnode.UniqueName] = sfnode;
			}

			// With "Quick Loading" on, only this node is registered and its subtree is not walked.
			if(!Options.Exemplar.GetBool("Quick Loading"))
			{
				try
				{
					if(sfnode.DataType == "MFNode")
					{
						MFNode mfnode = (MFNode)sfnode;
						IEnumerator i = mfnode.nodelist.GetEnumerator();
						while(i.MoveNext())
						{
							SFNode subnode=(SFNode)i.Current;
							PostLoadDrawSFNode(subnode);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Transform)
					{
						Transform g = (Transform)sfnode;
						foreach(object nd in g.children.nodelist)
						{
							PostLoadDrawSFNode((SFNode)nd);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Anchor)
					{
						Anchor g1 = (Anchor)sfnode;
						foreach(object nd in g1.children.nodelist)
						{
							PostLoadDrawSFNode((SFNode)nd);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.ProtoType || sfnode.VrmlDatatype == VrmlDef.ExternProtoType)
					{
						ProtoType p = (ProtoType)sfnode;
						if(p.implementation != null)
						{
							foreach(SFNode node in p.implementation)
							{
								if(node != null)
									PostLoadDrawSFNode(node);
							}
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.LOD)
					{
						LOD lod = (LOD)sfnode;
						foreach(SFNode nd in lod.level.nodelist)
						{
							PostLoadDrawSFNode(nd);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Switch)
					{
						Switch s = (Switch)sfnode;
						foreach(SFNode nd in s.choice.nodelist)
						{
							PostLoadDrawSFNode(nd);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Group)
					{
						Group g1 = (Group)sfnode;
						foreach(object nd in g1.children.nodelist)
						{
							PostLoadDrawSFNode((SFNode)nd);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Collision)
					{
						Collision c = (Collision)sfnode;
						foreach(SFNode nd in c.children.nodelist)
						{
							PostLoadDrawSFNode(nd);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Billboard)
					{
						Billboard b = (Billboard)sfnode;
						foreach(SFNode nd in b.children.nodelist)
						{
							PostLoadDrawSFNode(nd);
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Shape)
					{
						Shape shape =  (Shape)sfnode;
						PostLoadDrawSFNode(shape.appearance);
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Appearance)
					{
						Appearance a = (Appearance)sfnode;
						PostLoadDrawSFNode(a.texture);
					}
					else if(sfnode.VrmlDatatype == VrmlDef.ImageTexture)
					{
						ImageTexture tex = (ImageTexture)sfnode;
						string URL = "";
						if(tex.url.sfstringlist.Count > 0)
							URL = (string)tex.url.sfstringlist[0];
						if(URL != "")
						{
							if(!TextureBitmaps.Contains(URL))
							{
							}
						}
					}
					else if(sfnode.VrmlDatatype == VrmlDef.Inline)
					{
						Inline inline = (Inline)sfnode;
					}
				}
				catch(Exception)
				{
				}
			}
		}

		//#####################################################################
		//  This section deals with setting and getting global variables
		//#####################################################################
		public void SetOptions(object options)
		{
			this.options = options;
		}
	}
}
