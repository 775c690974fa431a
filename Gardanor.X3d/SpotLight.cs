/*
 * Declares the light's ten fields and gives each its starting value in init, which the constructor
 * calls; ToCollection then returns every field under its field name.
 */
using System.Collections;

namespace Gardanor.X3d
{
    /// <summary>
    /// A VRML SpotLight
    /// </summary>
    public class SpotLight : SFNode
    {
        public SFFloat ambientIntensity;
        public SFVec3f attenuation;
        public SFFloat beamWidth;
        public SFColor color;
        public SFFloat cutOffAngle;
        public SFVec3f direction;
        public SFFloat intensity;
        public SFVec3f location;
        public SFBool on;
        public SFFloat radius;
        //-------------------------------------------------------------


        public SpotLight(SFNode predecessor, ParentNode World) :
            base(predecessor, World)
        {
            init();
        }


        public void init()
        {
            name = "SpotLight";
            VrmlDatatype = VrmlDef.SpotLight;
            // Each field is created as an exposedField owned by this node; init builds all ten as
            // new objects, so calling it again resets the light to these starting values.
            ambientIntensity = new SFFloat("exposedField", "ambientIntensity", 0, this);
            attenuation = new SFVec3f("exposedField", "attenuation", 1, 0, 0, this);
            beamWidth = new SFFloat("exposedField", "beamWidth", 1.570796f, this);
            color = new SFColor("exposedField", "color", 1, 1, 1, this);
            cutOffAngle = new SFFloat("exposedField", "cutOffAngle", 0.785398f, this);
            direction = new SFVec3f("exposedField", "direction", 0, 0, -1, this);
            intensity = new SFFloat("exposedField", "intensity", 1, this);
            location = new SFVec3f("exposedField", "location", 0, 0, 0, this);
            on = new SFBool("exposedField", "on", true, this);
            radius = new SFFloat("exposedField", "radius", 100, this);
        }

        public override Hashtable ToCollection()
        {
            // The keys match the names passed to each field's constructor in init, so a lookup by
            // field name finds the same object the node holds.
            Hashtable ret = new Hashtable();

            ret.Add("ambientIntensity", ambientIntensity);
            ret.Add("attenuation", attenuation);
            ret.Add("beamWidth", beamWidth);
            ret.Add("color", color);
            ret.Add("cutOffAngle", cutOffAngle);
            ret.Add("direction", direction);
            ret.Add("intensity", intensity);
            ret.Add("location", location);
            ret.Add("on", on);
            ret.Add("radius", radius);

            return ret;
        }
    }
}
