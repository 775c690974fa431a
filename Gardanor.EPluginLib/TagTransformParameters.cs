/*
 * Holds the XmlNode describing one tag transformation's parameters behind a virtual property.
 */
using System.Xml;
using System.ComponentModel;

using System.Windows.Forms;

namespace Gardanor.EPluginLib
{
    // Parameter, to define a tagtransformation
    public class TagTransformParameters
    {
        private XmlNode setting;
        /// <summary>
        /// Browsable(false) keeps this property out of designer property grids.
        /// </summary>
        [Browsable(false)]
        public virtual XmlNode XmlDescription
        {
            get { return setting; }
            set { setting =value; }
        }


    }
}
