/*
 * Gathers shared declarations for the scene graph library: enums for viewer controls, field kinds
 * and node and datatype codes, interfaces for viewer controls, scene clients and editors, event
 * delegates and small data types. Nothing here holds state. Node and datatype classes such as the
 * sensors and SFColor assign a VrmlDef member to their VrmlDatatype.
 */
using System;

namespace Gardanor.X3d
{
	/// <summary>
	/// The values are explicit and count up from zero, so a stored integer maps back to exactly one
	/// control.
	/// </summary>
	public enum AvailableBrowsers {
		AxblaxxunCC3D        = 0,
		taraD3dControl       = 1,
		taraOpenGlControl    = 2,
		taraD3dControlStereo = 3,
		taraWpfHost          = 4,
	}

	/// <summary>
	/// The @ prefix lets the member be named field as a plain identifier. unknown is -1, so it
	/// cannot collide with any of the four real kinds.
	/// </summary>
	public enum FieldTypes {
		eventIn      = 0,
		eventOut     = 1,
		exposedField = 2,
		@field       = 3,
		unknown      = -1,
	}

	/// <summary>
	/// Members a viewer control must provide: SetScene receives the SceneGraph to show, and Select
	/// takes a node by its name.
	/// </summary>
	public interface I3DControl {
		void Select(string name);
		void SetScene(SceneGraph vrmlScene);
		void Clean();
		void Render();
	}

	/// <summary>
	/// Callbacks a scene client implements so it can be told about the loaded or refreshed scene.
	/// </summary>
	public interface ISceneGraphClient {
		void SceneIsLoaded();
		void RefreshScene();
	}

	public interface ISceneGraphEditor {
		/// <summary>
		/// Passes both the field object and the new value as text, so an implementation can use
		/// either.
		/// </summary>
		void ChangeX3dEntry(string name, VRMLDatatype field, string stringValue);
	}

	/// <summary>
	/// Event signature that carries the node selection in NodeSelectEventArgs.
	/// </summary>
	public delegate void NodeSelectEventHandler(object source, NodeSelectEventArgs e);

	public delegate void SceneLoaded();

	/// <summary>
	/// Plain holder with four public string slots and no behaviour.
	/// </summary>
	public struct ValueEntry {
		public string ger;
		public string eng;
		public string spa;
		public string val;
	}

	/// <summary>
	/// Internal, so it is visible only inside this assembly.
	/// </summary>
	internal interface VectorInterface {
		Vector getOrthogonalVector(Vector a, Vector b);
		Rotation rotationBetweenVectorsInternal(Vector a, Vector b);
		double normalize();
	}

	/// <summary>
	/// Every member has a distinct explicit value, so codes can be stored and compared as integers.
	/// Undefined is -1, below all other codes.
	/// </summary>
	public enum VrmlDef {
		Undefined               = -1,
		SFBool                  = 4097,
		SFColor                 = 4098,
		SFFloat                 = 4099,
		/// <summary>
		/// SFImage constructors assign this code, just as SFColor constructors assign the one
		/// above.
		/// </summary>
		SFImage                 = 4100,
		SFInt32                 = 4101,
		SFRotation              = 4103,
		SFString                = 4104,
		SFTime                  = 4105,
		SFVec2f                 = 4106,
		SFVec3f                 = 4107,
		MFDatatype              = 4352,
		MFBool                  = 4364,
		MFColor                 = 4365,
		MFFloat                 = 4366,
		MFInt32                 = 4367,
		MFRotation              = 4369,
		MFString                = 4370,
		MFTime                  = 4371,
		MFVec2f                 = 4372,
		MFVec3f                 = 4373,
		translation             = 65537,
		scale                   = 65538,
		children                = 65539,
		rotation                = 65540,
		center                  = 65541,
		SFNode                  = 8192,
		MFNode                  = 12544,
		Transform               = 8193,
		Shape                   = 8194,
		ProtoType               = 8195,
		ExternProtoType         = 8196,
		Script                  = 8197,
		Group                   = 8198,
		IndexedFaceSet          = 8199,
		LOD                     = 8200,
		Switch                  = 8202,
		Text                    = 8203,
		Billboard               = 8204,
		Box                     = 8205,
		Cone                    = 8206,
		Sphere                  = 8207,
		Appearance              = 8208,
		Material                = 8209,
		Collision               = 8210,
		Inline                  = 8211,
		ImageTexture            = 8212,
		Background              = 8213,
		Cylinder                = 8214,
		ElevationGrid           = 8215,
		Extrusion               = 8216,
		IndexedLineSet          = 8217,
		PointSet                = 8218,
		Coordinate              = 8219,
		PositionInterpolator    = 8220,
		CoordinateInterpolator  = 8221,
		PointLight              = 8222,
		SpotLight               = 8223,
		Viewpoint               = 8224,
		NavigationInfo          = 8225,
		Anchor                  = 8226,
		MovieTexture            = 8227,
		TextureTransform        = 8228,
		AudioClip               = 8229,
		Color                   = 8230,
		ColorInterpolator       = 8231,
		CylinderSensor          = 8232,
		DirectionalLight        = 8233,
		Fog                     = 8234,
		FontStyle               = 8235,
		Normal                  = 8236,
		NormalInterpolator      = 8237,
		OrientationInterpolator = 8238,
		PixelTexture            = 8239,
		PlaneSensor             = 8240,
		/// <summary>
		/// ProximitySensor.init assigns this code to the node.
		/// </summary>
		ProximitySensor         = 8241,
		ScalarInterpolator      = 8242,
		Sound                   = 8243,
		SphereSensor            = 8244,
		TextureCoordinate       = 8245,
		TimeSensor              = 8246,
		TouchSensor             = 8247,
		/// <summary>
		/// VisibilitySensor.init assigns this code as its last step.
		/// </summary>
		VisibilitySensor        = 8248,
		WorldInfo               = 8249,
		SensorNode              = 32769,
		GroupNode               = 32770,
		GeometrieNode           = 32771,
		ExtraNode               = 32772,
		InterpolatorNode        = 32773,
		LightNode               = 32774,
		SceneGraph              = 16384,
	}
}
