/*
 * Defines the TimeSensor node. init creates the exposed timing fields with their defaults:
 * cycleInterval 1, enabled true, loop false, and startTime and stopTime 0. It also creates the
 * cycleTime, fraction_changed, isActive and time outputs without defaults. ToCollection exposes
 * all nine by name.
 */
using System.Collections;
using Gardanor.X3d;

namespace Gardanor.X3d {
    public class TimeSensor : SFNode {

        public SFTime cycleInterval;
        public SFBool enabled;
        public SFBool loop;
        public SFTime startTime;
        public SFTime stopTime;

        public SFTime cycleTime;
        public SFFloat fraction_changed;
        public SFBool isActive;
        public SFTime time;

        public TimeSensor(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }

        public void init() {
            name = "TimeSensor";

            cycleInterval = new SFTime("exposedField", "cycleInterval", 1.0f, this);
            enabled = new SFBool("exposedField", "enabled", true, this);
            loop = new SFBool("exposedField", "loop", false, this);
            startTime = new SFTime("exposedField", "startTime", 0.0f, this);
            stopTime = new SFTime("exposedField", "stopTime", 0.0f, this);

            cycleTime = new SFTime("eventOut", "cycleTime", this);
            // fraction_changed is an SFFloat output, the same type that ColorInterpolator's
            // set_fraction input uses.
            fraction_changed = new SFFloat("eventOut", "fraction_changed", this);
            isActive = new SFBool("eventOut", "isActive", this);
            time = new SFTime("eventOut", "time", this);

            VrmlDatatype = VrmlDef.TimeSensor;
        }

        /// <summary>
        /// Outputs such as fraction_changed sit in the same table as the fields, so ScriptNodeImpl
        /// resolves both through one lookup.
        /// </summary>
        public override System.Collections.Hashtable ToCollection() {
            Hashtable h = new Hashtable();
            h.Add("cycleInterval", cycleInterval);
            h.Add("enabled", enabled);
            h.Add("loop", loop);
            h.Add("startTime", startTime);
            h.Add("stopTime", stopTime);
            
            h.Add("cycleTime", cycleTime);
            h.Add("fraction_changed", fraction_changed);
            h.Add("isActive", isActive);
            h.Add("time", time);

            return h;
        }
    }
}
