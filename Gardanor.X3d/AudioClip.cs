/*
 * Defines the AudioClip node. init creates each field with its access kind, name, default value
 * and this node as owner, then tags the node with its VrmlDef type. ToCollection offers those same
 * field objects keyed by name, which is how subfield lookups reach them.
 */
using System.Collections;
using Gardanor.X3d;

namespace Gardanor.X3d {
    public class AudioClip : SFNode {
        public SFString description;

        public SFBool loop;
        public SFFloat pitch;
        public SFTime startTime;
        public SFTime stopTime;
        public MFString url;

        public SFTime duration_changed;
        public SFBool isActive;

        public AudioClip(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }

        public void init() {
            name = "AudioClip";
            description = new SFString("exposedField", "description", "", this);
            loop = new SFBool("exposedField", "loop", false, this);
            pitch = new SFFloat("exposedField", "pitch", 1d, this);
            startTime = new SFTime("exposedField", "startTime", 0d, this);
            stopTime = new SFTime("exposedField", "stopTime", 0d, this);
            // url and duration_changed get no default value, unlike the other fields.
            url = new MFString("exposedField", "url", this);

            duration_changed = new SFTime("eventOut","duration_changed", this);
            isActive = new SFBool("eventOut", "isActive", false, this);
            VrmlDatatype = VrmlDef.AudioClip;
        }

        public override System.Collections.Hashtable ToCollection() {
            // Hashtable.Add throws on a repeated key, so each name appears once here.
            // ScriptNodeImpl finds fields through these keys.
            Hashtable h = new Hashtable();
            h.Add("description", description);
            h.Add("loop", loop);
            h.Add("pitch", pitch);
            h.Add("startTime", startTime);
            h.Add("stopTime", stopTime);
            h.Add("url", url);

            h.Add("duration_changed", duration_changed);
            h.Add("isActive", isActive);

            return h;
        }
    }
}
