using System;
using System.Collections;
namespace Gardanor.X3d
{
	/// <summary>
	/// SFImage - Contains an image description.
	///
	/// Holds the width, the height and the number of components,
	/// followed by a list of integer values.
	/// </summary>
	public class SFImage : VRMLDatatype 
	{
		/// <summary>
		/// Create a new empty SFImage.
		/// </summary>
		public SFImage() 
		{
			VrmlDatatype = VrmlDef.SFImage;
		}
		
		/// <summary>
		/// Create a new SFImage object
		///
		/// Create a new image object and assign the supplied
		/// name to it.
		/// </summary>
		public SFImage(string type, string name, string field, SFNode parent)
			:base (type, name, parent) 
		{
			VrmlDatatype = VrmlDef.SFImage;
		}
		
		/// <summary>
		/// Create a new SFImage object
		///
		/// Create a new image object and assign the supplied
		/// type or name to it.
		/// </summary>
		public SFImage(string type, string name, SFNode parent)
			:base(type,name, parent) 
		{
			VrmlDatatype = VrmlDef.SFImage;
		}

		public int width;
		public int height;
		public int numComponents;
		public ArrayList sfint32_list = new ArrayList();
		
		public override string FieldString
		{
			get
			{
				if (isflag)
				{
					return "IS "+isname;
				} 
				else 
				{
					string ret;
					ret =	width.ToString()	+ " " +
							height.ToString()	+ " " +
							numComponents.ToString() + " ";
					System.Text.StringBuilder values = new System.Text.StringBuilder();
					foreach (int i in sfint32_list) 
						values.Append(i.ToString()+ " ");
					return ret += values.ToString();
				}
			}
			set 
			{
				FromStringParser(new StringParser(value));
			}
		}
		/// <summary>
		/// Expected text: width, height, component count, then one value per pixel, decimal or
		/// hexadecimal, for example "2 1 3 0xFF0000 0x00FF00".
		/// </summary>
		public override void FromStringParser(StringParser sp) 
		{
			// The list is cleared first, so text that fails to parse leaves only the values read
			// before the failure.
			sfint32_list.Clear();
			string txtsp = "";
			try 
			{
				txtsp = sp.NextIdentifier();
				width = int.Parse(txtsp);
				txtsp = sp.NextIdentifier();
				height = int.Parse(txtsp);
				txtsp = sp.NextIdentifier();
				numComponents = int.Parse(txtsp);
				// One value per pixel: width*height values.
				for (int i = 0;i<width*height;i++) 
				{
					txtsp = sp.NextIdentifier();
					if (txtsp.StartsWith("0x") || txtsp.StartsWith("0X"))
						sfint32_list.Add(Convert.ToInt32(txtsp, 16));
					else
						sfint32_list.Add(int.Parse(txtsp));
				}
			} 
			catch (Exception) {}
			changed = true;
			// changed and the routes are raised on every set, even if nothing changed or parsing
			// failed.
			UseRoutes();
		}
		

	}
}
