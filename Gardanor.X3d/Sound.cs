/*
 * Declares the Sound node as ten fields covering direction, intensity, location, the back and
 * front ranges, priority, source and the spatialize flag. The constructor runs init, which creates
 * each field with its access kind and default value. ToCollection returns the same ten fields
 * keyed by the names given to their constructors.
 */
using System.Collections;

namespace Gardanor.X3d {
    /// <summary>
    /// Sound emitter node. It plays its source (an AudioClip or MovieTexture) from location; by
    /// default it has no source.
    /// </summary>
    public class Sound : SFNode {
        public SFVec3f direction;
        public SFFloat intensity;
        public SFVec3f location;
        public SFFloat maxBack;
        public SFFloat maxFront;
        public SFFloat minBack;
        public SFFloat minFront;
        public SFFloat priority;
        public SFNode source;
        public SFBool spatialize;

        public Sound(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }

        public void init() {
            name = "Sound";
            // Direction defaults to (0 0 1), along the positive z axis, and location defaults to
            // the origin.
            direction = new SFVec3f("exposedField", "direction", 0, 0, 1, this);
            intensity = new SFFloat("exposedField", "intensity", 1d, this);
            location = new SFVec3f("exposedField", "location", 0, 0, 0, this);
            // The max distances default to 10 and the min distances to 1, so each max starts at
            // ten times its min.
            maxBack = new SFFloat("exposedField", "maxBack", 10d, this);
            maxFront = new SFFloat("exposedField", "maxFront", 10d, this);
            minBack = new SFFloat("exposedField", "minBack", 1d, this);
            minFront = new SFFloat("exposedField", "minFront", 1d, this);
            priority = new SFFloat("exposedField", "priority", 0d, this);
            // An empty SFNode stands for NULL, so AddSubNode finds source as the node's only
            // node field.
            source = new SFNode("exposedField", "source", this);
            // Spatialize is the only plain field here; every other field of this node is an
            // exposedField.
            spatialize = new SFBool("field", "spatialize", true, this);
            VrmlDatatype = VrmlDef.Sound;
        }

        public override System.Collections.Hashtable ToCollection() {
            Hashtable h = new Hashtable();
            h.Add("direction", direction);
            h.Add("intensity", intensity);
            h.Add("location", location);
            h.Add("maxBack", maxBack);
            h.Add("maxFront", maxFront);
            h.Add("minBack", minBack);
            h.Add("minFront", minFront);
            h.Add("priority", priority);
            h.Add("source", source);
            h.Add("spatialize", spatialize);

            return h;
        }
    }
}
