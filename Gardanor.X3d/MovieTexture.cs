/*
 * Declares the movie texture's exposed fields with their defaults, its two plain repeat fields and
 * its two eventOuts, all parented to this node; ToCollection returns them keyed by their VRML
 * names.
 */
using System.Collections;

namespace Gardanor.X3d
{
	/// <summary>
	/// Texture played from the movie file named in url.
	/// </summary>
	public class MovieTexture : SFNode
	{
		public SFBool loop;
		public SFFloat speed;
		public SFTime startTime;
		public SFTime stopTime;
		public MFString url;
		public SFBool repeatS;
		public SFBool repeatT;
		public SFTime duration_changed;
		public SFBool isActive;

		public MovieTexture(SFNode predecessor, ParentNode World) : base(predecessor, World)
		{
			init();
		}

		public void init()
		{
			name = "MovieTexture";
			// loop false with startTime and stopTime both 0 matches the VRML defaults; nothing in
			// this class plays the movie or sets duration_changed or isActive.
			loop = new SFBool("exposedField", "loop", false, this);
			speed = new SFFloat("exposedField", "speed", 1, this);
			startTime = new SFTime("exposedField", "startTime", 0, this);
			stopTime = new SFTime("exposedField", "stopTime", 0, this);
			// init adds no entry to url, so a new node names no movie.
			url = new MFString("exposedField", "url", this);
			repeatS = new SFBool("field", "repeatS", true, this);
			repeatT = new SFBool("field", "repeatT", true, this);
			duration_changed = new SFTime("eventOut", "duration_changed", this);
			isActive = new SFBool("eventOut", "isActive", this);
			VrmlDatatype = VrmlDef.MovieTexture;
		}
		public override Hashtable ToCollection()
		{
			Hashtable h = new Hashtable();
			h.Add("loop", loop);
			h.Add("speed", speed);
			h.Add("startTime", startTime);
			h.Add("stopTime", stopTime);
			h.Add("url", url);
			h.Add("repeatS", repeatS);
			h.Add("repeatT", repeatT);
			h.Add("duration_changed", duration_changed);
			h.Add("isActive", isActive);

			return h;
		}
	}
}
