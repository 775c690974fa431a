/*
 * Defines the Material node. init assigns its six exposed fields with their default values and
 * this node as owner. The node offers the fields both as an ordered FieldListEntry list and as a
 * name-keyed Hashtable.
 */
using System.Collections;
using Gardanor.X3d;

namespace Gardanor.X3d {
    public class Material : SFNode {

        public SFFloat ambientIntensity;
        public SFColor diffuseColor;
        public SFColor emissiveColor;
        public SFFloat shininess;
        public SFColor specularColor;
        public SFFloat transparency;

        public Material(SFNode predecessor, ParentNode World)
            : base(predecessor, World) {
            init();
        }

        public void init() {
            name = "Material";
            VrmlDatatype = VrmlDef.Material;

            ambientIntensity = new SFFloat("exposedField", "ambientIntensity", 0.2f, this);
            // The diffuse default is a 0.8 grey given as decimals. The emissive and specular
            // colours default to black.
            diffuseColor = new SFColor("exposedField", "diffuseColor", 0.8m, 0.8m, 0.8m, this);
            emissiveColor = new SFColor("exposedField", "emissiveColor", 0, 0, 0, this);
            shininess = new SFFloat("exposedField", "shininess", 0.2f, this);
            specularColor = new SFColor("exposedField", "specularColor", 0, 0, 0, this);
            transparency = new SFFloat("exposedField", "transparency", 0, this);
        }

        /// <summary>
        /// Unlike ToCollection, the ArrayList keeps this declaration order, because Hashtable
        /// enumeration order is unspecified. Both list the same six fields under the same names.
        /// </summary>
        public override System.Collections.ArrayList ToArrayList() {
            ArrayList list = new ArrayList();
            list.Add(new FieldListEntry("ambientIntensity", ambientIntensity));
            list.Add(new FieldListEntry("diffuseColor", diffuseColor));
            list.Add(new FieldListEntry("emissiveColor", emissiveColor));
            list.Add(new FieldListEntry("shininess", shininess));
            list.Add(new FieldListEntry("specularColor", specularColor));
            list.Add(new FieldListEntry("transparency", transparency));

            return list;
        }

        /// <summary>
        /// Keys are the field names that ScriptNodeImpl matches subfield accesses against.
        /// </summary>
        public override System.Collections.Hashtable ToCollection() {
            Hashtable h = new Hashtable();
            h.Add("ambientIntensity", ambientIntensity);
            h.Add("diffuseColor", diffuseColor);
            h.Add("emissiveColor", emissiveColor);
            h.Add("shininess", shininess);
            h.Add("specularColor", specularColor);
            h.Add("transparency", transparency);
            
            return h;
        }
    }
}
