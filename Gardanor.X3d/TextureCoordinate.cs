using System.Collections;

namespace Gardanor.X3d
{
    /// <summary>
    /// VRML texture coordinate node. Contains just the point MFVec2f.
    /// </summary>
    public class TextureCoordinate : SFNode
    {
        public MFVec2f point;


        //-------------------------------------------------------------

        public TextureCoordinate(SFNode predecessor, ParentNode World) :
            base(predecessor, World)
        {
            init();
        }


        /// <summary>
        /// The point field is created here, so a TextureCoordinate is never left with a null
        /// point list.
        /// </summary>
        public void init()
        {
            name = "TextureCoordinate";
            VrmlDatatype = VrmlDef.TextureCoordinate;
            point = new MFVec2f("exposedField", "point", this);
        }

        public override Hashtable ToCollection()
        {
            Hashtable c = new Hashtable();
            c.Add("point", point);
            return c;
        }
    }
}
