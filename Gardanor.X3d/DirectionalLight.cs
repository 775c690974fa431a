/*
 * Models a light node with five exposed fields (ambientIntensity, color, direction, intensity,
 * on). The constructor runs the base SFNode setup and then init, which creates each field with its
 * default value and this node as owner, names the node and sets its VrmlDatatype tag. ToCollection
 * returns those same field objects in a new Hashtable keyed by field name.
 */
using System.Collections;
using Gardanor.X3d;


namespace Gardanor.X3d {
    public class DirectionalLight : SFNode {
        public SFFloat ambientIntensity;
        public SFColor color;
        public SFVec3f direction;
        public SFFloat intensity;
        public SFBool on;

        public DirectionalLight(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }
        public void init() {
            name = "DirectionalLight";

            ambientIntensity = new SFFloat("exposedField", "ambientIntensity", 0.0, this);
            color = new SFColor("exposedField", "color", 1, 1, 1, this);
            direction = new SFVec3f("exposedField", "direction", 0, 0, -1, this);
            intensity = new SFFloat("exposedField", "intensity", 1, this);
            on = new SFBool("exposedField", "on", true, this);

            VrmlDatatype = VrmlDef.DirectionalLight;

        }

        public override Hashtable ToCollection() {

            Hashtable hA = new Hashtable();

            hA.Add("ambientIntensity", ambientIntensity); hA.Add("color", color);
            hA.Add("direction", direction); hA.Add("intensity", intensity);
            hA.Add("on", on);

            return hA;
        }
    }
}
