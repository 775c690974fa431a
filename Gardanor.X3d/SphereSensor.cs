/*
 * Defines the SphereSensor node. init sets up the exposed fields autoOffset and enabled, both
 * true, and offset. It also creates the isActive, rotation_changed and trackPoint_changed outputs
 * without defaults. ToCollection returns all six by name.
 */
using System.Collections;
using Gardanor.X3d;

namespace Gardanor.X3d {
    public class SphereSensor : SFNode {
        public SFBool autoOffset;
        public SFBool enabled;
        public SFRotation offset;
        
        public SFBool isActive;
        public SFRotation rotation_changed;
        public SFVec3f trackPoint_changed;
        
        public SphereSensor(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }

        public void init() {
            name = "SphereSensor";
            VrmlDatatype = VrmlDef.SphereSensor;

            autoOffset = new SFBool("exposedField", "autoOffset", true, this);
            enabled = new SFBool("exposedField", "enabled", true, this);
            offset = new SFRotation("exposedField", "offset", 0, 1, 0, 0, this);

            isActive = new SFBool("eventOut", "isActive", this);
            rotation_changed = new SFRotation("eventOut", "rotation_changed", this);
            trackPoint_changed = new SFVec3f("eventOut", "trackPoint_changed", this);
        }

        /// <summary>
        /// Inputs and outputs share one table, so a script reads an output such as rotation_changed
        /// by the same subfield lookup as an exposed field.
        /// </summary>
        public override System.Collections.Hashtable ToCollection() {
            Hashtable h = new Hashtable();
            h.Add("autoOffset", autoOffset);
            h.Add("enabled", enabled);
            h.Add("offset", offset);

            h.Add("isActive", isActive);
            h.Add("rotation_changed", rotation_changed);
            h.Add("trackPoint_changed", trackPoint_changed);

            return h;
        }
    }
}
