/*
 * Defines the ColorInterpolator node. init registers the set_fraction input, the key and keyValue
 * lists and the value_changed output, none of them with a default, and ToCollection exposes all
 * four by name.
 */
using System.Collections;
using Gardanor.X3d;

namespace Gardanor.X3d {
    public class ColorInterpolator : SFNode {

        public SFFloat set_fraction;
        public MFFloat key;
        public MFColor keyValue;
        public SFColor value_changed;
        
        public ColorInterpolator(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }

        public void init() {
            VrmlDatatype = VrmlDef.ColorInterpolator;
            name = "ColorInterpolator";

            // The key set_fraction is stored with its prefix, so a script write to it is found
            // directly without ScriptNodeImpl's set_ fallback.
            set_fraction = new SFFloat("eventIn", "set_fraction", this);
            key = new MFFloat("exposedField", "key", this);
            keyValue = new MFColor("exposedField", "keyValue", this);
            value_changed = new SFColor("eventOut", "value_changed", this);
        }

        public override System.Collections.Hashtable ToCollection() {
            Hashtable h = new Hashtable();
            h.Add("set_fraction", set_fraction);
            h.Add("key", key);
            h.Add("keyValue", keyValue);
            h.Add("value_changed", value_changed);
            
            return h;
        }


    }
}
